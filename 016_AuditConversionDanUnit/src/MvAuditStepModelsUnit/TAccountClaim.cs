// The account claim of a post (TAccountClaim; only its class reference is in the tree, MvAuditStepModelsUnit.ClassRefs.cs): one
// assertion (post type item) of a TPostMd with its own risks, evaluation text and work-paper status (fulfillment, date,
// signature, reference). Written as an "ac" element under the post's "account-claim-list" (TPostMd reads "ac" and its
// "pt-ref"); the other element names follow the post's own ("inherent-risk", "control-risk", "evaluation-text"), values in
// the language-independent texts. A risk change tells the owning post (TPostMd.ChildNotification: "InherentRisk changed" /
// "ControlRisk changed"), which then follows the claims again. Also the claim list's lookups over the claims.
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace MvAuditStepModelsUnit
{
	public partial class TAccountClaim
	{
		internal TPostMd FOwner;
		internal string FPostTypeItemRef;
		internal bool FEssentialAccountClaim;
		internal TInherentRisk FInherentRisk;
		internal TControlRisk FControlRisk;
		internal string FEvaluationText;
		internal string FFulfillment;
		internal TDateTime FDate;
		internal string FSignature;
		internal string FReference;

		public TAccountClaim(TPostMd Owner, [In] string PostTypeItemRef, [In] bool EssentialAccountClaim, [In] TInherentRisk InherentRisk, [In] TControlRisk ControlRisk, [In] string EvaluationText)
		{
			FOwner = Owner;
			FPostTypeItemRef = PostTypeItemRef;
			FEssentialAccountClaim = EssentialAccountClaim;
			FInherentRisk = InherentRisk;
			FControlRisk = ControlRisk;
			FEvaluationText = EvaluationText;
			FFulfillment = "";
			FSignature = "";
			FReference = "";
		}

		/// <summary>Reads an "ac" element. A step-filter file holds only the template part (pt-ref, essential): the
		/// elements missing from it keep their blank values, whatever the load mode.</summary>
		[TIdentifier("CreateXml")]
		public TAccountClaim(TPostMd Owner, IXMLNode ModelElement, string FileVersion, [In] AccountClaimLoadMode LoadMode = default(AccountClaimLoadMode))
			: this(Owner, BasicXmlUnit.TXml.GetTextElement(ModelElement, "pt-ref"), false, TInherentRisk.irBlank, TControlRisk.crBlank, "")
		{
			FEssentialAccountClaim = Units.MvAuditStepModelsUnit.StrToBoolean(BasicXmlUnit.TXml.GetTextElement(ModelElement, "essential"));
			FInherentRisk = TPostMd.StrToInherentRisk(TPostMd.PostMdClassInfo.Instance, BasicXmlUnit.TXml.GetTextElement(ModelElement, "inherent-risk"), true);
			FControlRisk = TPostMd.StrToControlRisk(TPostMd.PostMdClassInfo.Instance, BasicXmlUnit.TXml.GetTextElement(ModelElement, "control-risk"), true);
			FEvaluationText = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.XmlClassRef.Instance, BasicXmlUnit.TXml.GetTextElement(ModelElement, "evaluation-text"));
			FFulfillment = BasicXmlUnit.TXml.GetTextElement(ModelElement, "fulfillment");
			double D;
			FDate = double.TryParse(BasicXmlUnit.TXml.GetTextElement(ModelElement, "date"), NumberStyles.Float, CultureInfo.InvariantCulture, out D) ? D : 0;
			FSignature = BasicXmlUnit.TXml.GetTextElement(ModelElement, "signature");
			FReference = BasicXmlUnit.TXml.GetTextElement(ModelElement, "reference");
		}

		/// <summary>Writes the claim as "ac" under Parent; an audit-step template keeps only pt-ref and essential
		/// (as the post writes only its post type reference there).</summary>
		public IXMLNode ToXmlElement(IXMLNode Parent, MvModelUnit.TWriteXmlParam Param)
		{
			IXMLNode Element = Parent.AddChild("ac");
			bool IsAuditStepTemplate = Param is TReWriteXmlParam && ((TReWriteXmlParam)Param).IsAuditStepTemplate;
			Element.AddChild("pt-ref").SetText(FPostTypeItemRef ?? "");
			Element.AddChild("essential").SetText(Units.MvAuditStepModelsUnit.BooleanToStr(FEssentialAccountClaim));
			if (!IsAuditStepTemplate)
			{
				Element.AddChild("inherent-risk").SetText(TPostMd.InherentRiskToStr(TPostMd.PostMdClassInfo.Instance, FInherentRisk, true));
				Element.AddChild("control-risk").SetText(TPostMd.ControlRiskToStr(TPostMd.PostMdClassInfo.Instance, FControlRisk, true));
				Element.AddChild("evaluation-text").SetText(FEvaluationText ?? "");
				Element.AddChild("fulfillment").SetText(FFulfillment ?? "");
				Element.AddChild("date").SetText(((double)FDate).ToString("R", CultureInfo.InvariantCulture));
				Element.AddChild("signature").SetText(FSignature ?? "");
				Element.AddChild("reference").SetText(FReference ?? "");
			}
			return Element;
		}

		/// <summary>Clears the risks and/or the evaluation text (TAccountClaimClearOptions).</summary>
		public void Clear(TAccountClaimClearOptions Options)
		{
			if ((Options & TAccountClaimClearOptions.accoClearRisk) != 0)
			{
				FInherentRisk = TInherentRisk.irBlank;
				FControlRisk = TControlRisk.crBlank;
			}
			if ((Options & TAccountClaimClearOptions.accoClearEvaluation) != 0)
				FEvaluationText = "";
			Changed();
		}

		/// <summary>The year change's form: the risks are cleared, the evaluation text too unless KeepEvaluationText.</summary>
		public void Clear(bool KeepEvaluationText)
		{
			Clear(KeepEvaluationText ? TAccountClaimClearOptions.accoClearRisk : TAccountClaimClearOptions.accoClearRisk | TAccountClaimClearOptions.accoClearEvaluation);
		}

		internal void Changed()
		{
			if (FOwner != null)
				FOwner.Changed = true;
		}

		internal void Notify(string WhatHappend)
		{
			if (FOwner != null)
				FOwner.ChildNotification(this, WhatHappend);
		}

		public TPostMd Owner { get { return FOwner; } }

		public string PostTypeItemRef
		{
			get { return FPostTypeItemRef; }
			set { if (FPostTypeItemRef != value) { FPostTypeItemRef = value; Changed(); } }
		}

		public bool EssentialAccountClaim
		{
			get { return FEssentialAccountClaim; }
			set { if (FEssentialAccountClaim != value) { FEssentialAccountClaim = value; Changed(); } }
		}

		public TInherentRisk InherentRisk
		{
			get { return FInherentRisk; }
			set { if (FInherentRisk != value) { FInherentRisk = value; Notify("InherentRisk changed"); } }
		}

		public TControlRisk ControlRisk
		{
			get { return FControlRisk; }
			set { if (FControlRisk != value) { FControlRisk = value; Notify("ControlRisk changed"); } }
		}

		public string EvaluationText
		{
			get { return FEvaluationText; }
			set { if (FEvaluationText != value) { FEvaluationText = value; Changed(); } }
		}

		public string Fulfillment
		{
			get { return FFulfillment; }
			set { if (FFulfillment != value) { FFulfillment = value; Changed(); } }
		}

		public TDateTime Date
		{
			get { return FDate; }
			set { if ((double)FDate != (double)value) { FDate = value; Changed(); } }
		}

		public string Signature
		{
			get { return FSignature; }
			set { if (FSignature != value) { FSignature = value; Changed(); } }
		}

		public string Reference
		{
			get { return FReference; }
			set { if (FReference != value) { FReference = value; Changed(); } }
		}
	}

	public partial class TAccountClaimList
	{
		/// <summary>The highest inherent risk of the claims (irBlank for none): the post's risk while it is not locked.</summary>
		public TInherentRisk GetMaxInherentRisk()
		{
			TInherentRisk Result = TInherentRisk.irBlank;
			foreach (TAccountClaim AccountClaim in FList)
				if (AccountClaim.InherentRisk > Result) Result = AccountClaim.InherentRisk;
			return Result;
		}

		/// <summary>The highest control risk of the claims (crBlank for none).</summary>
		public TControlRisk GetMaxControlRisk()
		{
			TControlRisk Result = TControlRisk.crBlank;
			foreach (TAccountClaim AccountClaim in FList)
				if (AccountClaim.ControlRisk > Result) Result = AccountClaim.ControlRisk;
			return Result;
		}

		/// <summary>The first claim of the post type item PostTypeItemRef, or null.</summary>
		public TAccountClaim FindAccountClaimFromRef(string PostTypeItemRef)
		{
			foreach (TAccountClaim AccountClaim in FList)
				if (AccountClaim.PostTypeItemRef == PostTypeItemRef) return AccountClaim;
			return null;
		}
	}
}
