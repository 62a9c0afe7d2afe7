// Unit PostConnectionsFormUnit (only the form's class reference is in the tree, MvAuditStepModelsUnit.ClassRefs.cs): the dialog
// that connects a risk or a text to posts: every post of the audit template, checked when it is in the given comma list.
// OK returns the checked posts as a comma list; "Gå til handlinger" also asks the caller to open the audit steps.
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace PostConnectionsFormUnit
{
	public partial class TPostConnectionsForm
	{
		public partial class PostConnectionsFormFactory
		{
			public static new PostConnectionsFormFactory Instance;
		}

		public TCheckListBox PostsCheckListBox;
		public TButton OkButton, CancelButton_, GotoAuditStepsButton;
		internal bool FGotoAuditSteps;

		public TPostConnectionsForm(System.ComponentModel.Component AOwner) : base(AOwner) { }

		public TPostConnectionsForm(System.ComponentModel.Component AOwner, int Dummy, TCustomForm.CustomFormCreateOption CreateOption) : base(AOwner, Dummy, CreateOption) { }

		protected override void CreateComponents()
		{
			Text = "Tilknyttede poster";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 440);
			PostsCheckListBox = new TCheckListBox(this) { Left = 8, Top = 8, Width = 404, Height = 380, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom };
			GotoAuditStepsButton = new TButton(this) { Caption = "Gå til handlinger", ModalResult = TModalResult.mrOk, Left = 8, Top = 400, Width = 130, Anchor = AnchorStyles.Left | AnchorStyles.Bottom };
			GotoAuditStepsButton.OnClick = Sender => FGotoAuditSteps = true;
			OkButton = new TButton(this) { Caption = "OK", ModalResult = TModalResult.mrOk, Left = 256, Top = 400, Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
			CancelButton_ = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 337, Top = 400, Width = 75, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
			Controls.AddRange(new Control[] { PostsCheckListBox, GotoAuditStepsButton, OkButton, CancelButton_ });
			AcceptButton = OkButton;
			CancelButton = CancelButton_;
		}

		/// <summary>True when the user accepted: Posts then holds the checked posts ("a,b"), GotoAuditSteps whether to open the steps.</summary>
		[TMethod(4)]
		public static bool ShowPostConnections(PostConnectionsFormFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref string Posts, ref bool GotoAuditSteps)
		{
			PostConnectionUnit.TPostConnections Connections = new PostConnectionUnit.TPostConnections(AppStorageUnit, Posts);
			TPostConnectionsForm Form = new TPostConnectionsForm(null);
			try
			{
				for (int I = 0; I < Connections.PostConnectionCount; I++)
				{
					Form.PostsCheckListBox.Items.Add(Connections[I].PostAndCaption);
					Form.PostsCheckListBox.set_Checked(I, Connections[I].Checked);
				}
				if (Form.ShowModal() != (int)TModalResult.mrOk) return false;
				TStringList Checked = new TStringList();
				try
				{
					for (int I = 0; I < Connections.PostConnectionCount; I++)
						if (Form.PostsCheckListBox.get_Checked(I)) Checked.Add(Connections[I].Post);
					Posts = Checked.CommaText;
				}
				finally
				{
					Checked.Free();
				}
				GotoAuditSteps = Form.FGotoAuditSteps;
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
