// The controls of TGenericCheckListEditorForm (its form resource, not in the tree): the check list template file on top
// (name, Open, Save, New, Close); below two pages, enabled after New or Open: the metadata (id, help text and keyword,
// note and conclusion captions with their default / not used buttons, the answer columns) and the questions (the
// owner-drawn list with move buttons, the question's text, version, menu and default flags, insert, change, delete).
using System.Windows.Forms;
using Elrevia.Vcl;

namespace GenericCheckListEditorFormUnit
{
	public partial class TGenericCheckListEditorForm
	{
		protected override void CreateComponents()
		{
			Text = "Tjekliste-editor";
			ClientWidth = 640;
			ClientHeight = 520;
			StartPosition = FormStartPosition.CenterParent;
			OpenDialog = new TOpenDialog(this);
			SaveDialog = new TSaveDialog(this);
			FileNameLabel = new TLabel(this) { Caption = "Fil", Left = 12, Top = 14, AutoSize = true };
			FileNameEdit = new TEdit(this) { Left = 48, Top = 10, Width = 240, ReadOnly = true };
			OpenButton = Button("Åbn", 300, 8, OpenButtonClick);
			SaveButton = Button("Gem", 382, 8, SaveButtonClick);
			NewButton = Button("Ny", 464, 8, NewButtonClick);
			CloseButton = Button("Luk", 546, 8, null);
			CloseButton.ModalResult = TModalResult.mrCancel;
			Controls.AddRange(new Control[] { FileNameLabel, FileNameEdit, OpenButton, SaveButton, NewButton, CloseButton });

			PageControl1 = new TPageControl(this) { Left = 8, Top = 40, Width = 624, Height = 472, Enabled = false, Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
			MetadataTabSheet = new TTabSheet(this) { Caption = "Metadata" };
			MetadataTabSheet.PageControl = PageControl1;
			IdLabel = new TLabel(this) { Caption = "Id", Left = 8, Top = 12, AutoSize = true };
			IdEdit = new TEdit(this) { Left = 140, Top = 8, Width = 300, ReadOnly = true };
			GenerateNewIdButton = Button("Nyt id", 448, 6, GenerateNewIdButtonClick);
			Label1 = new TLabel(this) { Caption = "Hjælpetekst", Left = 8, Top = 40, AutoSize = true };
			HelpTextMemo = new TMemo(this) { Left = 140, Top = 36, Width = 460, Height = 120 };
			Label3 = new TLabel(this) { Caption = "Hjælpeord", Left = 8, Top = 168, AutoSize = true };
			HelpKeyWordEdit = new TEdit(this) { Left = 140, Top = 164, Width = 300 };
			NoteCaptionLabel = new TLabel(this) { Caption = "Notefelt", Left = 8, Top = 200, AutoSize = true };
			NoteCaptionEdit = new TEdit(this) { Left = 140, Top = 196, Width = 300 };
			UseDefaultCaptionNoteButton = Button("Standard", 448, 194, UseDefaultCaptionNoteButtonClick);
			DoNotUseNoteButton = Button("Bruges ikke", 530, 194, DoNotUseNoteButtonClick);
			ConclusionCaptionLabel = new TLabel(this) { Caption = "Konklusion", Left = 8, Top = 232, AutoSize = true };
			ConclusionCaptionEdit = new TEdit(this) { Left = 140, Top = 228, Width = 300 };
			UseDefaultConclusionCaptionButton = Button("Standard", 448, 226, UseDefaultConclusionCaptionButtonClick);
			DoNotUseConclusionButton = Button("Bruges ikke", 530, 226, DoNotUseConclusionButtonClick);
			Label4 = new TLabel(this) { Caption = "Kolonner", Left = 8, Top = 264, AutoSize = true };
			// In the order TranslateComboBoxIndex gives them.
			ColumnsComboBox = new TComboBox(this) { Left = 140, Top = 260, Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
			ColumnsComboBox.Items.Add("Ja / Nej");
			ColumnsComboBox.Items.Add("Ja / Nej / Ikke relevant");
			ColumnsComboBox.Items.Add("Markeret / Ikke relevant");
			MetadataTabSheet.Controls.AddRange(new Control[] { IdLabel, IdEdit, GenerateNewIdButton, Label1, HelpTextMemo, Label3, HelpKeyWordEdit,
				NoteCaptionLabel, NoteCaptionEdit, UseDefaultCaptionNoteButton, DoNotUseNoteButton, ConclusionCaptionLabel, ConclusionCaptionEdit,
				UseDefaultConclusionCaptionButton, DoNotUseConclusionButton, Label4, ColumnsComboBox });

			ItemsTabSheet = new TTabSheet(this) { Caption = "Spørgsmål" };
			ItemsTabSheet.PageControl = PageControl1;
			Label5 = new TLabel(this) { Caption = "Spørgsmål i listen", Left = 8, Top = 8, AutoSize = true };
			QuestionListBox = new TListBox(this) { Left = 8, Top = 26, Width = 560, Height = 200, IntegralHeight = false, DrawMode = DrawMode.OwnerDrawFixed };
			QuestionListBox.DrawItem += (Sender, E) =>
			{
				if (E.Index < 0) return;
				TOwnerDrawState State = (E.State & DrawItemState.Selected) != 0 ? TOwnerDrawState.odSelected : 0;
				QuestionListBox.Canvas.FGraphics = E.Graphics;
				try { QuestionListBoxDrawItem(QuestionListBox, E.Index, new TRect(E.Bounds.Left, E.Bounds.Top, E.Bounds.Right, E.Bounds.Bottom), State); }
				finally { QuestionListBox.Canvas.FGraphics = null; }
			};
			QuestionListBox.Click += (Sender, E) => QuestionListBoxClick(QuestionListBox);
			MoveUpBitBtn = new TBitBtn(this) { Caption = "▲", Left = 576, Top = 26, Width = 32 };
			MoveUpBitBtn.OnClick = MoveUpBitBtnClick;
			MoveDownBitBtn = new TBitBtn(this) { Caption = "▼", Left = 576, Top = 58, Width = 32 };
			MoveDownBitBtn.OnClick = MoveDownBitBtnClick;
			QuestionLabel = new TLabel(this) { Caption = "Spørgsmål", Left = 8, Top = 236, AutoSize = true };
			QuestionMemo = new TMemo(this) { Left = 8, Top = 254, Width = 560, Height = 80 };
			Label2 = new TLabel(this) { Caption = "Version", Left = 8, Top = 346, AutoSize = true };
			VersionEdit = new TEdit(this) { Left = 80, Top = 342, Width = 60 };
			UpDown1 = new TUpDown(this) { Left = 142, Top = 342, Width = 40, Min = 1, Max = 9999 };
			UpDown1.OnClick = Sender => VersionEdit.Text = UpDown1.Position.ToString();
			MenuCheckBox = new TCheckBox(this) { Caption = "Menu", Left = 200, Top = 344, Width = 100 };
			IsDefaultCheckBox = new TCheckBox(this) { Caption = "Standard", Left = 310, Top = 344, Width = 100 };
			InsertAfterButton = Button("Indsæt efter", 8, 380, InsertAfterButtonClick);
			InsertAfterButton.Width = 100;
			ChangeButton = Button("Ændr", 116, 380, ChangeButtonClick);
			DeleteButton = Button("Slet", 198, 380, DeleteButtonClick);
			ItemsTabSheet.Controls.AddRange(new Control[] { Label5, QuestionListBox, MoveUpBitBtn, MoveDownBitBtn, QuestionLabel, QuestionMemo,
				Label2, VersionEdit, UpDown1, MenuCheckBox, IsDefaultCheckBox, InsertAfterButton, ChangeButton, DeleteButton });
			Controls.Add(PageControl1);
			CancelButton = CloseButton;
		}

		private TButton Button(string Caption, int Left, int Top, TNotifyEvent OnClick)
		{
			TButton B = new TButton(this) { Caption = Caption, Left = Left, Top = Top };
			B.OnClick = OnClick;
			return B;
		}
	}
}
