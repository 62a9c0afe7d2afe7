/*
 * Shows a modal dialog with a single checkbox that chooses between the normal work-paper printout
 * and its long-text variant, and turns either option into a display caption. ShowDlg builds a
 * fresh form, preloads the checkbox from the caller's option, writes the choice back only when the
 * dialog is accepted, and frees the form in every case.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.VclAdoDb;
using Cyvevia.System;
using Cyvevia.Security;
using FileStorageHandlingUnit;
using MvModelUnit;
using AuditPrint;
using MvNavigationTreeUnit;
using AuditStorageUnit;

namespace SelectWokPaperPrintoutOptionsFormUnit
{
	[TUnitNameAttribute("SelectWokPaperPrintoutOptionsFormUnit")]
	public partial class TSelectWorkPaperPrintoutOptions : Elrevia.Vcl.TForm
	{
		public Elrevia.Vcl.TButton OKBtn;
		public Elrevia.Vcl.TButton CancelBtn;
		/// <summary>
		/// Its Checked state stands for aspoNormalWLongText; unchecked means aspoNormal.
		/// </summary>
		public Elrevia.Vcl.TCheckBox LongText_CheckBox;

		/// <summary>
		/// Options is both input and output. On any modal result other than 1 it is left untouched
		/// and false is returned. Only aspoNormalWLongText preloads the box as checked, so any
		/// other incoming value comes back as aspoNormal once the dialog is accepted.
		/// </summary>
		[TMethodAttribute(4u)]
		public static bool ShowDlg(WorkPaperOptionsHandle Self, ref TWorkPaperPrintoutOptions Options)
		{
			TSelectWorkPaperPrintoutOptions SelectWorkPaperPrintoutOptions;
			bool ShowDlg = false;
			// The form is created with a null owner, so only the finally block below frees it.
			SelectWorkPaperPrintoutOptions = new TSelectWorkPaperPrintoutOptions(null);
			try
			{
				SelectWorkPaperPrintoutOptions.LongText_CheckBox.Checked = Options == TWorkPaperPrintoutOptions.aspoNormalWLongText;
				ShowDlg = SelectWorkPaperPrintoutOptions.ShowModal() == 1;
				if (ShowDlg)
				{
					if (SelectWorkPaperPrintoutOptions.LongText_CheckBox.Checked)
						Options = TWorkPaperPrintoutOptions.aspoNormalWLongText;
					else
						Options = TWorkPaperPrintoutOptions.aspoNormal;
				}
			}
			finally
			{
				SelectWorkPaperPrintoutOptions.Free();
			}
			return ShowDlg;
		}
		/// <summary>
		/// Returns the Swedish caption for each of the two known options; any other value leaves
		/// the result null.
		/// </summary>
		[TMethodAttribute(4u)]
		public static string CnvPrintoutOptionsToString(WorkPaperOptionsHandle Self, TWorkPaperPrintoutOptions Options)
		{
			string CnvPrintoutOptionsToString = null;
			switch (Options)
			{
				case TWorkPaperPrintoutOptions.aspoNormalWLongText:
					CnvPrintoutOptionsToString = "Med åtgärdens beskrivning";
					break;
				case TWorkPaperPrintoutOptions.aspoNormal:
					CnvPrintoutOptionsToString = "Utan åtgärdens beskrivning";
					break;
			}
			return CnvPrintoutOptionsToString;
		}

		static TSelectWorkPaperPrintoutOptions()
		{
			// Runs the class constructor of the SelectWokPaperPrintoutOptionsFormUnit unit class
			// before this form class is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SelectWokPaperPrintoutOptionsFormUnit.Units.SelectWokPaperPrintoutOptionsFormUnit).TypeHandle);
		}
		public TSelectWorkPaperPrintoutOptions(System.ComponentModel.Component AOwner)
			: base(AOwner)
		{
		}
		/// <summary>
		/// The CreateNew overload passes Dummy and CreateOption straight to the base form
		/// constructor.
		/// </summary>
		[TIdentifierAttribute("CreateNew")]
		public TSelectWorkPaperPrintoutOptions(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(default(TCustomForm.CustomFormCreateOption))] TCustomForm.CustomFormCreateOption CreateOption)
			: base(AOwner, Dummy, CreateOption)
		{
		}
	}

}
