// The controls of TSelectWorkPaperPrintoutOptions (its form resource, not in the tree): with or without the long text
// (the steps' descriptions), OK and Cancel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SelectWokPaperPrintoutOptionsFormUnit
{
	public partial class TSelectWorkPaperPrintoutOptions
	{
		protected override void CreateComponents()
		{
			Text = "Udskrift af arbejdspapir";
			ClientWidth = 300;
			ClientHeight = 90;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			LongText_CheckBox = new TCheckBox(this) { Caption = "Med handlingernes beskrivelse", Left = 12, Top = 14, Width = 276 };
			OKBtn = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 128, Top = 52 };
			CancelBtn = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 213, Top = 52 };
			Controls.AddRange(new Control[] { LongText_CheckBox, OKBtn, CancelBtn });
			AcceptButton = OKBtn;
			CancelButton = CancelBtn;
		}
	}
}
