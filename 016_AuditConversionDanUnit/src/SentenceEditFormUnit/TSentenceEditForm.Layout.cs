// TSentenceEditForm's class reference (the Self of ShowDlg; TSentenceMenuBuilder passes its Instance) and its controls
// (no form resource in the tree): created, placed and wired in code. Left the tree of the passages (stage, category,
// description); right the fields of the passage; Save and close = OK (adds the passage), Cancel closes without.
using System.Windows.Forms;
using Elrevia.Vcl;

namespace SentenceEditFormUnit
{
	public partial class TSentenceEditForm
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class TSentenceEditFormClassType : TForm.FormClassRef
		{
			public static readonly new TSentenceEditFormClassType Instance = new TSentenceEditFormClassType();
			public TSentenceEditFormClassType() { FInstanceTypeHandle = typeof(TSentenceEditForm).TypeHandle; FClassParent = TForm.FormClassRef.Instance; }
			public override object Create(System.ComponentModel.Component AOwner) { return new TSentenceEditForm(AOwner); }
		}

		protected override void CreateComponents()
		{
			Text = "Standardtekster";
			ClientWidth = 700;
			ClientHeight = 440;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			KeyPreview = true;
			Label4 = new TLabel(this) { Caption = "Tekster", Left = 12, Top = 12, AutoSize = true };
			SentenceTreeView = new TTreeView(this) { Left = 12, Top = 30, Width = 280, Height = 350 };
			SentenceTreeView.AfterSelect += (Sender, E) => SentenceTreeViewClick(SentenceTreeView);
			SentenceTreeView.OnChange = SentenceTreeViewChange;
			Label5 = new TLabel(this) { Caption = "Fase", Left = 308, Top = 12, AutoSize = true };
			StageComboBox = new TComboBox(this) { Left = 308, Top = 30, Width = 380 };
			StageComboBox.TextChanged += (Sender, E) => StageComboBoxChange(StageComboBox);
			Label1 = new TLabel(this) { Caption = "Kategori", Left = 308, Top = 60, AutoSize = true };
			CategoryComboBox = new TComboBox(this) { Left = 308, Top = 78, Width = 380 };
			CategoryComboBox.TextChanged += (Sender, E) => CategoryComboBoxChange(CategoryComboBox);
			Label2 = new TLabel(this) { Caption = "Beskrivelse", Left = 308, Top = 108, AutoSize = true };
			DescriptionEdit = new TEdit(this) { Left = 308, Top = 126, Width = 380 };
			DescriptionEdit.OnChange = CategoryComboBoxChange;
			Label3 = new TLabel(this) { Caption = "Tekst", Left = 308, Top = 156, AutoSize = true };
			TextMemo = new TMemo(this) { Left = 308, Top = 174, Width = 380, Height = 170 };
			TextMemo.OnChange = CategoryComboBoxChange;
			UpdateButton = new TButton(this) { Caption = "Opdater", Left = 308, Top = 354, Width = 90 };
			UpdateButton.OnClick = UpdateButtonClick;
			DeleteButton = new TButton(this) { Caption = "Slet", Left = 404, Top = 354, Width = 90 };
			DeleteButton.OnClick = DeleteButtonClick;
			Bevel1 = new TBevel(this) { Left = 12, Top = 392, Width = 676, Height = 2 };
			SaveAndCloseButton = new TButton(this) { Caption = "Gem og luk", ModalResult = TModalResult.mrOk, Left = 308, Top = 404, Width = 110 };
			MakeAnotherButton = new TButton(this) { Caption = "Gem og lav ny", Left = 424, Top = 404, Width = 110 };
			MakeAnotherButton.OnClick = MakeAnotherButtonClick;
			Button3 = new TButton(this) { Caption = "Annuller", ModalResult = TModalResult.mrCancel, Left = 540, Top = 404, Width = 70 };
			HelpButton = new TButton(this) { Caption = "Hjælp", Left = 618, Top = 404, Width = 70 };
			HelpButton.OnClick = HelpButtonClick;
			Controls.AddRange(new Control[] { Label4, SentenceTreeView, Label5, StageComboBox, Label1, CategoryComboBox, Label2, DescriptionEdit,
				Label3, TextMemo, UpdateButton, DeleteButton, Bevel1, SaveAndCloseButton, MakeAnotherButton, Button3, HelpButton });
			CancelButton = Button3;
			OnShow = FormShow;
			OnCloseQuery = FormCloseQuery;
			OnKeyDown = FormKeyDown;
		}
	}
}
