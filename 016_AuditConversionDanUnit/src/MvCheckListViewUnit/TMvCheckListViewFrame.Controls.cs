// The controls of TMvCheckListViewFrame (its form file is not in the tree): created, placed and wired in code. Top: the
// top panel frame; below, in the scroll box, the checklist ("checklist": question, yes / no / not applicable, note,
// reference) with its hidden answer editors, the note and the conclusion with their captions, and the risk panel. The
// addresses are MvCheckListUnit's keys; the bound controls are connected to CheckListView, as the form file connected
// them (InitGui sets its model manager and base address).
using System.Windows.Forms;
using Elrevia.Vcl;
using MvModelViewControlsUnit;

namespace MvCheckListViewUnit
{
	public partial class TMvCheckListViewFrame
	{
		private static T Put<T>(T C, Control Parent, DockStyle Dock, int Height) where T : Control
		{
			C.Dock = Dock;
			if (Height > 0) C.Height = Height;
			Parent.Controls.Add(C);
			C.BringToFront();
			return C;
		}

		private T Bound<T>(T C, Control Parent, int Left, int Top, int Width, int Height) where T : Control, MvViewUnit.IMvControl
		{
			C.SetBounds(Left, Top, Width, Height);
			Parent.Controls.Add(C);
			C.ReconnectToView(CheckListView);
			return C;
		}

		/// <summary>Makes the frame's controls (called first in the constructor).</summary>
		private void CreateControls()
		{
			CheckListView = new MvViewUnit.TView(this);
			MainTopPanel = Put(new TPanel(this), this, DockStyle.Top, 170);
			TopPanel_Frame = Put(new TopPanelFrameUnit.TTopPanel_Frame(this), MainTopPanel, DockStyle.Fill, 0);
			BottomScrollBox = Put(new TScrollBox(this), this, DockStyle.Fill, 0);
			CheckListPanel = Put(new TPanel(this), BottomScrollBox, DockStyle.Top, 700);

			Shape2 = Put(new TShape(this), CheckListPanel, DockStyle.Top, 1);
			MvLabel2 = Put(new TMvLabel(this) { Address = MvCheckListUnit.Units.MvCheckListUnit.CSummaryCaption }, CheckListPanel, DockStyle.Top, 18);
			MvLabel2.ReconnectToView(CheckListView);
			QuestionMvLabel = Put(new TMvLabel(this) { Address = MvCheckListUnit.Units.MvCheckListUnit.CCaptionTextMemo }, CheckListPanel, DockStyle.Top, 18);
			QuestionMvLabel.ReconnectToView(CheckListView);
			ChecklistMvEndless = Put(new MvEndlessControlUnit.TMvEndless(this) { Address = MvCheckListUnit.Units.MvCheckListUnit.CCheckListGrid }, CheckListPanel, DockStyle.Top, 300);
			string[] Columns = { "caption", "answer", "answer", "answer", "note", "ref" };
			string[] Titles = { "Spørgsmål", "Ja", "Nej", "N/A", "Note", "Reference" };
			int[] Widths = { 400, 35, 35, 35, 250, 80 };
			for (int I = 0; I < Columns.Length; I++)
			{
				MvEndlessControlUnit.TEndlessColumn Col = ChecklistMvEndless.Columns.Add();
				Col.Address = Columns[I];
				Col.Caption = Titles[I];
				Col.Width = Widths[I];
			}
			ChecklistMvEndless.ReconnectToView(CheckListView);
			ChecklistMvEndless.OnSpecialDrawCellEvent = ChecklistMvEndlessSpecialDrawCellEvent;
			ChecklistMvEndless.OnSelectCell = ChecklistMvEndlessSelectCell;
			YesMvCheckBox = new TMvCheckBox(this) { Visible = false };
			NoMvCheckBox = new TMvCheckBox(this) { Visible = false };
			NotApplicableMvCheckBox = new TMvCheckBox(this) { Visible = false };
			CheckListPanel.Controls.AddRange(new Control[] { YesMvCheckBox, NoMvCheckBox, NotApplicableMvCheckBox });

			TPanel NotePanel = Put(new TPanel(this), CheckListPanel, DockStyle.Top, 130);
			Shape1 = Put(new TShape(this), NotePanel, DockStyle.Top, 1);
			MvLabel1 = Bound(new TMvLabel(this) { Address = MvCheckListUnit.Units.MvCheckListUnit.CNoteCaption }, NotePanel, 8, 6, 400, 15);
			MvMemo1 = Bound(new TMvMemo(this) { Address = MvCheckListUnit.Units.MvCheckListUnit.CNote, ScrollBars = ScrollBars.Vertical }, NotePanel, 8, 24, 700, 95);
			TPanel ConclusionPanel = Put(new TPanel(this), CheckListPanel, DockStyle.Top, 130);
			Shape4 = Put(new TShape(this), ConclusionPanel, DockStyle.Top, 1);
			MvLabel4 = Bound(new TMvLabel(this) { Address = MvCheckListUnit.Units.MvCheckListUnit.CConclusionCaption }, ConclusionPanel, 8, 6, 400, 15);
			MvMemo2 = Bound(new TMvMemo(this) { Address = MvCheckListUnit.Units.MvCheckListUnit.CConclusion, ScrollBars = ScrollBars.Vertical }, ConclusionPanel, 8, 24, 700, 95);
			RiskPanel = Put(new TPanel(this), CheckListPanel, DockStyle.Top, 100);
		}
	}
}
