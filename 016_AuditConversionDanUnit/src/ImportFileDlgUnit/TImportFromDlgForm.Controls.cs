// The controls of TImportFromDlgForm (its form resource, not in the tree): a white band with the headline, the import
// source as radio buttons (closing of books, SIE file: Execute hides the SIE one and shrinks the form by its 31 pixels,
// so the buttons stand anchored to the bottom), OK and Cancel.
using System.Drawing;
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ImportFileDlgUnit
{
	public partial class TImportFromDlgForm
	{
		protected override void CreateComponents()
		{
			Text = "Import af kontodata";
			ClientWidth = 340;
			ClientHeight = 170;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			Shape1 = new TShape(this) { Left = 0, Top = 0, Width = 340, Height = 48, BackColor = System.Drawing.Color.White };
			ImportAccountDataLabel = new TLabel(this) { Caption = "Import af kontodata", Left = 12, Top = 8, AutoSize = true, BackColor = System.Drawing.Color.White };
			ImportAccountDataLabel.Font = new Font(ImportAccountDataLabel.Font, FontStyle.Bold);
			Label2 = new TLabel(this) { Caption = "Vælg hvorfra kontodata skal importeres", Left = 12, Top = 26, AutoSize = true, BackColor = System.Drawing.Color.White };
			Bevel1 = new TBevel(this) { Left = 0, Top = 48, Width = 340, Height = 2 };
			ClosingTheBooksRadioButton = new TRadioButton(this) { Caption = "Årsafslutning", Left = 24, Top = 64, Width = 300 };
			SieFileRadioButton = new TRadioButton(this) { Caption = "SIE-fil", Left = 24, Top = 95, Width = 300 };
			Button1 = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 168, Top = 134, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Button2 = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 252, Top = 134, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
			Controls.AddRange(new Control[] { ImportAccountDataLabel, Label2, Shape1, Bevel1, ClosingTheBooksRadioButton, SieFileRadioButton, Button1, Button2 });
			Shape1.SendToBack();
			AcceptButton = Button1;
			CancelButton = Button2;
		}
	}
}
