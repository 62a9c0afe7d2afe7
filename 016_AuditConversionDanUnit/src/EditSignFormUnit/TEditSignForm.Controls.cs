// The controls of TEditSignForm (its form resource, not in the tree): signature and date, and below them the panel with
// OK and Cancel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace EditSignFormUnit
{
	public partial class TEditSignForm
	{
		protected override void CreateComponents()
		{
			Text = "Signatur og dato";
			ClientWidth = 300;
			ClientHeight = 130;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Shape42 = new TShape(this) { Left = 0, Top = 0, Width = 300, Height = 4, BackColor = System.Drawing.SystemColors.Highlight };
			Sign_Label = new TLabel(this) { Caption = "Signatur", Left = 12, Top = 20, AutoSize = true };
			Sign_Edit = new TEdit(this) { Left = 90, Top = 16, Width = 100 };
			Date_Label = new TLabel(this) { Caption = "Dato", Left = 12, Top = 52, AutoSize = true };
			Date_Edit = new TEdit(this) { Left = 90, Top = 48, Width = 100 };
			Bottom_Panel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			Ok_Button = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 132, Top = 8 };
			Cancel_Button = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 212, Top = 8 };
			Bottom_Panel.Controls.AddRange(new Control[] { Ok_Button, Cancel_Button });
			Controls.AddRange(new Control[] { Shape42, Sign_Label, Sign_Edit, Date_Label, Date_Edit, Bottom_Panel });
			AcceptButton = Ok_Button;
			CancelButton = Cancel_Button;
		}
	}
}
