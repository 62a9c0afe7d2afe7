// The controls of TActionControlForm (its form resource, not in the tree): the control's text, its type as three radio
// buttons, whether the company uses it and whether it is of special risk, the test of the control, OK, Cancel and Help.
// Captions are short Danish words from the control names.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ActionControlFormUnit
{
	public partial class TActionControlForm
	{
		protected override void CreateComponents()
		{
			Text = "Kontrol";
			ClientWidth = 460;
			ClientHeight = 300;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			Shape1 = new TShape(this) { Left = 0, Top = 0, Width = 460, Height = 4, BackColor = System.Drawing.SystemColors.Highlight };
			DescriptionLabel = new TLabel(this) { Caption = "Beskrivelse", Left = 12, Top = 14, AutoSize = true };
			TextEdit = new TEdit(this) { Left = 12, Top = 32, Width = 436 };
			CompanyUseThisControlCheckBox = new TCheckBox(this) { Caption = "Virksomheden bruger denne kontrol", Left = 12, Top = 60, Width = 300 };
			SpecialRiskCheckBox = new TCheckBox(this) { Caption = "Betydelig risiko", Left = 12, Top = 82, Width = 300 };
			Label1 = new TLabel(this) { Caption = "Type af kontrol", Left = 12, Top = 110, AutoSize = true };
			ManualRadioButton = new TRadioButton(this) { Caption = "Manuel", Left = 24, Top = 128, Width = 300 };
			Manuall_IT_dependentRadioButton = new TRadioButton(this) { Caption = "Manuel, IT-afhængig", Left = 24, Top = 150, Width = 300 };
			AppRadioButton = new TRadioButton(this) { Caption = "Applikationskontrol", Left = 24, Top = 172, Width = 300 };
			Label2 = new TLabel(this) { Caption = "Test", Left = 12, Top = 200, AutoSize = true };
			TestControlCheckBox = new TCheckBox(this) { Caption = "Kontrollen testes", Left = 12, Top = 216, Width = 300 };
			TestOfControlLabel = new TLabel(this) { Caption = "Test af kontrol", Left = 12, Top = 240, AutoSize = true };
			TestOfControlEdit = new TEdit(this) { Left = 120, Top = 236, Width = 328 };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 212, Top = 268 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 292, Top = 268 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 372, Top = 268 };
			Controls.AddRange(new Control[] { Shape1, DescriptionLabel, TextEdit, CompanyUseThisControlCheckBox, SpecialRiskCheckBox, Label1,
				ManualRadioButton, Manuall_IT_dependentRadioButton, AppRadioButton, Label2, TestControlCheckBox, TestOfControlLabel,
				TestOfControlEdit, OkButton, CancelButton, HelpButton });
			AcceptButton = OkButton;
			((Form)this).CancelButton = CancelButton;
			HelpButton.OnClick = HelpButtonClick;
			OnKeyDown = HelpButtonKeyDown;
		}
	}
}
