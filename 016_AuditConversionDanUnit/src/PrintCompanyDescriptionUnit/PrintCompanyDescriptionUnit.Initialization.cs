/*
 * Declares a sealed class whose only member is a static initialization method with no statements.
 * Nothing in the class reads or writes state. The many using directives only bring names into
 * scope and add no behaviour. Calling the method has no effect, regardless of when or how often it
 * is called.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using StdCtrls;
using MvConst;
using MvControlsUtilFun;
using AptaCompareControlsUnit;
using CyveviaActiveQueryManager;
using CyveviaActiveQueryMacros;
using Elrevia.Vcl.Forms;
using AppApplicationConnectionUtil;
using CyveviaConstants;
using CyveviaSvensk;
using Variants;
using CYVEVIAReplaceUnit;
using AccountRowManagerUnit;
using KeyRatioRowAttributeUnit;
using CyveviaSystemTypes.Units;
using CyveviaSystemUtils.Units;
using PrintGeneralUnit.Units;
using AuditPrint.Units;
using MvNavigationTreeUnit.Units;
using BaseAppStorageUnit.Units;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using MvCompanyDescriptionUnit.Units;
using MvModelUnit.Units;
using AuditKeyRatioUnit.Units;
using RiskFrameUnit.Units;
using MvUtilsUnit.Units;
using CheckListFrameUnit.Units;
using RePaths.Units;
using KeyOnPlanDlg.Units;
using KeyOnPlanDlg2.Units;
using CompDataUnit.Units;
using KeyRatioFrameUnit.Units;
using PostConnectionUnit.Units;
using ReTypes.Units;
using MvDocumentationGuideUnit.Units;
using AuditStorageUnit.Units;
using CyveviaReportUnit.Units;
using ReportTypesUnit.Units;
using MemoTextSplitUnit.Units;
using CyveviaRowFrameUnit.Units;
using FormatListUnit.Units;
using CyveviaFormattingUnit.Units;
using GraphDataCarrierBaseUnit.Units;
using AuditBasicUnit.Units;
using GraphUtilityTypesUnit.Units;
using AccountClaimConnectionUnit.Units;
using FrameTypesUnit.Units;
using GraphModuleBaseUnit.Units;
namespace PrintCompanyDescriptionUnit
{
	namespace Units
	{
		/// <summary>
		/// No constructor is declared, so C# supplies a public parameterless one. Instances can be
		/// created but hold no fields, and sealing prevents subclasses from adding any.
		/// </summary>
		public sealed class PrintCompanyDescriptionUnit
		{
			/// <summary>
			/// Static and parameterless, so it can be called without an instance. Its body is
			/// empty, so it neither throws nor changes anything.
			/// </summary>
			public static void InitializePrintCompanyDescriptionUnit()
			{
			}
		}
	}
}
