// The controls of TMvRoutineDescriptionFrame (its form file is not in the tree): created, placed and wired in code. Top:
// the top panel's host and the tab set choosing the page (TabSetChange). The process page: the rows of BottomGridPanel
// (0 to 14, as UpdateVisibleParts shows and hides them): description, applications (the application manager's grid,
// bound by Init), the posts' sums, the special risks, the "what can go wrong" switch and list, the controls for the
// special risks, the details switch, the other controls, walk-through, test plan, conclusion of the tests,
// observations and the add-to flags. The process's own texts take the addresses TMvRoutineDescription_Model.PageFactory
// makes; the three lists of the virtual models ("sald-grid", "wcgw-grid", "no-special-risk-control-grid", UpdateLists)
// are connected by ReconnectControls; a grid's cell editors are made hidden. The action database page: the process's
// "what can go wrong" and controls (WCGWTreeView, with its buttons) and the company's chosen ones.
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace MvRoutineDescriptionViewUnit
{
    public partial class TMvRoutineDescriptionFrame
    {
        private static readonly int[] FRowHeights = { 140, 150, 150, 137, 24, 160, 24, 190, 24, 150, 130, 130, 130, 130, 24 };

        private T Bind<T>(T C, Control Parent, string Address, int Left, int Top, int Width, int Height) where T : Control, IMvControl
        {
            C.Address = Address;
            C.ReconnectToView(DescriptionModelView);
            return At(C, Parent, Left, Top, Width, Height);
        }

        private TPanel Row(int Index)
        {
            TPanel Result = new TPanel(this) { Dock = DockStyle.Fill };
            BottomGridPanel.Controls.Add(Result, 0, Index);
            return Result;
        }

        private TLabel Lbl(Control Parent, string Caption, int Top)
        {
            return At(new TLabel(this) { Caption = Caption, AutoSize = true }, Parent, 8, Top, 400, 15);
        }

        private TShape Line(Control Parent) { return At(new TShape(this), Parent, 8, 0, 850, 1); }

        private TMvMemo Memo(Control Parent, string Address, int Top, int Height)
        {
            return Bind(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, Parent, Address, 8, Top, 850, Height);
        }

        private TMvEndless Grid(Control Parent, string Address, int Top, int Height, string[] Columns, string[] Titles, int[] Widths)
        {
            TMvEndless Result = At(new TMvEndless(this) { Address = Address }, Parent, 8, Top, 850, Height);
            for (int I = 0; I < Columns.Length; I++)
            {
                TEndlessColumn Column = Result.Columns.Add();
                Column.Address = Columns[I];
                Column.Caption = Titles[I];
                Column.Width = Widths[I];
            }
            return Result;
        }

        private TButton Button(Control Parent, string Caption, int Left, int Top, TNotifyEvent Click)
        {
            TButton Result = At(new TButton(this) { Caption = Caption }, Parent, Left, Top, 150, 23);
            Result.Click += (S, E) => Click(Result);
            return Result;
        }

        /// <summary>Makes the frame's controls (called in the constructor).</summary>
        private void CreateControls()
        {
            DescriptionModelView = new TView(this);
            ImageList = new TImageList(this);
            // the tab set chooses the page: the page control shows no tabs
            PageControl = new TPageControl(this) { Dock = DockStyle.Fill, Appearance = TabAppearance.FlatButtons, ItemSize = new System.Drawing.Size(0, 1), SizeMode = TabSizeMode.Fixed };
            TabSet = new TTabSet(this) { Dock = DockStyle.Top };
            TabSet.TabPages.Add("Procesbeskrivelse");
            TabSet.TabPages.Add("Handlingsdatabase");
            TabSet.Selecting += (S, E) => { bool Allow = true; TabSetChange(TabSet, E.TabPageIndex, ref Allow); E.Cancel = !Allow; };
            MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 80 };
            Controls.Add(PageControl);
            Controls.Add(TabSet);
            Controls.Add(MainTopPanel);

            ProcessPageTabSheet = new TTabSheet(this) { Caption = "Procesbeskrivelse", PageControl = PageControl };
            BottomScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill, AutoScroll = true };
            ProcessPageTabSheet.Controls.Add(BottomScrollBox);
            BottomGridPanel = At(new TGridPanel(this) { ColumnCount = 1, RowCount = FRowHeights.Length }, BottomScrollBox, 0, 0, 880, 0);
            BottomGridPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            int Total = 0;
            foreach (int H in FRowHeights)
            {
                BottomGridPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, H));
                Total += H;
            }
            BottomGridPanel.Height = Total;
            CreateProcessRows();
            CreateActionDatabasePage();
        }

        private void CreateProcessRows()
        {
            TPanel P = DescriptionPanel = Row(0);
            Shape1 = Line(P);
            Label1 = Lbl(P, "Beskrivelse af processen", 4);
            DescriptionTextMvMemo = Memo(P, "descriptiontext-memo", 22, 110);

            P = ApplicationPanel = Row(1);
            ApplicationMvLabel = Editor(new TMvLabel(this), P, "");
            ApplicationMvEndless = Grid(P, "", 4, 110, new[] { "application", "effective" }, new[] { "Applikationer", "Effektiv" }, new[] { 600, 80 });
            ApplicationMvEndless.OnSpecialDrawCellEvent = ApplicationMvEndlessSpecialDrawCellEvent;
            EffectiveMvCheckBox = Editor(new TMvCheckBox(this), P, "");
            FillInApplicationMvEndless = Grid(P, "applications", 4, 110, new[] { "application", "effective" }, new[] { "Applikationer", "Effektiv" }, new[] { 600, 80 });
            FillInApplicationMvEndless.ReconnectToView(DescriptionModelView);
            ApplicationStrMvEdit = Editor(new TStrMvEdit(this), P, "application");
            MvCheckBox2 = Editor(new TMvCheckBox(this), P, "effective");
            GetApplicationConnectedToProcessButton = Button(P, "Hent applikationer", 8, 120, GetApplicationConnectedToProcessButtonClick);

            P = PostConnectionsPanel = Row(2);
            Shape3 = Line(P);
            PostConnectionsLabel = Lbl(P, "Regnskabsposter", 4);
            string[] Sums = { "post-text", "value", "valueib" };
            string[] SumTitles = { "Regnskabspost", "Saldo", "Primo" };
            int[] SumWidths = { 500, 150, 150 };
            PostSumMvEndless = Grid(P, "sald-grid", 22, 120, Sums, SumTitles, SumWidths);
            PostSumMvEndlessGML = Grid(P, "sald-grid", 22, 120, Sums, SumTitles, SumWidths);
            PostSumMvEndlessGML.Visible = false;
            PostTextStrMvEdit = Editor(new TStrMvEdit(this), P, "post-text");
            ProcessValueFloatMvEdit = Editor(new TFloatMvEdit(this), P, "value");
            ProcessValueIBFloatMvEdit = Editor(new TFloatMvEdit(this), P, "valueib");

            P = PrevSpecialRiskPanel = Row(3);
            Shape14 = Line(P);
            SpecialRiskLabel = Lbl(P, "Betydelige risici", 4);
            SpecialRiskRichEdit = At(new TRichEdit(this) { ReadOnly = true }, P, 8, 22, 850, 95);
            SpecialRiskRichEdit.DoubleClick += (S, E) => SpecialRiskRichEditDblClick(SpecialRiskRichEdit);

            P = WcgwFromActionListPanel = Row(4);
            HoldWcgwFromActionlistMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Hent \"hvad kan gå galt\" fra handlingsdatabasen" }, P, "wcgw-use-action-list", 8, 3, 400, 17);
            HoldWcgwFromActionlistMvCheckBox.Click += (S, E) => HoldWcgwFromActionlistMvCheckBoxClick(HoldWcgwFromActionlistMvCheckBox);

            P = WcgwPanel = Row(5);
            WcgwShape = Line(P);
            WcgwLabel = Lbl(P, "Hvad kan gå galt", 4);
            WCGWMvEndless = Grid(P, "wcgw-grid", 4, 150, new[] { "wcgw", "claim", "control" }, new[] { "Hvad kan gå galt", "Revisionsmål", "Kontrol" }, new[] { 500, 250, 80 });
            WCGWMvLabel = Editor(new TMvLabel(this), P, "wcgw");
            ClaimsMvLabel = Editor(new TMvLabel(this), P, "claim");
            HasControlMvCheckBox = Editor(new TMvCheckBox(this), P, "control");
            WcgwMvMemo = Memo(P, "wcgw-text", 22, 130);

            P = InternalControlWithSrFromActionListPanel = Row(6);
            HoldControlsWithSpecialRiskFromActionlistMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Hent kontroller for betydelige risici fra handlingsdatabasen" }, P, "controls-use-action-list", 8, 3, 400, 17);
            HoldControlsWithSpecialRiskFromActionlistMvCheckBox.Click += (S, E) => HoldControlsWithSpecialRiskFromActionlistMvCheckBoxClick(HoldControlsWithSpecialRiskFromActionlistMvCheckBox);

            P = InternalControlForSrPanel = Row(7);
            InternalControlShape = Line(P);
            InternalControlsWithSpecialRiskLabel = Lbl(P, "Kontroller for betydelige risici", 4);
            InternalControlsWithSpecialRiskMvMemo = Memo(P, "ctrls-with-special-risk-text", 22, 130);
            CtrlsWithSpecialRiskMvMemo = Memo(P, "ctrls-with-special-risk-memo", 22, 130);
            UpdateButton = Button(P, "Opdater", 8, 158, UpdateButtonClick);

            P = ShowDetailsPanel = Row(8);
            ShowDetailsMvCheckBox = Bind(new TMvCheckBox(this) { Caption = "Test af kontroller skal udføres" }, P, "show-details", 8, 3, 400, 17);
            ShowDetailsMvCheckBox.Click += (S, E) => ShowDetailsMvCheckBoxClick(ShowDetailsMvCheckBox);

            P = InternalControlForNormalRiskPanel = Row(9);
            InternalControlNoSpecialRiskMvEndless = Grid(P, "no-special-risk-control-grid", 4, 140, new[] { "control", "type-of-control" }, new[] { "Kontroller", "Type af kontrol" }, new[] { 600, 200 });
            InternalControlNoSpecialRiskColMvLabel = Editor(new TMvLabel(this), P, "control");
            TypeOfControlNoSpecialRiskMvLabel = Editor(new TMvLabel(this), P, "type-of-control");

            P = WalkThroughPanel = Row(10);
            Shape15 = Line(P);
            Label29 = Lbl(P, "Gennemgang (walk-through)", 4);
            WalkThroughMvMemo = Memo(P, "walk-through-text", 22, 100);

            P = TestOfControlsPanel = Row(11);
            Shape6 = Line(P);
            TestplanICLabel = Lbl(P, "Test af interne kontroller", 4);
            GetTestplanICButton = Button(P, "Hent kontroller...", 708, 0, GetTestplanICButtonClick);
            TestplanICMvMemo = Memo(P, "test-plan-ic", 24, 100);

            P = ConclusionOfMadeTestsPanel = Row(12);
            Shape4 = Line(P);
            ConclusionOfTestsLabel = Lbl(P, "Konklusion på test af kontroller", 4);
            GetPrevYears_Conclusion_MvLinkLabel = At(new TMvLinkLabel(this) { Text = "Sidste år", AutoSize = true }, P, 780, 4, 80, 15);
            GetPrevYears_Conclusion_MvLinkLabel.Click += (S, E) => GetPrevYears_Conclusion_MvLinkLabelClick(GetPrevYears_Conclusion_MvLinkLabel);
            ConclusionOfMadeTestsMvMemo = Memo(P, "conclusion-of-tests", 22, 100);

            P = ConnectObservationPanel = Row(13);
            Shape2 = Line(P);
            Label3 = Lbl(P, "Konklusion", 4);
            GetPrevYears_Observ_MvLinkLabel = At(new TMvLinkLabel(this) { Text = "Sidste år", AutoSize = true }, P, 780, 4, 80, 15);
            GetPrevYears_Observ_MvLinkLabel.Click += (S, E) => GetPrevYears_Observ_MvLinkLabelClick(GetPrevYears_Observ_MvLinkLabel);
            ObservationsTextMvMemo = Memo(P, "observations", 22, 100);

            P = AddToPanel = Row(14);
            Print_to_PM_Conclusion_MvCheckBox = Bind(new TMvCheckBox(this), P, "add-to-pm-conclusion", 8, 3, 190, 17);
            AddToLetterMvCheckBox = Bind(new TMvCheckBox(this), P, "add-to-letter-conclusion", 204, 3, 190, 17);
            AddToModifiedMvCheckBox = Bind(new TMvCheckBox(this), P, "add-to-modified-conclusion", 400, 3, 190, 17);
        }

        private void CreateActionDatabasePage()
        {
            ActionDatabaseTabSheet = new TTabSheet(this) { Caption = "Handlingsdatabase", PageControl = PageControl };
            ActionDatabaseScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill, AutoScroll = true };
            ActionDatabaseTabSheet.Controls.Add(ActionDatabaseScrollBox);
            TPanel P = ActionDatabasePanel = At(new TPanel(this), ActionDatabaseScrollBox, 0, 0, 880, 640);
            Label16 = Lbl(P, "Handlingsdatabase", 4);
            Label7 = Lbl(P, "Hvad kan gå galt og kontroller", 24);
            WCGWTreeView = At(new TTreeView(this) { ReadOnly = true }, P, 8, 42, 700, 300);
            WCGWTreeView.OnChange = WCGWTreeViewChange;
            WCGWTreeView.MouseDown += (S, E) => WCGWTreeViewMouseDown(WCGWTreeView, E.Button == MouseButtons.Right ? TMouseButton.mbRight : TMouseButton.mbLeft, default(TShiftState), E.X, E.Y);
            WCGWTreeView.BeforeLabelEdit += (S, E) => { bool Allow = true; WCGWTreeViewEditing(WCGWTreeView, (TTreeNode)E.Node, ref Allow); E.CancelEdit = !Allow; };
            NewWCGWButton = Button(P, "Ny \"hvad kan gå galt\"...", 716, 42, NewWCGWButtonClick);
            NewControlButton = Button(P, "Ny kontrol...", 716, 70, NewControlButtonClick);
            ChangeButton = Button(P, "Ret...", 716, 98, ChangeButtonClick);
            DeleteWcgwButton = Button(P, "Slet", 716, 126, DeleteWcgwButtonClick);
            ShowCtrlListButton = Button(P, "Kontrolliste...", 716, 154, ShowCtrlListButtonClick);
            Label2 = Lbl(P, "Virksomhedens \"hvad kan gå galt\" og kontroller", 350);
            CompanysWcgwTreeView = At(new TTreeView(this) { ReadOnly = true }, P, 8, 368, 700, 260);
        }
    }
}
