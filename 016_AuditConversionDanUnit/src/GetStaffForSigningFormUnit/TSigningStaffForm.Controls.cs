// The controls of TSigningStaffForm (its form resource, not in the tree): the client-responsible auditors to tick as
// signers, OK and Cancel.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace GetStaffForSigningFormUnit
{
	public partial class TSigningStaffForm
	{
		protected override void CreateComponents()
		{
			Text = "Underskrivere";
			ClientWidth = 420;
			ClientHeight = 260;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			DescriptionLabel = new TLabel(this) { Caption = "Vælg de revisorer der skal underskrive", Left = 12, Top = 10, AutoSize = true };
			SignerCheckListBox = new TCheckListBox(this) { Left = 12, Top = 30, Width = 396, Height = 184, IntegralHeight = false };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 252, Top = 226 };
			Button2 = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 334, Top = 226 };
			Controls.AddRange(new Control[] { DescriptionLabel, SignerCheckListBox, OkButton, Button2 });
			AcceptButton = OkButton;
			CancelButton = Button2;
			OnCreate = FormCreate;
		}
	}
}
