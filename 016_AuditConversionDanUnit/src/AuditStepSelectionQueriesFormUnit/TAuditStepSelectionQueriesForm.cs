// AuditStepSelectionQueriesFormUnit (not in the tree): the dialog the audit-step page opens (Connect selection queries)
// to connect the post's audit steps with selection queries: the selection-query frame filling the dialog, started for the
// post (Init) and finished when the dialog closes (Done writes the template connections back in template mode).
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AuditStepSelectionQueriesFormUnit
{
	[Elrevia.Delphi.TUnitName("AuditStepSelectionQueriesFormUnit")]
	public partial class TAuditStepSelectionQueriesForm : TForm
	{
		/// <summary>The form's class reference, the Self of ShowDlg (the audit-step page passes Query).</summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MainAction : TForm.FormClassRef
		{
			public static readonly new MainAction Instance = new MainAction();
			public static MainAction Query { get { return Instance; } }
			public MainAction() { FInstanceTypeHandle = typeof(TAuditStepSelectionQueriesForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(System.ComponentModel.Component AOwner) { return new TAuditStepSelectionQueriesForm(AOwner); }
		}

		public AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame SelectionQueriesFrame;
		public TPanel ButtonPanel;
		public TButton CloseButton;

		public TAuditStepSelectionQueriesForm(System.ComponentModel.Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			Text = "Udvælgelser";
			ClientWidth = 900;
			ClientHeight = 620;
			StartPosition = FormStartPosition.CenterParent;
			SelectionQueriesFrame = new AuditStepSelectionQueriesFrameUnit.TAuditStepSelectionQueriesFrame(this) { Dock = DockStyle.Fill };
			ButtonPanel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 40 };
			CloseButton = new TButton(this) { Caption = "Luk", ModalResult = TModalResult.mrOk, Top = 8, Width = 80, Anchor = AnchorStyles.Top | AnchorStyles.Right };
			CloseButton.Left = ClientWidth - CloseButton.Width - 12;
			ButtonPanel.Controls.Add(CloseButton);
			Controls.AddRange(new Control[] { SelectionQueriesFrame, ButtonPanel });
			AcceptButton = CloseButton;
			CancelButton = CloseButton;
		}

		/// <summary>Shows the selection queries of Post (TemplateMode: the template's connections) until the user closes.</summary>
		public static void ShowDlg(MainAction Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string Post, bool TemplateMode)
		{
			TAuditStepSelectionQueriesForm Form = new TAuditStepSelectionQueriesForm(null);
			try
			{
				Form.SelectionQueriesFrame.Init(AppStorageUnit, Post, TemplateMode);
				Form.ShowModal();
				Form.SelectionQueriesFrame.Done();
			}
			finally
			{
				Form.Free();
			}
		}
	}
}
