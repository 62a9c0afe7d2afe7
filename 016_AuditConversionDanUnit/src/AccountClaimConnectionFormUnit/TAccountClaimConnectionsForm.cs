// Unit AccountClaimConnectionFormUnit (not in the tree): the dialog that connects a risk or a text to account claims:
// the claims of the post type list (TAccountClaimConnections), checked when their id is in the given list; the title
// names the row's first post. OK returns the checked claims' ids (the connections' comma list).
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using AccountClaimConnectionUnit;

namespace AccountClaimConnectionFormUnit
{
	[TUnitName("AccountClaimConnectionFormUnit")]
	public partial class TAccountClaimConnectionsForm : TForm
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AccountClaimConnectionsFormFactory : TForm.FormClassRef
		{
			public static new AccountClaimConnectionsFormFactory Instance;
			public AccountClaimConnectionsFormFactory() { FInstanceTypeHandle = typeof(TAccountClaimConnectionsForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			static AccountClaimConnectionsFormFactory() { Instance = new AccountClaimConnectionsFormFactory(); }
			public override object Create(System.ComponentModel.Component AOwner) { return new TAccountClaimConnectionsForm(AOwner); }
		}

		public TCheckListBox ClaimsCheckListBox;
		public TButton OkButton, CancelButton_;

		public TAccountClaimConnectionsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Regnskabspåstande";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 360);
			ClaimsCheckListBox = new TCheckListBox(this) { Left = 8, Top = 8, Width = 404, Height = 300, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom };
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 256, Top = 320, Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 337, Top = 320, Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
			Controls.AddRange(new Control[] { ClaimsCheckListBox, OkButton, CancelButton_ });
			AcceptButton = OkButton;
			CancelButton = CancelButton_;
		}

		/// <summary>True when the user accepted: Claims then holds the checked claims' ids.</summary>
		[TMethod(4)]
		public static bool ShowAccountClaimConnections(AccountClaimConnectionsFormFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref string Claims, string FirstPost)
		{
			TAccountClaimConnections Connections = new TAccountClaimConnections(AppStorageUnit, Claims);
			TAccountClaimConnectionsForm Form = new TAccountClaimConnectionsForm(null);
			try
			{
				if (FirstPost != "") Form.Text = Form.Text + " - " + CompDataUnit.TAccountConnections.GetVisualPostAndName(AppStorageUnit, FirstPost);
				for (int I = 0; I < Connections.get_AccountClaimConnectionCount(); I++)
				{
					Form.ClaimsCheckListBox.Items.Add(Connections.get_AccountClaimConnections(I).Caption);
					Form.ClaimsCheckListBox.set_Checked(I, Connections.get_AccountClaimConnections(I).Checked);
				}
				if (Form.ShowModal() != (int)TModalResult.mrOk) return false;
				for (int I = 0; I < Connections.get_AccountClaimConnectionCount(); I++)
					Connections.get_AccountClaimConnections(I).Checked = Form.ClaimsCheckListBox.get_Checked(I);
				Claims = Connections.MakeRefCommaList();
				return true;
			}
			finally
			{
				Form.Free();
				Connections.Dispose();
			}
		}
	}
}
