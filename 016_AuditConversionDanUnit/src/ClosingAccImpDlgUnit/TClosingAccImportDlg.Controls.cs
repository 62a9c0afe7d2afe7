// The controls of TClosingAccImportDlg (its form resource, not in the tree): the import source as radio buttons (SIE
// file, closing-of-books file, BKS file, bureau), OK and Cancel. Captions and layout are guessed from the names and
// from what ShowDlg does with each choice.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ClosingAccImpDlgUnit
{
	public partial class TClosingAccImportDlg
	{
		protected override void CreateComponents()
		{
			Text = "Import af regnskabstal";
			ClientWidth = 320;
			ClientHeight = 170;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			impSIE_RadioButton = new TRadioButton(this) { Caption = "SIE-fil", Left = 16, Top = 16, Width = 288, Checked = true };
			imp00A_RadioButton = new TRadioButton(this) { Caption = "Fil fra Årsafslutning", Left = 16, Top = 40, Width = 288 };
			impBKS_RadioButton = new TRadioButton(this) { Caption = "BKS-fil fra Årsafslutning", Left = 16, Top = 64, Width = 288 };
			impBUREAU_RadioButton = new TRadioButton(this) { Caption = "Fil fra bureau", Left = 16, Top = 88, Width = 288 };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 148, Top = 130 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 232, Top = 130 };
			Controls.AddRange(new Control[] { impSIE_RadioButton, imp00A_RadioButton, impBKS_RadioButton, impBUREAU_RadioButton, OkButton, CancelButton });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
		}
	}
}
