// The controls of TAddPositionDlg (its form resource, not in the tree): the title of the new position, OK and Cancel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AddPositionDlgUnit
{
	public partial class TAddPositionDlg
	{
		protected override void CreateComponents()
		{
			Text = "Ny stilling";
			ClientWidth = 340;
			ClientHeight = 130;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Label2 = new TLabel(this) { Caption = "Tilføj en ny stilling", Left = 12, Top = 12, AutoSize = true };
			Label3 = new TLabel(this) { Caption = "Titel", Left = 12, Top = 44, AutoSize = true };
			NewTitleEdit = new TEdit(this) { Left = 80, Top = 40, Width = 248 };
			ButtonSectionSeparationBevel = new TBevel(this) { Left = 12, Top = 80, Width = 316, Height = 2 };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 172, Top = 94 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 252, Top = 94 };
			Controls.AddRange(new Control[] { Label2, Label3, NewTitleEdit, ButtonSectionSeparationBevel, OkButton, CancelButton });
			((Form)this).CancelButton = CancelButton;
			NewTitleEdit.OnExit = NewTitleEditExit;
			NewTitleEdit.OnKeyPress = NewTitleEditKeyPress;
		}
	}
}
