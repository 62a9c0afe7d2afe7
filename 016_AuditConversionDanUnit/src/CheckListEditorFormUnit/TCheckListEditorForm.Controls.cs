// The controls of TCheckListEditorForm (its form resource, not in the tree): the template file (name, New, Open, Save),
// the list of questions (owner drawn: menu items on a button-face background) with Move up/down, the question's text and
// menu flag with Insert after, Change and Delete, the captions of the note, conclusion and summary columns, the help text
// and Close. The file dialogs open and save checklist templates (.xcl).
using System.Windows.Forms;
using Elrevia.Vcl;

namespace CheckListEditorFormUnit
{
	public partial class TCheckListEditorForm
	{
		protected override void CreateComponents()
		{
			Text = "Tjeklisteeditor";
			ClientWidth = 640;
			ClientHeight = 560;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			OpenDialog = new TOpenDialog(this) { Filter = "Tjeklister (*.xcl)|*.xcl" };
			SaveDialog = new TSaveDialog(this) { Filter = "Tjeklister (*.xcl)|*.xcl" };
			FileNameLabel = new TLabel(this) { Caption = "Fil", Left = 12, Top = 16, AutoSize = true };
			FileNameEdit = new TEdit(this) { Left = 120, Top = 12, Width = 260, ReadOnly = true };
			NewButton = new TButton(this) { Caption = "Ny", Left = 388, Top = 11 };
			OpenButton = new TButton(this) { Caption = "Åbn", Left = 468, Top = 11 };
			SaveButton = new TButton(this) { Caption = "Gem", Left = 548, Top = 11 };
			QuestionListBox = new TListBox(this) { Left = 12, Top = 44, Width = 580, Height = 200, DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 16 };
			MoveUpBitBtn = new TBitBtn(this) { Caption = "Op", Left = 598, Top = 44, Width = 32 };
			MoveDownBitBtn = new TBitBtn(this) { Caption = "Ned", Left = 598, Top = 74, Width = 32 };
			QuestionLabel = new TLabel(this) { Caption = "Spørgsmål", Left = 12, Top = 252, AutoSize = true };
			QuestionMemo = new TMemo(this) { Left = 12, Top = 270, Width = 580, Height = 60 };
			MenuCheckBox = new TCheckBox(this) { Caption = "Menu", Left = 12, Top = 336, Width = 120 };
			InsertAfterButton = new TButton(this) { Caption = "Indsæt efter", Left = 352, Top = 334, Width = 80 };
			ChangeButton = new TButton(this) { Caption = "Ret", Left = 436, Top = 334, Width = 76 };
			DeleteButton = new TButton(this) { Caption = "Slet", Left = 516, Top = 334, Width = 76 };
			NoteCaptionLabel = new TLabel(this) { Caption = "Note", Left = 12, Top = 372, AutoSize = true };
			NoteCaptionEdit = new TEdit(this) { Left = 120, Top = 368, Width = 200 };
			ConclusionCaptionLabel = new TLabel(this) { Caption = "Konklusion", Left = 12, Top = 400, AutoSize = true };
			ConclusionCaptionEdit = new TEdit(this) { Left = 120, Top = 396, Width = 200 };
			SummaryLabel = new TLabel(this) { Caption = "Sammendrag", Left = 12, Top = 428, AutoSize = true };
			SummaryCaptionEdit = new TEdit(this) { Left = 120, Top = 424, Width = 200 };
			Label1 = new TLabel(this) { Caption = "Hjælpetekst", Left = 332, Top = 372, AutoSize = true };
			HelpTextMemo = new TMemo(this) { Left = 332, Top = 390, Width = 260, Height = 120 };
			CloseButton = new TButton(this) { Caption = "Luk", ModalResult = TModalResult.mrOk, Left = 548, Top = 524 };
			Controls.AddRange(new Control[] { FileNameLabel, FileNameEdit, NewButton, OpenButton, SaveButton, QuestionListBox, MoveUpBitBtn,
				MoveDownBitBtn, QuestionLabel, QuestionMemo, MenuCheckBox, InsertAfterButton, ChangeButton, DeleteButton, NoteCaptionLabel,
				NoteCaptionEdit, ConclusionCaptionLabel, ConclusionCaptionEdit, SummaryLabel, SummaryCaptionEdit, Label1, HelpTextMemo, CloseButton });
			CancelButton = CloseButton;
			QuestionListBox.DrawItem += (Sender, E) =>
			{
				if (E.Index < 0) return;
				TOwnerDrawState State = (E.State & DrawItemState.Selected) != 0 ? TOwnerDrawState.odSelected : 0;
				QuestionListBox.Canvas.Brush.Color = VclColors.FromColor((State & TOwnerDrawState.odSelected) != 0 ? System.Drawing.SystemColors.Highlight : QuestionListBox.BackColor);
				QuestionListBoxDrawItem(QuestionListBox, E.Index, new TRect(E.Bounds.Left, E.Bounds.Top, E.Bounds.Right, E.Bounds.Bottom), State);
			};
			QuestionListBox.SelectedIndexChanged += (Sender, E) => QuestionListBoxClick(QuestionListBox);
			MoveUpBitBtn.OnClick = MoveUpBitBtnClick;
			MoveDownBitBtn.OnClick = MoveDownBitBtnClick;
			InsertAfterButton.OnClick = InsertAfterButtonClick;
			ChangeButton.OnClick = ChangeButtonClick;
			DeleteButton.OnClick = DeleteButtonClick;
			OpenButton.OnClick = OpenButtonClick;
			SaveButton.OnClick = SaveButtonClick;
			NewButton.OnClick = NewButtonClick;
		}
	}
}
