// SelectAuditStepPrintoutOptionsFormUnit (not in the tree): the options of the audit-step printout of a post and the dialog
// that asks for them before printing (TAuditStepReport.SelectPrintout), like the workpaper printout's dialog
// (SelectWokPaperPrintoutOptionsFormUnit): with or without the steps' descriptions. No form resource: the controls are made here.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SelectAuditStepPrintoutOptionsFormUnit
{
	public enum TAuditStepPrintoutOptions : byte
	{
		aspoNormal,
		aspoNormalWLongText
	}

	[Elrevia.Delphi.TUnitName("SelectAuditStepPrintoutOptionsFormUnit")]
	public partial class TSelectAuditStepPrintoutOptions : TForm
	{
		public TButton OKBtn;
		public TButton CancelBtn;
		public TCheckBox LongText_CheckBox;

		public TSelectAuditStepPrintoutOptions(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Udskrift af revisionshandlinger";
			ClientWidth = 300;
			ClientHeight = 90;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			LongText_CheckBox = new TCheckBox(this) { Text = "Med handlingernes beskrivelse", Left = 12, Top = 14, Width = 276 };
			OKBtn = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 128, Top = 52, Width = 75 };
			CancelBtn = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 213, Top = 52, Width = 75 };
			Controls.AddRange(new Control[] { LongText_CheckBox, OKBtn, CancelBtn });
			AcceptButton = OKBtn;
			CancelButton = CancelBtn;
		}

		/// <summary>Shows the dialog preset from Options; on OK writes the choice back and returns true, else Options stays.</summary>
		public static bool ShowDlg(ref TAuditStepPrintoutOptions Options)
		{
			bool Result;
			TSelectAuditStepPrintoutOptions Form = new TSelectAuditStepPrintoutOptions(null);
			try
			{
				Form.LongText_CheckBox.Checked = Options == TAuditStepPrintoutOptions.aspoNormalWLongText;
				Result = Form.ShowModal() == (int)TModalResult.mrOk;
				if (Result)
					Options = Form.LongText_CheckBox.Checked ? TAuditStepPrintoutOptions.aspoNormalWLongText : TAuditStepPrintoutOptions.aspoNormal;
			}
			finally
			{
				Form.Free();
			}
			return Result;
		}
	}
}
