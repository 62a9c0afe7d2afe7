// The controls of TMvPlanning_BudgetFrame (its form file is not in the tree): created, placed and wired in code. Top: the
// top panel's host; below, in the scrolling box, the budget: the buttons moving the five staff columns, the staff's
// positions and tariffs (bound by UpdateAssignmentStaffCol), the grid "budget-grid" (code, text, the five staff columns
// whose model columns UpdateAssignmentStaffCol chooses, hours, start, end, cost, cost last year; its cell editors
// hidden), the column sums (CalculateColumnSums) and the annotations ("annotations"), as TMvBudgetPlanningModel.PageFactory
// makes them. The view's changes recalculate the sums (PlanningModelViewUpdated).
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace MvPlanning_BudgetViewUnit
{
	public partial class TMvPlanning_BudgetFrame
	{
		private TLabel Lbl(string Caption, int Left, int Top)
		{
			return At(new TLabel(this) { Caption = Caption, AutoSize = true }, BottomPanel, Left, Top, 90, 15);
		}

		/// <summary>Makes the frame's controls (called in the constructor).</summary>
		private void CreateControls()
		{
			PlanningModelView = new TView(this) { OnUpdated = PlanningModelViewUpdated };
			MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 80 };
			BottomScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill, AutoScroll = true };
			Controls.Add(BottomScrollBox);
			Controls.Add(MainTopPanel);
			BottomPanel = At(new TPanel(this), BottomScrollBox, 0, 0, 1000, 560);

			Shape1 = At(new TShape(this), BottomPanel, 8, 0, 980, 1);
			Label1 = Lbl("Budget", 8, 4);
			MoveLeftSpeedButton = At(new TSpeedButton(this) { Caption = "<" }, BottomPanel, 860, 2, 24, 20);
			MoveLeftSpeedButton.Click += (S, E) => MoveLeftSpeedButtonClick(MoveLeftSpeedButton);
			MoveRightSpeedButton = At(new TSpeedButton(this) { Caption = ">" }, BottomPanel, 888, 2, 24, 20);
			MoveRightSpeedButton.Click += (S, E) => MoveRightSpeedButtonClick(MoveRightSpeedButton);
			Label2 = Lbl("Stilling", 8, 28);
			Label3 = Lbl("Timesats", 8, 50);
			Position1Label = Lbl("", 260, 28); Position2Label = Lbl("", 330, 28); Position3Label = Lbl("", 400, 28); Position4Label = Lbl("", 470, 28); Position5Label = Lbl("", 540, 28);
			TFloatMvEdit[] Tariffs = new TFloatMvEdit[5];
			for (int I = 0; I < 5; I++)
			{
				Tariffs[I] = At(new TFloatMvEdit(this), BottomPanel, 260 + 70 * I, 48, 64, 21);
				Tariffs[I].ReconnectToView(PlanningModelView);
			}
			Tariff1FloatMvEdit = Tariffs[0]; Tariff2FloatMvEdit = Tariffs[1]; Tariff3FloatMvEdit = Tariffs[2]; Tariff4FloatMvEdit = Tariffs[3]; Tariff5FloatMvEdit = Tariffs[4];

			ScrollBox1 = At(new TScrollBox(this), BottomPanel, 8, 74, 980, 260);
			BudgetMvEndless = new TMvEndless(this) { Address = MvPlanningUnit.TMvBudgetPlanningModel.cBudgetGrid, Dock = DockStyle.Fill };
			ScrollBox1.Controls.Add(BudgetMvEndless);
			string[] Columns = { "code", "text", "", "", "", "", "", "tot-operation-hours", "start", "end", "cost", "cost-last-year" };
			string[] Titles = { "Kode", "Handling", "", "", "", "", "", "Timer", "Start", "Slut", "Beløb", "Sidste år" };
			int[] Widths = { 50, 200, 70, 70, 70, 70, 70, 60, 70, 70, 80, 80 };
			for (int I = 0; I < Columns.Length; I++)
			{
				TEndlessColumn Column = BudgetMvEndless.Columns.Add();
				Column.Address = Columns[I];
				Column.Caption = Titles[I];
				Column.Width = Widths[I];
			}
			BudgetMvEndless.ReconnectToView(PlanningModelView);
			BudgetMvEndless.OnDeleteEndlessRow = BudgetMvEndlessDeleteEndlessRow;
			CodeStrMvEdit = Editor(new TStrMvEdit(this), BottomPanel, "code");
			OperationStrMvEdit = Editor(new TStrMvEdit(this), BottomPanel, "text");
			Time1FloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "");
			Time2FloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "");
			Time3FloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "");
			Time4FloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "");
			Time5FloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "");
			SumTimeFloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "tot-operation-hours");
			StartDateStrMvEdit = Editor(new TStrMvEdit(this), BottomPanel, "start");
			EndDateStrMvEdit = Editor(new TStrMvEdit(this), BottomPanel, "end");
			SumMoneyFloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "cost");
			SumMoneyLastYearFloatMvEdit = Editor(new TFloatMvEdit(this), BottomPanel, "cost-last-year");

			Shape2 = At(new TShape(this), BottomPanel, 8, 338, 980, 1);
			Label6 = Lbl("Sum timer / beløb", 8, 344);
			SumHoursCol1Label = Lbl("", 260, 344); SumHoursCol2Label = Lbl("", 330, 344); SumHoursCol3Label = Lbl("", 400, 344); SumHoursCol4Label = Lbl("", 470, 344); SumHoursCol5Label = Lbl("", 540, 344);
			SumMoneyCol1Label = Lbl("", 260, 362); SumMoneyCol2Label = Lbl("", 330, 362); SumMoneyCol3Label = Lbl("", 400, 362); SumMoneyCol4Label = Lbl("", 470, 362); SumMoneyCol5Label = Lbl("", 540, 362);
			TotalSumHoursLabel = Lbl("", 610, 344);
			TotalSumMoneyLabel = Lbl("", 680, 362);
			TotalSumMoneyLastYearLabel = Lbl("", 760, 362);
			Shape6 = At(new TShape(this), BottomPanel, 8, 382, 980, 1);

			Shape3 = At(new TShape(this), BottomPanel, 8, 392, 980, 1);
			AnnotationsLabel = Lbl("Bemærkninger", 8, 396);
			MvMemo1 = At(new TMvMemo(this) { Address = "annotations", ScrollBars = ScrollBars.Vertical }, BottomPanel, 8, 414, 850, 120);
			MvMemo1.ReconnectToView(PlanningModelView);
		}
	}
}
