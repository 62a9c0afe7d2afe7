// The audit step (TStepMd; only its class reference and guid list are in the tree, TStepMd.GuidList.cs): a child of a
// post's "audit-step-list" (TPostMd.FindStepListMd) with its guid, header and text, whether it is on (TActiveStages), its
// review type, the post type items it covers (PostTypeRefs, a comma list of the post type's ids), its audit type, the
// posts it is connected to, its selection queries and its times (TWhen, one per "when" of the template's when-list).
// Review types are written as the one-letter codes the step banks pass (o, e, m; a, t for analytic and test).
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
	public partial class TStepMd : ModelNode
	{
		internal string FGuid;
		internal string FGuidRef;
		internal string FHeader;
		internal string FText;
		internal TActiveStages FActive;
		internal string FPostTypeRefs;
		internal string FAuditTypeRef;
		internal TReviewType FReviewType;
		internal string FPostConnections;
		internal string FVersNr;
		internal TUpdateStages FUpdate;
		internal readonly List<TWhen> FWhenList = new List<TWhen>();
		internal AptaSelectionTypesUnit.TAptaSelectionQueries FSelectionQueries;
		internal AptaSelectionTypesUnit.TAptaSelectionQueries FSavedSelectionQueries;

		/// <summary>The step banks pass false for the last three (no caller reads them back: not kept).</summary>
		public TStepMd([In] string Guid, [In] string GuidRef, [In] string Header, [In] string Text, TActiveStages Active, [In] string PostTypeRefs, [In] string AuditTypeRef, [In] string ReviewTypeStr, bool IsNew, bool IsChanged, bool IsRemoved)
			: base(Guid)
		{
			FGuid = Guid;
			FGuidRef = GuidRef;
			FHeader = Header;
			FText = Text;
			FActive = Active;
			FPostTypeRefs = PostTypeRefs;
			FAuditTypeRef = AuditTypeRef;
			FReviewType = StrToReviewType(GuidListKind.Default, ReviewTypeStr);
			FPostConnections = "";
			FSelectionQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries(true);
		}

		[TIdentifier("CreateXml")]
		public TStepMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag)
		{
			FGuid = ChildTextValue(null, ModelElement, "guid");
			FGuidRef = ChildTextValue(null, ModelElement, "guid-ref");
			FHeader = TXml.FilterCrLf(null, ChildTextValue(null, ModelElement, "header"));
			FText = TXml.FilterCrLf(null, ChildTextValue(null, ModelElement, "text"));
			FActive = StrToActive(ChildTextValue(null, ModelElement, "active"));
			FPostTypeRefs = ChildTextValue(null, ModelElement, "pt-refs");
			FAuditTypeRef = ChildTextValue(null, ModelElement, "audit-type-ref");
			FReviewType = StrToReviewType(GuidListKind.Default, ChildTextValue(null, ModelElement, "review-type"));
			FPostConnections = ChildTextValue(null, ModelElement, "post-connections");
			FVersNr = ChildTextValue(null, ModelElement, "vers-nr");
			IXMLNode WhenListNode = ModelElement.GetChildNodes().FindNode("when-list");
			if (WhenListNode != null)
				for (IXMLNode Child = WhenListNode.GetChildNodes().First(); Child != null; Child = Child.NextSibling())
					if (Child.GetLocalName() == "when") FWhenList.Add(new TWhen(this, Child));
			FSelectionQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries(true);
			FSelectionQueries.LoadFromXml(ModelElement, "selection-queries");
		}

		public override void Destroy()
		{
			if (!Disposed_)
			{
				TObjectHelper.Free(FSelectionQueries);
				TObjectHelper.Free(FSavedSelectionQueries);
				base.Destroy();
			}
		}

		/// <summary>An audit-step template keeps the step and its times, not the client's state (as the post does).</summary>
		protected override void WriteValueXml(IXMLNode Element, TWriteXmlParam Param)
		{
			bool IsAuditStepTemplate = Param is TReWriteXmlParam && ((TReWriteXmlParam)Param).IsAuditStepTemplate;
			AppendTextNode(null, Element, "guid", FGuid);
			AppendTextNode(null, Element, "guid-ref", FGuidRef);
			AppendTextNode(null, Element, "header", FHeader);
			AppendTextNode(null, Element, "text", FText);
			AppendTextNode(null, Element, "active", ((int)FActive).ToString());
			AppendTextNode(null, Element, "pt-refs", FPostTypeRefs);
			AppendTextNode(null, Element, "audit-type-ref", FAuditTypeRef);
			AppendTextNode(null, Element, "review-type", ReviewTypeToStr(GuidListKind.Default, FReviewType));
			AppendTextNode(null, Element, "post-connections", FPostConnections);
			AppendTextNode(null, Element, "vers-nr", FVersNr);
			IXMLNode WhenListNode = Element.AddChild("when-list");
			foreach (TWhen When in FWhenList) When.ToXmlElement(WhenListNode, IsAuditStepTemplate);
			if (FSavedSelectionQueries != null)
				throw new System.Exception("Internal error: It should be impossible to save a file in selection queries template mode.");
			if (FSelectionQueries != null && FSelectionQueries.Count > 0 && !IsAuditStepTemplate)
				FSelectionQueries.SaveToXml(Element, "selection-queries");
		}

		private static TActiveStages StrToActive(string S)
		{
			int I;
			return int.TryParse(S, out I) ? (TActiveStages)I : TActiveStages.asTemplate;
		}

		[TMethod(4u)]
		public static string ReviewTypeToStr(GuidListKind Self, TReviewType ReviewType)
		{
			switch (ReviewType)
			{
				case TReviewType.rtExtended: return "e";
				case TReviewType.rtManually: return "m";
				case TReviewType.rtAnalytic: return "a";
				case TReviewType.rtTest: return "t";
				default: return "o";
			}
		}

		/// <summary>The review type of a code (an unknown code: rtObligatory).</summary>
		[TMethod(4u)]
		public static TReviewType StrToReviewType(GuidListKind Self, [In] string S)
		{
			for (TReviewType R = TReviewType.rtObligatory; R <= TReviewType.rtTest; R++)
				if (string.Equals(ReviewTypeToStr(Self, R), S, System.StringComparison.OrdinalIgnoreCase)) return R;
			return TReviewType.rtObligatory;
		}

		public string Guid { get { return FGuid; } }
		public string GuidRef { get { return FGuidRef; } }
		public string Header { get { return FHeader; } set { if (FHeader != value) { FHeader = value; Changed = true; } } }
		public string Text { get { return FText; } set { if (FText != value) { FText = value; Changed = true; } } }
		public TActiveStages Active { get { return FActive; } set { if (FActive != value) { FActive = value; Changed = true; } } }
		public string PostTypeRefs { get { return FPostTypeRefs; } set { if (FPostTypeRefs != value) { FPostTypeRefs = value; Changed = true; } } }
		public string AuditTypeRef { get { return FAuditTypeRef; } set { if (FAuditTypeRef != value) { FAuditTypeRef = value; Changed = true; } } }
		public TReviewType ReviewType { get { return FReviewType; } set { if (FReviewType != value) { FReviewType = value; Changed = true; } } }
		public string PostConnections { get { return FPostConnections; } set { if (FPostConnections != value) { FPostConnections = value; Changed = true; } } }
		public AptaSelectionTypesUnit.TAptaSelectionQueries SelectionQueries { get { return FSelectionQueries; } }
		/// <summary>The step's version in the template ("&lt;audit version&gt;.&lt;n&gt;"; TUpdateAuditForm counts it up).</summary>
		public string VersNr { get { return FVersNr; } set { if (FVersNr != value) { FVersNr = value; Changed = true; } } }
		/// <summary>The step's check mark in the template-update tool (not saved).</summary>
		public TUpdateStages Update { get { return FUpdate; } set { FUpdate = value; } }

		public int WhenListCount() { return FWhenList.Count; }

		[IndexerName("Items")]
		[Browsable(false)]
		public TWhen this[int Index] { get { return FWhenList[Index]; } }

		/// <summary>Finds the time WhenRef; Index is its position.</summary>
		public bool FindWhenRef(string WhenRef, ref int Index)
		{
			for (int I = 0; I < FWhenList.Count; I++)
				if (FWhenList[I].WhenRef == WhenRef) { Index = I; return true; }
			return false;
		}

		public void AddWhen(TWhen When) { FWhenList.Add(When); Changed = true; }

		public void DeleteWhenIndex(int Index) { FWhenList.RemoveAt(Index); Changed = true; }

		/// <summary>A step is complete once it has a header, covers a post type item and is done at some time (a new
		/// step in the frame is not, until those are entered).</summary>
		public bool HasAllDataThatAreNeeded()
		{
			return !string.IsNullOrEmpty(FHeader) && !string.IsNullOrEmpty(FPostTypeRefs) && FWhenList.Count > 0;
		}

		public bool NoteOrStatusExist()
		{
			foreach (TWhen When in FWhenList)
				if (When.NoteOrStatusExist()) return true;
			return false;
		}

		/// <summary>Whether the step stands on the post's work paper (the post's audit-step filter).</summary>
		public bool ShowOnWorkpaper(TPostMd PostMd) { return PostMd != null && PostMd.KeepAuditStepFilter(this); }

		public void ClearSelectionQueries() { FSelectionQueries.Clear(); }

		public bool SelectionQueriesExists() { return FSelectionQueries.Count > 0; }

		public void ActivateTemplateModeOnSelectionQueries()
		{
			FSavedSelectionQueries = FSelectionQueries;
			FSelectionQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries(false);
		}

		public void ActivateNormalModeOnSelectionQueries()
		{
			TObjectHelper.Free(FSelectionQueries);
			FSelectionQueries = FSavedSelectionQueries;
			FSavedSelectionQueries = null;
		}

		public void RemoveSelectionQuery(AptaSelectionTypesUnit.TAptaSelectionQuery SelectionQuery)
		{
			for (int I = FSelectionQueries.Count - 1; I >= 0; I--)
				if (object.Equals(FSelectionQueries.get_Items(I), SelectionQuery)) FSelectionQueries.Delete(I);
		}
	}
}
