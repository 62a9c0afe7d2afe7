// The controls of TGenericCheckListFrame (its form file is not in the tree): created, placed and wired in code. Top down:
// the web links, the jump links, the checklist with its buttons, the conclusion and the note. The bound controls take
// the addresses of the models EstablishModels makes (note, conclusion, their captions and add-to flags, typedropBox);
// the grid shows the virtual checklist (caption, template caption, yes, no, n/a, note, to RN).
using System.Windows.Forms;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace GenericCheckListFrameUnit
{
	public partial class TGenericCheckListFrame
	{
		private T Put<T>(T C, Control Parent, DockStyle Dock, int Height) where T : Control
		{
			C.Dock = Dock;
			if (Height > 0) C.Height = Height;
			Parent.Controls.Add(C);
			C.BringToFront();
			return C;
		}

		private TMvCheckBox CheckBox(Control Parent, string Address, int Left, int Top)
		{
			TMvCheckBox Result = new TMvCheckBox(this) { Address = Address, Left = Left, Top = Top, Width = 190 };
			Parent.Controls.Add(Result);
			return Result;
		}

		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		private void CreateControls()
		{
			Restoreallquestions1 = new TMenuItem(this) { Text = "Gendan alle spørgsmål" };
			Checklist_PopupMenu = new TPopupMenu(this);
			Checklist_PopupMenu.Items.Add(Restoreallquestions1);

			JumpHTTPLink_Panel = Put(new TPanel(this), this, DockStyle.Top, 50);
			JumpHTTP_GridPanel = Put(new TGridPanel(this), JumpHTTPLink_Panel, DockStyle.Fill, 0);
			JumpLink_Panel = Put(new TPanel(this), this, DockStyle.Top, 50);
			JumpLabel_Label = Put(new TLabel(this), JumpLink_Panel, DockStyle.Top, 18);
			Shape3 = Put(new TShape(this), JumpLink_Panel, DockStyle.Top, 1);
			Jump_GridPanel = Put(new TGridPanel(this), JumpLink_Panel, DockStyle.Fill, 0);

			Note_Panel = Put(new TPanel(this), this, DockStyle.Bottom, 130);
			Shape1 = Put(new TShape(this), Note_Panel, DockStyle.Top, 1);
			NoteCaptionMvLabel = Put(new TMvLabel(this) { Address = "note-caption" }, Note_Panel, DockStyle.Top, 18);
			NoteMvMemo = new TMvMemo(this) { Address = "note", Left = 8, Top = 22, Width = 600, Height = 75, ScrollBars = ScrollBars.Vertical };
			Note_Panel.Controls.Add(NoteMvMemo);
			Print_DescriptionNote_to_PM_MvCheckBox = CheckBox(Note_Panel, "add-to-pm-note", 8, 102);
			AddToLetterNoteMvCheckBox = CheckBox(Note_Panel, "add-to-letter-note", 204, 102);
			AddToModifiedNoteMvCheckBox = CheckBox(Note_Panel, "add-to-modified-note", 400, 102);

			Conclusion_Panel = Put(new TPanel(this), this, DockStyle.Bottom, 130);
			Shape2 = Put(new TShape(this), Conclusion_Panel, DockStyle.Top, 1);
			ConclusionCaptionMvLabel = Put(new TMvLabel(this) { Address = "conclusion-caption" }, Conclusion_Panel, DockStyle.Top, 18);
			GetLastYearMvLinkLabel = new TMvLinkLabel(this) { Caption = "Hent sidste års konklusion", Left = 420, Top = 2 };
			GetLastYearMvLinkLabel.OnClick = GetLastYearMvLinkLabelClick;
			Conclusion_Panel.Controls.Add(GetLastYearMvLinkLabel);
			GetLastYearMvLinkLabel.BringToFront();
			ConclusionMvMemo = new TMvMemo(this) { Address = "conclusion", Left = 8, Top = 22, Width = 600, Height = 75, ScrollBars = ScrollBars.Vertical };
			Conclusion_Panel.Controls.Add(ConclusionMvMemo);
			Print_Description_to_PM_MvCheckBox = CheckBox(Conclusion_Panel, "add-to-pm-conclusion", 8, 102);
			AddToLetterMvCheckBox = CheckBox(Conclusion_Panel, "add-to-letter-conclusion", 204, 102);
			AddToModifiedMvCheckBox = CheckBox(Conclusion_Panel, "add-to-modified-conclusion", 400, 102);

			ListPanel = Put(new TPanel(this), this, DockStyle.Fill, 0);
			ButtonPanel = Put(new TPanel(this), ListPanel, DockStyle.Top, 30);
			Shape14 = Put(new TShape(this), ButtonPanel, DockStyle.Bottom, 1);
			ShowSelectedQuestionsRadioButton = new TRadioButton(this) { Caption = "Valgte spørgsmål", Left = 8, Top = 5, Width = 120, Checked = true };
			ShowSelectedQuestionsRadioButton.OnClick = ShowSelectedQuestionsRadioButtonClick;
			ShowAllQuestionsRadioButton = new TRadioButton(this) { Caption = "Alle spørgsmål", Left = 132, Top = 5, Width = 110 };
			ShowAllQuestionsRadioButton.OnClick = ShowAllQuestionsRadioButtonClick;
			UpdateQuestionsBitBtn = new TBitBtn(this) { Caption = "Opdater", Left = 246, Top = 3, Width = 75 };
			UpdateQuestionsBitBtn.OnClick = UpdateQuestionsBitBtnClick;
			ChooseNewOldMvComboBox = new TStrMvComboBox(this) { Address = "typedropBox", Left = 326, Top = 4, Width = 180, DropDownStyle = ComboBoxStyle.DropDownList };
			ChooseNewOldMvComboBox.SelectionChangeCommitted += (S, E) => ChooseNewOldMvComboBoxChange(ChooseNewOldMvComboBox);
			ChooseNewOldMvComboBox.DropDown += (S, E) => ChooseNewOldMvComboBoxDropDown(ChooseNewOldMvComboBox);
			UpdateFromTemplateButton = new TButton(this) { Caption = "Fra skabelon", Left = 510, Top = 3, Width = 80 };
			UpdateFromTemplateButton.OnClick = UpdateFromTemplateButtonClick;
			NewLineBeforeButton = new TButton(this) { Caption = "Indsæt linje", Left = 594, Top = 3, Width = 80 };
			NewLineBeforeButton.OnClick = NewLineBeforeButtonClick;
			NewLineLastButton = new TButton(this) { Caption = "Ny linje", Left = 678, Top = 3, Width = 70 };
			NewLineLastButton.OnClick = NewLineLastButtonClick;
			DeleteLineButton = new TButton(this) { Caption = "Slet linje", Left = 752, Top = 3, Width = 70 };
			DeleteLineButton.OnClick = DeleteLineButtonClick;
			ToggleMenuButton = new TButton(this) { Caption = "Overskrift", Left = 826, Top = 3, Width = 75 };
			ToggleMenuButton.OnClick = ToggleMenuButtonClick;
			UpdateHelpSpeedButton = new TSpeedButton(this) { Text = "?", Left = 905, Top = 3, Width = 24, Height = 24 };
			UpdateHelpSpeedButton.OnClick = UpdateHelpSpeedButtonClick;
			ButtonPanel.Controls.AddRange(new Control[] { ShowSelectedQuestionsRadioButton, ShowAllQuestionsRadioButton, UpdateQuestionsBitBtn, ChooseNewOldMvComboBox,
				UpdateFromTemplateButton, NewLineBeforeButton, NewLineLastButton, DeleteLineButton, ToggleMenuButton, UpdateHelpSpeedButton });

			ChecklistMvEndless_Panel = Put(new TPanel(this), ListPanel, DockStyle.Fill, 0);
			ChecklistMvEndless = Put(new MvEndlessControlUnit.TMvEndless(this) { Address = "checklist", ContextMenuStrip = Checklist_PopupMenu }, ChecklistMvEndless_Panel, DockStyle.Fill, 0);
			ChecklistMvEndless.Click += (S, E) => ChecklistMvEndlessClick(ChecklistMvEndless);
			ChecklistMvEndless.Leave += (S, E) => ChecklistMvEndlessExit(ChecklistMvEndless);
			string[] Columns = { "caption", "template-caption", "answer", "answer", "answer", "col-note", "add-to-pm" };
			string[] Titles = { "Spørgsmål", "Skabelon", "Ja", "Nej", "N/A", "Note", "RN" };
			int[] Widths = { 300, 300, 35, 35, 35, 200, 35 };
			for (int I = 0; I < Columns.Length; I++)
			{
				MvEndlessControlUnit.TEndlessColumn Col = ChecklistMvEndless.Columns.Add();
				Col.Address = Columns[I];
				Col.Caption = Titles[I];
				Col.Width = Widths[I];
			}

			// The grid's cell editors (shown by the grid in the cell being edited).
			Caption_MvMemo = new TMvMemo(this) { Address = "caption", Visible = false };
			TemplateCaption_MvMemo = new TMvMemo(this) { Address = "template-caption", Visible = false };
			YesMvCheckBox = new TMvCheckBox(this) { Visible = false };
			NoMvCheckBox = new TMvCheckBox(this) { Visible = false };
			NotApplicableMvCheckBox = new TMvCheckBox(this) { Visible = false };
			Note_MvMemo = new TMvMemo(this) { Address = "col-note", Visible = false };
			ToPmColMvCheckBox = new TMvCheckBox(this) { Address = "add-to-pm", Visible = false };
			ToPmColMvCheckBox.Click += (S, E) => ToPmColMvCheckBoxClick(ToPmColMvCheckBox);
			ChecklistMvEndless_Panel.Controls.AddRange(new Control[] { Caption_MvMemo, TemplateCaption_MvMemo, YesMvCheckBox, NoMvCheckBox, NotApplicableMvCheckBox, Note_MvMemo, ToPmColMvCheckBox });
		}
	}
}
