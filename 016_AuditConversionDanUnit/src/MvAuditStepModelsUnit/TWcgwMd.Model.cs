// The model of a "what can go wrong" of a process (TWcgwMd; only its class reference is in the tree): id = its guid,
// its text, whether it applies, special risk, the account claims it concerns (ids joined by commas) and the guids of
// the process's controls that cover it.
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
	public partial class TWcgwMd
	{
		public partial class WcgwMdFactory
		{
			public static WcgwMdFactory WcgwMdFactoryInstance;
		}

		internal string FText;
		internal bool FIsOn;
		internal bool FSpecialRisk;
		internal string FAccountClaimRefs;
		internal TStringList FCtrlRefs = new TStringList();

		public TWcgwMd([In] string Guid, [In] string Text, bool IsOn, bool SpecialRisk, [In] string AccountClaimRefs) : base(Guid)
		{
			FText = Text;
			FIsOn = IsOn;
			FSpecialRisk = SpecialRisk;
			FAccountClaimRefs = AccountClaimRefs;
		}

		public TWcgwMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag)
		{
			FText = TXml.FilterCrLf(null, ChildTextValue(null, ModelElement, "text"));
			FIsOn = Units.MvAuditStepModelsUnit.StrToBoolean(ChildTextValue(null, ModelElement, "is-on"));
			FSpecialRisk = Units.MvAuditStepModelsUnit.StrToBoolean(ChildTextValue(null, ModelElement, "special-risk"));
			FAccountClaimRefs = ChildTextValue(null, ModelElement, "account-claim-refs");
			FCtrlRefs.CommaText = ChildTextValue(null, ModelElement, "ctrl-refs");
		}

		protected override void WriteValueXml(IXMLNode Element, TWriteXmlParam Param)
		{
			AppendTextNode(null, Element, "text", FText);
			AppendTextNode(null, Element, "is-on", Units.MvAuditStepModelsUnit.BooleanToStr(FIsOn));
			AppendTextNode(null, Element, "special-risk", Units.MvAuditStepModelsUnit.BooleanToStr(FSpecialRisk));
			AppendTextNode(null, Element, "account-claim-refs", FAccountClaimRefs);
			AppendTextNode(null, Element, "ctrl-refs", FCtrlRefs.CommaText);
		}

		public override void Dispose()
		{
			if (!Disposed_) FCtrlRefs.Free();
			base.Dispose();
		}

		public string Guid { get { return Id; } }
		public string Text { get { return FText; } set { if (FText != value) { FText = value; Changed = true; } } }
		public bool IsOn { get { return FIsOn; } set { if (FIsOn != value) { FIsOn = value; Changed = true; } } }
		public bool SpecialRisk { get { return FSpecialRisk; } set { if (FSpecialRisk != value) { FSpecialRisk = value; Changed = true; } } }
		public string AccountClaimRefs { get { return FAccountClaimRefs; } set { if (FAccountClaimRefs != value) { FAccountClaimRefs = value; Changed = true; } } }
		/// <summary>The guids of the controls that cover it (the caller edits the list).</summary>
		public TStringList CtrlRefs { get { return FCtrlRefs; } }
	}
}
