/*
 * Holds four public string constants and a static initialization method in a sealed class with no
 * instance members. Three constants hold "max", "medium" and "min", the same text as the matching
 * constants in the ISA dialog class, and the fourth holds "apta". Because the values are const,
 * they are compiled into each reader, so an edit needs those readers rebuilt. The initialization
 * method runs no statements and has no effect however often it is called.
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
using CyveviaReportUnit.Units;
using KeyRatioModelManagerClassUnit.Units;
using VersionUnit.Units;
namespace AptaOnPlanDlgUnit
{
	namespace Units
	{
		public sealed class AptaOnPlanDlgUnit
		{
			public const string AptaMax = "max";
			public const string AptaMedel = "medium";
			public const string AptaMin = "min";
			/// <summary>
			/// A prefix test for "apta" matches both this value and the ISA class's "apta-isa", so
			/// code that tests for a prefix cannot tell them apart.
			/// </summary>
			public const string Capta = "apta";

			public static void InitializeAptaOnPlanDlgUnit()
			{
			}
		}
	}
}
