// TAuditStepSelectionQueriesFrame's controls (no frame resource in the tree): created, placed and wired in code. Top left
// the post with its steps and their selection queries (tree), top right all selection queries of the library (owner-drawn
// grid: caption over description) with the buttons to connect, make, edit and delete queries; below, the selected step
// (caption and text) or the selected query (its conditions, one column each).
using System.Windows.Forms;
using Elrevia.Vcl;

namespace AuditStepSelectionQueriesFrameUnit
{
	public partial class TAuditStepSelectionQueriesFrame
	{
		protected override void CreateComponents()
		{
			TreeImageList = new TImageList(this);

			BottomPanel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 200 };
			BottomPageControl = new TPageControl(this) { Dock = DockStyle.Fill };
			BottomPageControl.OnChange = BottomPageControlChange;
			AuditStepTabSheet = new TTabSheet(this) { Caption = "Handling" };
			AuditStepCaptionLabel = new TLabel(this) { Left = 8, Top = 8, AutoSize = true };
			AuditStepDescriptionMemo = new TMemo(this) { Left = 8, Top = 28, Width = 700, Height = 130, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
			AuditStepTabSheet.Controls.AddRange(new Control[] { AuditStepCaptionLabel, AuditStepDescriptionMemo });
			QueryTabSheet = new TTabSheet(this) { Caption = "Udvælgelse" };
			QueryStringGrid = new TStringGrid(this) { Dock = DockStyle.Fill };
			QueryStringGrid.OnDrawCell = QueryStringGridDrawCell;
			QueryStringGrid.OnClick = QueryStringGridClick;
			QueryTabSheet.Controls.Add(QueryStringGrid);
			BottomPageControl.Controls.AddRange(new Control[] { AuditStepTabSheet, QueryTabSheet });
			BottomPanel.Controls.Add(BottomPageControl);
			Splitter1 = new TSplitter(this) { Dock = DockStyle.Bottom };

			TopPanel = new TPanel(this) { Dock = DockStyle.Fill };
			Panel1 = new TPanel(this) { Dock = DockStyle.Left, Width = 380 };
			LabelAuditStepTreeLabel = new TLabel(this) { Caption = "Handlinger og udvælgelser", Dock = DockStyle.Top, AutoSize = false, Height = 20 };
			AuditStepTreeView = new TTreeView(this) { Dock = DockStyle.Fill };
			AuditStepTreeView.OnChange = AuditStepTreeViewChange;
			Panel1.Controls.AddRange(new Control[] { AuditStepTreeView, LabelAuditStepTreeLabel });

			Panel3 = new TPanel(this) { Dock = DockStyle.Left, Width = 36 };
			AddToTreeSpeedButton = new TSpeedButton(this) { Caption = "<", Left = 4, Width = 28, Height = 28 };
			AddToTreeSpeedButton.OnClick = AddToTreeSpeedButtonClick;
			AddAllQueriesToItsDefaultStepsSpeedButton = new TSpeedButton(this) { Caption = "<<", Left = 4, Width = 28, Height = 28 };
			AddAllQueriesToItsDefaultStepsSpeedButton.OnClick = AddAllQueriesToItsDefaultStepsSpeedButtonClick;
			Panel3.Controls.AddRange(new Control[] { AddToTreeSpeedButton, AddAllQueriesToItsDefaultStepsSpeedButton });

			Panel4 = new TPanel(this) { Dock = DockStyle.Fill };
			AllSelectionQueriesLabel = new TLabel(this) { Caption = "Alle udvælgelser", Dock = DockStyle.Top, AutoSize = false, Height = 20 };
			TPanel ButtonPanel = new TPanel(this) { Dock = DockStyle.Bottom, Height = 34 };
			NewUserQuerySpeedButton = new TSpeedButton(this) { Caption = "Ny", Left = 4, Top = 3, Width = 70, Height = 28 };
			NewUserQuerySpeedButton.OnClick = NewUserQuerySpeedButtonClick;
			NewTemplateQuerySpeedButton = new TSpeedButton(this) { Caption = "Ny", Left = 4, Top = 3, Width = 70, Height = 28 };
			NewTemplateQuerySpeedButton.OnClick = NewTemplateQuerySpeedButtonClick;
			DeleteUserQuerySpeedButton = new TSpeedButton(this) { Caption = "Slet", Left = 78, Top = 3, Width = 70, Height = 28 };
			DeleteUserQuerySpeedButton.OnClick = DeleteUserQuerySpeedButtonClick;
			DeleteTemplateQuerySpeedButton = new TSpeedButton(this) { Caption = "Slet", Left = 152, Top = 3, Width = 70, Height = 28 };
			DeleteTemplateQuerySpeedButton.OnClick = DeleteTemplateQuerySpeedButtonClick;
			EditQueryButton = new TButton(this) { Caption = "Rediger...", Left = 226, Top = 3, Width = 90, Height = 28 };
			EditQueryButton.OnClick = EditQueryButtonClick;
			ButtonPanel.Controls.AddRange(new Control[] { NewUserQuerySpeedButton, NewTemplateQuerySpeedButton, DeleteUserQuerySpeedButton, DeleteTemplateQuerySpeedButton, EditQueryButton });
			AllSelectionQueriesDrawGrid = new TDrawGrid(this) { Dock = DockStyle.Fill, FixedRows = 0, FixedCols = 0 };
			AllSelectionQueriesDrawGrid.OnDrawCell = AllSelectionQueriesDrawGridDrawCell;
			AllSelectionQueriesDrawGrid.OnClick = AllSelectionQueriesDrawGridClick;
			Panel4.Controls.AddRange(new Control[] { AllSelectionQueriesDrawGrid, ButtonPanel, AllSelectionQueriesLabel });

			TopPanel.Controls.AddRange(new Control[] { Panel4, Panel3, Panel1 });
			Controls.AddRange(new Control[] { TopPanel, Splitter1, BottomPanel });
		}
	}
}
