// The controls of TChangeExtFileDescriptionForm (its form resource, not in the tree): the attached file's description,
// OK and Cancel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace ChangeExtFileDescriptionFormUnit
{
	public partial class TChangeExtFileDescriptionForm
	{
		protected override void CreateComponents()
		{
			Text = "Ret beskrivelse";
			ClientWidth = 380;
			ClientHeight = 110;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			Edit_Label = new TLabel(this) { Caption = "Beskrivelse", Left = 12, Top = 12, AutoSize = true };
			Description_Edit = new TEdit(this) { Left = 12, Top = 30, Width = 356 };
			Ok_Button = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 212, Top = 72 };
			Cancel_Button = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 292, Top = 72 };
			Controls.AddRange(new Control[] { Edit_Label, Description_Edit, Ok_Button, Cancel_Button });
			AcceptButton = Ok_Button;
			CancelButton = Cancel_Button;
		}
	}
}
