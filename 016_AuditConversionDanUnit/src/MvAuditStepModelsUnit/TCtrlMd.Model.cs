// The model of a control of a process (TCtrlMd; only its class reference is in the tree): id = the control's guid,
// its text, whether the company uses it, special risk, type, and whether and how it is tested.
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
	public partial class TCtrlMd
	{
		public partial class CtrlMdFactory
		{
			public static CtrlMdFactory Display;
		}

		internal string FText;
		internal bool FIsOn;
		internal bool FSpecialRisk;
		internal TTypeOfControl FTypeOfControl;
		internal bool FTestIsOn;
		internal string FTestOfControl;

		public TCtrlMd([In] string Guid, [In] string Text, bool IsOn, bool SpecialRisk, TTypeOfControl TypeOfControl, bool TestIsOn, [In] string TestOfControl) : base(Guid)
		{
			FText = Text;
			FIsOn = IsOn;
			FSpecialRisk = SpecialRisk;
			FTypeOfControl = TypeOfControl;
			FTestIsOn = TestIsOn;
			FTestOfControl = TestOfControl;
		}

		public TCtrlMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag)
		{
			FText = TXml.FilterCrLf(null, ChildTextValue(null, ModelElement, "text"));
			FIsOn = Units.MvAuditStepModelsUnit.StrToBoolean(ChildTextValue(null, ModelElement, "is-on"));
			FSpecialRisk = Units.MvAuditStepModelsUnit.StrToBoolean(ChildTextValue(null, ModelElement, "special-risk"));
			FTypeOfControl = StrToTypeOfControl(CtrlMdFactory.Display, ChildTextValue(null, ModelElement, "type-of-control"), true);
			FTestIsOn = Units.MvAuditStepModelsUnit.StrToBoolean(ChildTextValue(null, ModelElement, "test-is-on"));
			FTestOfControl = TXml.FilterCrLf(null, ChildTextValue(null, ModelElement, "test-of-control"));
		}

		protected override void WriteValueXml(IXMLNode Element, TWriteXmlParam Param)
		{
			AppendTextNode(null, Element, "text", FText);
			AppendTextNode(null, Element, "is-on", Units.MvAuditStepModelsUnit.BooleanToStr(FIsOn));
			AppendTextNode(null, Element, "special-risk", Units.MvAuditStepModelsUnit.BooleanToStr(FSpecialRisk));
			AppendTextNode(null, Element, "type-of-control", TypeOfControlStr(CtrlMdFactory.Display, FTypeOfControl, true));
			AppendTextNode(null, Element, "test-is-on", Units.MvAuditStepModelsUnit.BooleanToStr(FTestIsOn));
			AppendTextNode(null, Element, "test-of-control", FTestOfControl);
		}

		public string Text { get { return FText; } set { if (FText != value) { FText = value; Changed = true; } } }
		public bool IsOn { get { return FIsOn; } set { if (FIsOn != value) { FIsOn = value; Changed = true; } } }
		public bool SpecialRisk { get { return FSpecialRisk; } set { if (FSpecialRisk != value) { FSpecialRisk = value; Changed = true; } } }
		public TTypeOfControl TypeOfControl { get { return FTypeOfControl; } set { if (FTypeOfControl != value) { FTypeOfControl = value; Changed = true; } } }
		public bool TestIsOn { get { return FTestIsOn; } set { if (FTestIsOn != value) { FTestIsOn = value; Changed = true; } } }
		public string TestOfControl { get { return FTestOfControl; } set { if (FTestOfControl != value) { FTestOfControl = value; Changed = true; } } }

		/// <summary>The type's text: the language-independent one the XML holds, or the one shown.</summary>
		public static string TypeOfControlStr(CtrlMdFactory Self, TTypeOfControl TypeOfControl, bool LanguageIndependentText = false)
		{
			switch (TypeOfControl)
			{
				case TTypeOfControl.tocManualControls: return LanguageIndependentText ? "Manual" : AuditStrings.Units.AuditStrings.cTypeOfControl_ManualControls;
				case TTypeOfControl.tocManualControlsItDependent: return LanguageIndependentText ? "Manual IT" : AuditStrings.Units.AuditStrings.cTypeOfControl_ManualControlsItDependent;
				case TTypeOfControl.tocApplicationControls: return LanguageIndependentText ? "Application" : AuditStrings.Units.AuditStrings.cTypeOfControl_ApplicationControls;
				case TTypeOfControl.tocGeneralItControls: return LanguageIndependentText ? "General IT" : AuditStrings.Units.AuditStrings.cTypeOfControl_GeneralItControls;
				default: return LanguageIndependentText ? "" : AuditStrings.Units.AuditStrings.cTypeOfControl_Blank;
			}
		}

		/// <summary>The type a text names (an unknown or empty text: tocBlank).</summary>
		public static TTypeOfControl StrToTypeOfControl(CtrlMdFactory Self, [In] string S, bool LanguageIndependentText = false)
		{
			for (TTypeOfControl T = TTypeOfControl.tocManualControls; T <= TTypeOfControl.tocGeneralItControls; T++)
				if (string.Equals(TypeOfControlStr(Self, T, LanguageIndependentText), S, System.StringComparison.OrdinalIgnoreCase)) return T;
			return TTypeOfControl.tocBlank;
		}
	}
}
