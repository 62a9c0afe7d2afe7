// MvNavigationTreeUnit.TItemMd (not in the tree): a node of the audit file's navigation tree, kept in the model
// under /root/tree. Its id is the node's guid; it carries the flags the tree view and the country-specific tree
// builders set (menu, default, signable, stage, documentation amounts, manual visibility...) and is written to and
// read from the model XML with them. The members that need the audit file's storage are in TItemMd.Storage.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
	[TUnitName("MvNavigationTreeUnit")]
	public partial class TItemMd : TMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ItemMdClassRef : MdClassBase
		{
			public static new ItemMdClassRef Instance;
			public ItemMdClassRef() { FInstanceTypeHandle = typeof(TItemMd).TypeHandle; FClassParent = MdClassBase.Instance; }
			static ItemMdClassRef() { Instance = new ItemMdClassRef(); }
		}

		internal bool FIsMenu;
		internal bool FIsDefault;
		internal bool FSignable;
		internal bool FExpanded;
		internal bool FLock;
		internal bool FAptaDocumentationDependent;
		internal bool FSmallDocumentation;
		internal string FActiveStageStr = "";
		internal TItemType FItemType;
		internal TVisible FManuallyChecked;
		internal TStatus FStatus;
		internal TAmountOfDocumentationSet FAmountOfDocumentation;
		/// <summary>The models that extend this node (attached files...); they follow it when it is replaced.</summary>
		internal List<ModelNode> FExtenders = new List<ModelNode>();

		/// <summary>The form item opened last (the tree view selects it again).</summary>
		public static TItemMd LatestItemMd;
		/// <summary>The view open in the main form; PostData has it write its pending edits to the model.</summary>
		public static DataModelTypes.IMEPView ActiveView { get { return CYVEVIAViewManagerUnit.TMEPViewManager.ActiveView; } }

		public TItemMd() : base() { FSignable = true; }
		public TItemMd([In] string Id) : base(Id) { FSignable = true; }
		public TItemMd([In] string Id, [In] string Caption) : base(Id, Caption) { FSignable = true; }

		public TItemMd([In] string Caption, string Guid, bool IsMenu = false, bool IsDefault = false, bool Signable = true,
			TVisible IsManuallyChecked = TVisible.vsNotSet) : this(Caption, "", Guid, IsMenu, IsDefault, Signable, IsManuallyChecked) { }

		/// <summary>A stage node (Planlægning, Udførelse...) names its stage in ActiveStageStr.</summary>
		public TItemMd([In] string Caption, [In] string ActiveStageStr, string Guid, bool IsMenu = false, bool IsDefault = false,
			bool Signable = true, TVisible IsManuallyChecked = TVisible.vsNotSet) : base(Guid, Caption)
		{
			FActiveStageStr = ActiveStageStr ?? "";
			FIsMenu = IsMenu;
			FIsDefault = IsDefault;
			FSignable = Signable;
			FManuallyChecked = IsManuallyChecked;
		}

		[TIdentifier("CreateXml")]
		public TItemMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag))
			: base(ModelElement, FileVersion, (LoadMode)Flag)
		{
			FActiveStageStr = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "active-stage");
			FIsMenu = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "is-menu") == "1";
			FIsDefault = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "is-default") == "1";
			FSignable = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "signable") != "0";
			FExpanded = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "expanded") == "1";
			FLock = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "lock") == "1";
			FAptaDocumentationDependent = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "apta-doc-dependent") == "1";
			FSmallDocumentation = ChildTextValue(ItemMdClassRef.Instance, ModelElement, "small-documentation") == "1";
			FItemType = (TItemType)ReadInt(ModelElement, "item-type");
			FManuallyChecked = (TVisible)ReadInt(ModelElement, "manually-checked");
			FStatus = (TStatus)ReadInt(ModelElement, "status");
			FAmountOfDocumentation = (TAmountOfDocumentationSet)ReadInt(ModelElement, "amount-of-doc");
			IXMLNode Ext = ModelElement.GetChildNodes().FindNode("extenders");
			if (Ext != null)
			{
				IXMLNodeList Nodes = Ext.GetChildNodes();
				for (int I = 0; I < Nodes.GetCount(); I++)
					if (Nodes.Get(I).GetNodeName() == "md") FExtenders.Add(CreateFromElement(Nodes.Get(I), FileVersion, Flag));
			}
		}

		static int ReadInt(IXMLNode Element, string Name)
		{
			int V;
			return int.TryParse(ChildTextValue(ItemMdClassRef.Instance, Element, Name), out V) ? V : 0;
		}

		public override IXMLNode ToXmlElement(IXMLNode ParentElement, TWriteXmlParam Param = null)
		{
			IXMLNode Result = base.ToXmlElement(ParentElement, Param);
			if (FActiveStageStr != "") Result.AddChild("active-stage").SetText(FActiveStageStr);
			Result.AddChild("is-menu").SetText(FIsMenu ? "1" : "0");
			Result.AddChild("is-default").SetText(FIsDefault ? "1" : "0");
			Result.AddChild("signable").SetText(FSignable ? "1" : "0");
			Result.AddChild("expanded").SetText(FExpanded ? "1" : "0");
			Result.AddChild("lock").SetText(FLock ? "1" : "0");
			Result.AddChild("apta-doc-dependent").SetText(FAptaDocumentationDependent ? "1" : "0");
			Result.AddChild("small-documentation").SetText(FSmallDocumentation ? "1" : "0");
			Result.AddChild("item-type").SetText(((int)FItemType).ToString());
			Result.AddChild("manually-checked").SetText(((int)FManuallyChecked).ToString());
			Result.AddChild("status").SetText(((int)FStatus).ToString());
			Result.AddChild("amount-of-doc").SetText(((int)FAmountOfDocumentation).ToString());
			if (FExtenders.Count > 0)
			{
				IXMLNode Ext = Result.AddChild("extenders");
				foreach (ModelNode M in FExtenders) M.ToXmlElement(Ext, Param);
			}
			return Result;
		}

		/// <summary>The caption shown in the tree; items that compute theirs (work papers) override it.</summary>
		protected internal virtual string GetCaption() { return base.Caption; }

		public new string Caption { get { return GetCaption(); } set { base.Caption = value; } }

		[Browsable(false)] public bool IsMenu { get { return FIsMenu; } set { FIsMenu = value; } }
		[Browsable(false)] public bool IsDefault { get { return FIsDefault; } set { FIsDefault = value; } }
		[Browsable(false)] public bool Signable { get { return FSignable; } set { FSignable = value; } }
		[Browsable(false)] public bool Expanded { get { return FExpanded; } set { FExpanded = value; } }
		[Browsable(false)] public bool Lock { get { return FLock; } set { FLock = value; } }
		[Browsable(false)] public bool AptaDocumentationDependent { get { return FAptaDocumentationDependent; } set { FAptaDocumentationDependent = value; } }
		/// <summary>Part of the small documentation (set by TBaseCountrySpecific.SetSmallDocumentation and the conversions).</summary>
		[Browsable(false)] public bool SmallDocumentation { get { return FSmallDocumentation; } set { FSmallDocumentation = value; } }
		[Browsable(false)] public string ActiveStageStr { get { return FActiveStageStr; } set { FActiveStageStr = value ?? ""; } }
		[Browsable(false)] public TItemType ItemType { get { return FItemType; } set { FItemType = value; } }
		[Browsable(false)] public TVisible ManuallyChecked { get { return FManuallyChecked; } set { FManuallyChecked = value; } }
		[Browsable(false)] public TStatus Status { get { return FStatus; } set { FStatus = value; } }
		[Browsable(false)] public TAmountOfDocumentationSet AmountOfDocumentation { get { return FAmountOfDocumentation; } set { FAmountOfDocumentation = value; } }

		/// <summary>The user shows (true) or hides (false) the item whatever the documentation amount says.</summary>
		public void SetVisibleManually(bool Value)
		{
			FManuallyChecked = Value ? TVisible.vsOn : TVisible.vsOff;
			Changed = true;
		}

		/// <summary>NewItem takes this item's extenders and this item takes NewItem's (before this one is replaced).</summary>
		public void SwapExtenderList(TItemMd NewItem)
		{
			List<ModelNode> L = FExtenders;
			FExtenders = NewItem.FExtenders;
			NewItem.FExtenders = L;
		}

		/// <summary>Moves the extenders of FromItem onto this item (FromItem keeps none).</summary>
		public void GetModelsExtenders(TItemMd FromItem)
		{
			if (FromItem == null || FromItem == this) return;
			FExtenders.AddRange(FromItem.FExtenders);
			FromItem.FExtenders.Clear();
		}

		[Browsable(false)] public List<ModelNode> Extenders { get { return FExtenders; } }

		// ---- what the node does when chosen in the tree; the form, work paper and command items override these

		/// <summary>A plain node (a folder of the tree) opens itself.</summary>
		public virtual void Execute()
		{
			PostData();
			ExpandParents();
			FExpanded = true;
			NotifyObservers(new TObserverMessage(TObserverEvent.oePosChanged, GetAddress(), ""));
		}

		/// <summary>The model address of the form the node opens ("" when it opens none).</summary>
		public virtual string GetMvAddress() { return ""; }

		/// <summary>The form data of the node, made when missing; a plain node has none.</summary>
		public virtual ModelNode FormDataNeeded() { return null; }

		/// <summary>Whether files may be attached to the node.</summary>
		public virtual bool OkToAttach() { return true; }

		/// <summary>Has the open view write its pending edits to the model before another page opens.</summary>
		protected internal void PostData()
		{
			if (ActiveView != null) ActiveView.SaveDataToModel();
		}

		/// <summary>Opens every node above this one.</summary>
		protected internal void ExpandParents()
		{
			for (TItemMd P = Owner as TItemMd; P != null; P = P.Owner as TItemMd) P.FExpanded = true;
		}

		/// <summary>Tells the tree's observers that this node is now the current one, so the view shows its path.</summary>
		protected internal void ExpandNodeInPath()
		{
			ExpandParents();
			NotifyObservers(new TObserverMessage(TObserverEvent.oePosChanged, GetAddress(), ""));
		}

		/// <summary>Makes the form data of the form nodes above this one up to its stage node.</summary>
		protected internal void GenerateParentFormModelsInStage()
		{
			for (TItemMd P = Owner as TItemMd; P != null; P = P.Owner as TItemMd)
			{
				if (P.GetMvAddress() != "" && ModelManager != null && ModelManager.GetModelWithAddress(P.GetMvAddress()) == null)
					P.FormDataNeeded();
				if (P.FActiveStageStr != "") break;
			}
		}

		// ---- searches of the tree

		/// <summary>The node with the guid Guid in the tree under StartItem (StartItem included), or null.</summary>
		public static TItemMd FindItemMdFromGuid([In] string Guid, TItemMd StartItem)
		{
			if (StartItem == null) return null;
			if (SysUtils.SameText(StartItem.Id, Guid)) return StartItem;
			for (int I = 0; I < StartItem.ModelCount(); I++)
			{
				TItemMd R = FindItemMdFromGuid(Guid, StartItem.GetModel(I) as TItemMd);
				if (R != null) return R;
			}
			return null;
		}

		/// <summary>The first menu node under StartItem whose stage text is Text.</summary>
		public static TItemMd FindProgramOrStageItemFromText(TItemMd StartItem, [In] string Text)
		{
			if (StartItem == null) return null;
			if (StartItem.FIsMenu && SysUtils.AnsiSameText(StartItem.FActiveStageStr, Text)) return StartItem;
			for (int I = 0; I < StartItem.ModelCount(); I++)
			{
				TItemMd R = FindProgramOrStageItemFromText(StartItem.GetModel(I) as TItemMd, Text);
				if (R != null) return R;
			}
			return null;
		}

		/// <summary>The first node under StartItem whose caption is Caption.</summary>
		public static TItemMd FindNodeItem([In] string Caption, TItemMd StartItem)
		{
			if (StartItem == null) return null;
			if (SysUtils.AnsiSameText(StartItem.Caption, Caption)) return StartItem;
			for (int I = 0; I < StartItem.ModelCount(); I++)
			{
				TItemMd R = FindNodeItem(Caption, StartItem.GetModel(I) as TItemMd);
				if (R != null) return R;
			}
			return null;
		}

		static TItemMd()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
		}
	}
}
