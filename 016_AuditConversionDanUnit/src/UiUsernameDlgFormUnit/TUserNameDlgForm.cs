// Unit UiUsernameDlgFormUnit (not in the tree): the dialog asking for the user's name (initials, at most 6 characters);
// controls created in code.
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace UiUsernameDlgFormUnit
{
	[TUnitName("UiUsernameDlgFormUnit")]
	public partial class TUserNameDlgForm : TForm
	{
		public TLabel NameLabel;
		public TEdit NameEdit;
		public TButton OKButton;
		public TButton CancelButton_;

		public TUserNameDlgForm(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Brugernavn";
			ClientWidth = 300;
			ClientHeight = 110;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			NameLabel = new TLabel(this) { Caption = "Brugernavn (initialer)", Left = 16, Top = 20, AutoSize = true };
			NameEdit = new TEdit(this) { Left = 160, Top = 16, Width = 120, MaxLength = 6 };
			OKButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 60, Top = 64 };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 150, Top = 64 };
			Controls.AddRange(new Control[] { NameLabel, NameEdit, OKButton, CancelButton_ });
			AcceptButton = OKButton;
			CancelButton = CancelButton_;
		}

		/// <summary>Asks for the user name, starting from UserName; true (and the name given back) on OK with a name.</summary>
		public static bool ShowUsernameDlg(ref string UserName)
		{
			TUserNameDlgForm Form = new TUserNameDlgForm(null);
			try
			{
				Form.NameEdit.Text = UserName;
				if (Form.ShowModal() != (int)TModalResult.mrOk || Form.NameEdit.Text.Trim().Length == 0)
					return false;
				UserName = Form.NameEdit.Text.Trim();
				return true;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
