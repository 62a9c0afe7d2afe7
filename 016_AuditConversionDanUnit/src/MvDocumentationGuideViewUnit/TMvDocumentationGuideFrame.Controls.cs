// The controls of TMvDocumentationGuideFrame (its form file is not in the tree): created, placed and wired in code. Top:
// the top panel (InitGui puts the top panel frame in it); below, in the scroll box, the amount of documentation
// (DocLimitationPanel, whose radio buttons AddAmountOfDocUI makes, with the transaction analysis option TA_Panel at its
// bottom), the question list ("checklist": question, answer) with the button that reloads the questions, and the note
// ("note"). The addresses are the guide model's keys (MvDocumentationGuideUnit); the bound controls are connected to
// MvView, as the form file connected them (Init sets its model manager and base address).
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvDocumentationGuideViewUnit
{
	public partial class TMvDocumentationGuideFrame
	{
		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		private void CreateControls()
		{
			MvView = new MvViewUnit.TView(this);
			Checklist_PopupMenu = new TPopupMenu(this);
			Restoreallquestions1 = new TMenuItem(this) { Caption = "Gendan alle spørgsmål", OnClick = UpdateQuestionsSpeedButtonClick };
			Checklist_PopupMenu.Items.Add(Restoreallquestions1);

			MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 170);
			ScrollBox1 = Put(new TScrollBox(this), this, DockStyle.Fill, 0);
			MainPanel = Put(new TPanel(this), ScrollBox1, DockStyle.Top, 720);

			// The amount of documentation.
			TPanel AmountPanel = Put(new TPanel(this), MainPanel, DockStyle.Top, 26);
			Shape2 = Put(new TShape(this), AmountPanel, DockStyle.Top, 1);
			Label1 = At(new TLabel(this) { Caption = "Dokumentationsomfang", AutoSize = true }, AmountPanel, 8, 6, 300, 15);
			DocLimitationPanel = Put(new TPanel(this), MainPanel, DockStyle.Top, 200);
			TA_Panel = At(new TPanel(this), DocLimitationPanel, 0, 160, 580, 40);
			TAHeader_Label = At(new TLabel(this) { AutoSize = true }, TA_Panel, 8, 2, 300, 15);
			TA_CheckBox = At(new TCheckBox(this), TA_Panel, 8, 19, 400, 17);
			TA_CheckBox.OnClick = TA_CheckBoxClick;

			// The questions.
			TPanel QuestionPanel = Put(new TPanel(this), MainPanel, DockStyle.Top, 30);
			Shape4 = Put(new TShape(this), QuestionPanel, DockStyle.Top, 1);
			Label4 = At(new TLabel(this) { Caption = "Spørgsmål", AutoSize = true }, QuestionPanel, 8, 8, 150, 15);
			QuestionMvLabel = At(new TMvLabel(this), QuestionPanel, 160, 8, 400, 15);
			UpdateQuestionsSpeedButton = At(new TSpeedButton(this) { Text = "Gendan spørgsmål" }, QuestionPanel, 560, 3, 130, 24);
			UpdateQuestionsSpeedButton.OnClick = UpdateQuestionsSpeedButtonClick;
			QuestionsMvEndless = Put(new MvEndlessControlUnit.TMvEndless(this) { Address = MvDocumentationGuideUnit.Units.MvDocumentationGuideUnit.cChecklist }, MainPanel, DockStyle.Top, 300);
			string[] Columns = { MvDocumentationGuideUnit.Units.MvDocumentationGuideUnit.cQuestion, MvDocumentationGuideUnit.Units.MvDocumentationGuideUnit.cAnswer };
			string[] Titles = { "Spørgsmål", "Svar" };
			int[] Widths = { 500, 150 };
			for (int I = 0; I < Columns.Length; I++)
			{
				MvEndlessControlUnit.TEndlessColumn Col = QuestionsMvEndless.Columns.Add();
				Col.Address = Columns[I];
				Col.Caption = Titles[I];
				Col.Width = Widths[I];
			}
			QuestionsMvEndless.ContextMenuStrip = Checklist_PopupMenu;
			QuestionsMvEndless.ReconnectToView(MvView);
			YesMvCheckBox = new TMvCheckBox(this) { Visible = false };
			NoMvCheckBox = new TMvCheckBox(this) { Visible = false };
			MainPanel.Controls.AddRange(new Control[] { YesMvCheckBox, NoMvCheckBox });

			// The note.
			TPanel NotePanel = Put(new TPanel(this), MainPanel, DockStyle.Top, 130);
			Shape1 = Put(new TShape(this), NotePanel, DockStyle.Top, 1);
			DescriptionLabel = At(new TLabel(this) { Caption = "Notat", AutoSize = true }, NotePanel, 8, 6, 300, 15);
			NotationMvMemo = At(new TMvMemo(this) { Address = MvDocumentationGuideUnit.Units.MvDocumentationGuideUnit.cNotation, ScrollBars = ScrollBars.Vertical }, NotePanel, 8, 24, 700, 95);
			NotationMvMemo.ReconnectToView(MvView);
		}
	}
}
