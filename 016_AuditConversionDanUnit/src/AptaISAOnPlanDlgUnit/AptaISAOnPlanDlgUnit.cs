/*
 * Holds four public string constants and a static initialization method in a sealed class with no
 * instance members. Three constants hold "max", "medium" and "min", and the fourth holds
 * "apta-isa". Because they are const, each value is copied into the code that reads it at compile
 * time, so changing one needs those callers rebuilt. The initialization method runs no statements,
 * so calling it any number of times, in any order, has no effect.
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
using Elrevia.Delphi.Windows;
using Elrevia.Delphi.Messages;
using Elrevia.Delphi.SysUtils;
using static Elrevia.Vcl.Units.Variants;
using Elrevia.Vcl.Classes;
using Elrevia.Delphi.Graphics;
using Elrevia.Delphi.Controls;
using Elrevia.Delphi.Dialogs;
using static Elrevia.Vcl.Units.ComCtrls;
using MvViewUnit.Units;
using Elrevia.Delphi.StdCtrls;
using Elrevia.Vcl.ExtCtrls;
using MvModelViewControlsUnit.Units;
using MvModelUnit.Units;
using BaseAppStorageUnit.Units;
using CompDataUnit.Units;
using AccountsManagerInterfaceUnit;
using CyveviaSystemTypes.Units;
using AuditAppUnit.Units;
using AuditStorageUnit.Units;
using CYVEVIAMessagesUnit.Units;
using AuditPrint.Units;
using CyveviaReportFrameUnit.Units;
using ReportTypesUnit.Units;
using ReportGeneratorManagerUnit.Units;
using FormatListUnit.Units;
using AuditBasicUnit.Units;
using CyveviaFormattingUnit.Units;
using CyveviaAdobeReaderVersion.Units;
using CyveviaReportUnit.Units;
using KeyRatioModelManagerClassUnit.Units;
using VersionUnit.Units;
namespace AptaISAOnPlanDlgUnit
{
	namespace Units
	{
		public sealed class AptaISAOnPlanDlgUnit
		{
			public const string AptaMax = "max";
			/// <summary>
			/// The constant named AptaMedel holds "medium". All three values are lowercase, so an
			/// ordinal comparison with "Max" or "MEDIUM" does not match.
			/// </summary>
			public const string AptaMedel = "medium";
			public const string AptaMin = "min";
			/// <summary>
			/// Holds "apta-isa", which is the sibling dialog class's "apta" with "-isa" added.
			/// </summary>
			public const string CAptaIsa = "apta-isa";

			public static void InitializeAptaISAOnPlanDlgUnit()
			{
			}
		}
	}
}
