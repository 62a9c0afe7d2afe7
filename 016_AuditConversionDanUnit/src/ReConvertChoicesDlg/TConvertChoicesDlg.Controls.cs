// The controls of TConvertChoicesDlg (its form resource, not in the tree): the explanation, the yes/no choice of updating
// in a group box, the use-FI check box (only with yes) and OK. The choices stand as ShowDlg sets them: yes, FI unchecked.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ReConvertChoicesDlg
{
	public partial class TConvertChoicesDlg
	{
		protected override void CreateComponents()
		{
			Text = "Valg ved konvertering";
			ClientWidth = 360;
			ClientHeight = 250;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Memo1 = new TMemo(this) { Left = 12, Top = 12, Width = 336, Height = 80, ReadOnly = true };
			GroupBox1 = new TGroupBox(this) { Caption = "Opdater", Left = 12, Top = 100, Width = 336, Height = 100 };
			rbYes = new TRadioButton(this) { Caption = "Ja", Left = 12, Top = 20, Width = 300, Checked = true };
			rbNo = new TRadioButton(this) { Caption = "Nej", Left = 12, Top = 44, Width = 300 };
			cb_UseFI = new TCheckBox(this) { Caption = "Brug FI", Left = 28, Top = 68, Width = 290 };
			GroupBox1.Controls.AddRange(new Control[] { rbYes, rbNo, cb_UseFI });
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 272, Top = 212 };
			Controls.AddRange(new Control[] { Memo1, GroupBox1, OkButton });
			AcceptButton = OkButton;
			rbYes.OnClick = rbYesClick;
			rbNo.OnClick = rbNoClick;
			cb_UseFI.OnClick = cb_UseFIClick;
		}
	}
}
