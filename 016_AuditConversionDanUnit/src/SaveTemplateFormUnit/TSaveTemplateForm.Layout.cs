// TSaveTemplateForm's class reference (the Self of ShowDlg; TTemplateHandler.GetMetaData passes its Instance) and its
// controls (no form resource in the tree): created, placed and wired in code. The list shows the templates of the same
// type and law; a name picked or typed that exists already asks whether to overwrite it (FormCloseQuery).
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SaveTemplateFormUnit
{
	public partial class TSaveTemplateForm
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SaveTemplateFormRef : TForm.FormClassRef
		{
			public static readonly new SaveTemplateFormRef Instance = new SaveTemplateFormRef();
			public SaveTemplateFormRef() { FInstanceTypeHandle = typeof(TSaveTemplateForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(System.ComponentModel.Component AOwner) { return new TSaveTemplateForm(AOwner); }
		}

		protected override void CreateComponents()
		{
			ClientWidth = 360;
			ClientHeight = 330;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			KeyPreview = true;
			MallNameListBox = new TListBox(this) { Left = 12, Top = 12, Width = 336, Height = 220 };
			MallNameListBox.SelectedIndexChanged += (Sender, E) => MallNameListBoxClick(MallNameListBox);
			NameLabel = new TLabel(this) { Caption = "Navn", Left = 12, Top = 246, AutoSize = true };
			NameEdit = new TEdit(this) { Left = 60, Top = 242, Width = 288 };
			NameEdit.OnChange = NameEditChange;
			Bevel1 = new TBevel(this) { Left = 12, Top = 278, Width = 336, Height = 2 };
			SaveButton = new TButton(this) { Caption = "Gem", ModalResult = TModalResult.mrOk, Left = 112, Top = 292, Width = 75 };
			CancelButton = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 193, Top = 292, Width = 75 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 274, Top = 292, Width = 75 };
			HelpButton.OnClick = HelpButtonClick;
			Controls.AddRange(new Control[] { MallNameListBox, NameLabel, NameEdit, Bevel1, SaveButton, CancelButton, HelpButton });
			AcceptButton = SaveButton;
			base.CancelButton = CancelButton;
			OnCreate = FormCreate;
			OnShow = FormShow;
			OnCloseQuery = FormCloseQuery;
			OnKeyDown = FormKeyDown;
			FormClosed += (Sender, E) => FormDestroy(this);
		}
	}
}
