// The controls of TEvaluationOfMaterialityAndRiskFrame (its form file is not in the tree): created, placed and wired in
// code. Top: the top panel's host; below, in the scrolling box, the filters (the page's "hide-posts-without-balance",
// "show-only-essential-posts", "risks-on-post-with-high-materiality", the limit InitVisual binds), the posts' grid of
// the frame's temporary models ("/posts": name, balances, materiality, special risk, inherent, control and combined
// risk, substantive testing; CreateTemporaryPostModels connects it) and the chosen post's pane (PostInfoPanel): its note,
// its account claims ("/account-claims"), inherent risks ("/inherentrisk-grid"), what can go wrong ("/wcgw-grid") and
// the routine descriptions' internal control. A grid's cell editors are made hidden; the risk popup menus are wired.
using System.Windows.Forms;
using static ControlUtilsUnit.TControlPlacing;
using Elrevia.Vcl;
using MvEndlessControlUnit;
using MvModelViewControlsUnit;
using MvViewUnit;

namespace MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit
{
    public partial class TEvaluationOfMaterialityAndRiskFrame
    {
        private TLabel Lbl(Control Parent, string Caption, int Left, int Top)
        {
            return At(new TLabel(this) { Caption = Caption, AutoSize = true }, Parent, Left, Top, 300, 15);
        }

        private TMvCheckBox Filter(string Caption, string Address, int Left, int Top, int Width)
        {
            TMvCheckBox Result = At(new TMvCheckBox(this) { Caption = Caption, Address = Address }, ScrollBox1, Left, Top, Width, 17);
            Result.ReconnectToView(PlanningModelView);
            return Result;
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

        private TMenuItem Item(TMenuItem Parent, string Caption, TNotifyEvent Click)
        {
            TMenuItem Result = new TMenuItem(this) { Caption = Caption, OnClick = Click };
            Parent.Add(Result);
            return Result;
        }

        /// <summary>Makes the frame's controls (called in the constructor).</summary>
        private void CreateControls()
        {
            PlanningModelView = new TView(this);
            MainTopPanel = new TPanel(this) { Dock = DockStyle.Top, Height = 80 };
            BottomScrollBox = new TScrollBox(this) { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(BottomScrollBox);
            Controls.Add(MainTopPanel);
            BottomPanel = At(new TPanel(this), BottomScrollBox, 0, 0, 880, 1000);
            ScrollBox1 = new TScrollBox(this) { Dock = DockStyle.Fill };
            BottomPanel.Controls.Add(ScrollBox1);

            RiskPopupMenu = new TPopupMenu(this);
            RestoreCalculation = Item(RiskPopupMenu.Items, "Gendan beregning", RestoreCalculationClick);
            AccountClaimPopupMenu = new TPopupMenu(this) { OnPopup = AccountClaimPopupMenuPopup };
            Allinherentrisk1 = Item(AccountClaimPopupMenu.Items, "Iboende risiko på alle revisionsmål", null);
            IrBlankMenuItem = Item(Allinherentrisk1, "Blank", IrBlankMenuItemClick);
            IrLowMenuItem = Item(Allinherentrisk1, "Lav", IrLowMenuItemClick);
            IrMediumMenuItem = Item(Allinherentrisk1, "Middel", IrMediumMenuItemClick);
            IrHighMenuItem = Item(Allinherentrisk1, "Høj", IrHighMenuItemClick);
            Allcontrolriskto1 = Item(AccountClaimPopupMenu.Items, "Kontrolrisiko på alle revisionsmål", null);
            CrBlankMenuItem = Item(Allcontrolriskto1, "Blank", CrBlankMenuItemClick);
            CrLowMenuItem = Item(Allcontrolriskto1, "Lav", CrLowMenuItemClick);
            CrMediumMenuItem = Item(Allcontrolriskto1, "Middel", CrMediumMenuItemClick);
            CrHighMenuItem = Item(Allcontrolriskto1, "Høj", CrHighMenuItemClick);

            Control P = ScrollBox1;
            Shape1 = At(new TShape(this), P, 8, 0, 850, 1);
            Label2 = Lbl(P, "Regnskabsposter", 8, 4);
            CnvMsgMvLinkLabel = At(new TMvLinkLabel(this) { Text = "Om konverteringen", AutoSize = true }, P, 600, 4, 120, 15);
            CnvMsgMvLinkLabel.Click += (S, E) => CnvMsgMvLinkLabelClick(CnvMsgMvLinkLabel);
            MvLinkLabel2 = At(new TMvLinkLabel(this) { Text = "Hjælp", AutoSize = true }, P, 780, 4, 60, 15);
            HideRowsWithoutBalanceMvCheckBox = Filter("Skjul poster uden saldo", "hide-posts-without-balance", 8, 24, 200);
            ShowOnlyEssentialPostsMvCheckBox = Filter("Vis kun væsentlige poster over", "show-only-essential-posts", 212, 24, 200);
            LimitForEssentialPostFloatMvEdit = At(new TFloatMvEdit(this) { ReadOnly = true }, P, 416, 22, 100, 21);
            LimitForEssentialPostFloatMvEdit.ReconnectToView(PlanningModelView);
            SetOnlyRisksOnPostWithHighMaterialityMvCheckBox = Filter("Risici kun på poster med høj væsentlighed", "risks-on-post-with-high-materiality", 8, 46, 300);
            SetOnlyRisksOnPostWithHighMaterialityMvCheckBox.Click += (S, E) => SetOnlyRisksOnPostWithHighMaterialityMvCheckBoxClick(SetOnlyRisksOnPostWithHighMaterialityMvCheckBox);
            Button1 = At(new TButton(this) { Caption = "Beregn risici" }, P, 716, 44, 140, 23);
            Button1.Click += (S, E) => Button1Click(Button1);
            HideRowsWithoutBalanceCheckBox = At(new TCheckBox(this) { Visible = false }, P, 8, 24, 200, 17);
            ShowOnlyEssentialPostsCheckBox = At(new TCheckBox(this) { Visible = false }, P, 212, 24, 200, 17);

            PostMvEndless = Grid(P, "/posts", 72, 300,
                new[] { "post-name", "closing-balance", "opening-balance", "materiality", "special-risk", "inherent-risk", "control-risk", "combined-risk", "substantive-testing" },
                new[] { "Regnskabspost", "Saldo", "Primo", "Væsentlighed", "Betydelig risiko", "Iboende risiko", "Kontrolrisiko", "Samlet risiko", "Substanshandlinger" },
                new[] { 200, 90, 90, 80, 35, 80, 80, 80, 100 });
            PostMvEndless.ContextMenuStrip = RiskPopupMenu;
            PostMvEndless.OnSelectCell = PostMvEndlessSelectCell;
            PostMvEndless.OnSpecialDrawCellEvent = PostMvEndlessSpecialDrawCellEvent;
            PostStrMvEdit = Editor(new TStrMvEdit(this), P, "post-name");
            ClosingBalanceFloatMvEdit = Editor(new TFloatMvEdit(this), P, "closing-balance");
            OpeningBalanceFloatMvEdit = Editor(new TFloatMvEdit(this), P, "opening-balance");
            MaterialityStrMvComboBox = Editor(new TStrMvComboBox(this), P, "materiality");
            SpecialRiskMvCheckBox = Editor(new TMvCheckBox(this), P, "special-risk");
            InherentRiskStrMvComboBox = Editor(new TStrMvComboBox(this), P, "inherent-risk");
            ControlRiskStrMvComboBox = Editor(new TStrMvComboBox(this), P, "control-risk");
            CombinedRiskStrMvEdit = Editor(new TStrMvEdit(this), P, "combined-risk");
            SubstantiveTestingStrMvComboBox = Editor(new TStrMvComboBox(this), P, "substantive-testing");

            PostInfoPanel = At(new TPanel(this), P, 0, 378, 880, 610);
            P = PostInfoPanel;
            Shape2 = At(new TShape(this), P, 8, 0, 850, 1);
            Label1 = Lbl(P, "Bemærkning til posten", 8, 4);
            WorkpaperLabel = Lbl(P, "", 400, 4);
            PostMvMemo = At(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, P, 8, 22, 850, 60);
            AccountClaimLabel = Lbl(P, "Revisionsmål", 8, 88);
            MvLinkLabel1 = At(new TMvLinkLabel(this) { Text = "Om revisionsmål", AutoSize = true }, P, 740, 88, 120, 15);
            MvLinkLabel1.Click += (S, E) => MvLinkLabel1Click(MvLinkLabel1);
            AccountClaimMvEndless = Grid(P, "/account-claims", 106, 110, new[] { "text", "inherent-risk", "control-risk" }, new[] { "Revisionsmål", "Iboende risiko", "Kontrolrisiko" }, new[] { 500, 150, 150 });
            AccountClaimMvEndless.ContextMenuStrip = AccountClaimPopupMenu;
            AccountClaimMvEndless.OnSelectCell = AccountClaimMvEndlessSelectCell;
            AccountClaimMvEndless.OnSpecialDrawCellEvent = AccountClaimMvEndlessSpecialDrawCellEvent;
            AccountClaimTextStrMvEdit = Editor(new TStrMvEdit(this), P, "text");
            InherentRiskOnAccountingClaimStrMvComboBox = Editor(new TStrMvComboBox(this), P, "inherent-risk");
            InherentRiskOnAccountingClaimStrMvComboBox.SelectedIndexChanged += (S, E) => InherentRiskOnAccountingClaimStrMvComboBoxChange(InherentRiskOnAccountingClaimStrMvComboBox);
            ControlRiskOnAccountingClaimStrMvComboBox = Editor(new TStrMvComboBox(this), P, "control-risk");
            ControlRiskOnAccountingClaimStrMvComboBox.SelectedIndexChanged += (S, E) => ControlRiskOnAccountingClaimStrMvComboBoxChange(ControlRiskOnAccountingClaimStrMvComboBox);
            AccountClaimMvMemo = At(new TMvMemo(this) { ScrollBars = ScrollBars.Vertical }, P, 8, 222, 850, 50);
            Label4 = Lbl(P, "Iboende risici", 8, 278);
            InherentRiskMvEndless = Grid(P, "/inherentrisk-grid", 296, 80, new[] { "ir-note", "ir-specialrisk" }, new[] { "Iboende risiko", "Betydelig" }, new[] { 700, 45 });
            InherentRiskMvLabel = Editor(new TMvLabel(this), P, "ir-note");
            InherentRiskSRMvCheckBox = Editor(new TMvCheckBox(this), P, "ir-specialrisk");
            WhatCanGoWrong_Label = Lbl(P, "Hvad kan gå galt", 8, 382);
            WhatCanGoWrongRichEdit = At(new TRichEdit(this) { ReadOnly = true }, P, 8, 400, 850, 50);
            WhatCanGoWrongRichEdit.DoubleClick += (S, E) => WhatCanGoWrongRichEditDblClick(WhatCanGoWrongRichEdit);
            WCGWMvEndless = Grid(P, "/wcgw-grid", 456, 70, new[] { "wcgw", "claim", "control" }, new[] { "Hvad kan gå galt", "Revisionsmål", "Kontrol" }, new[] { 500, 250, 80 });
            WCGWMvLabel = Editor(new TMvLabel(this), P, "wcgw");
            ClaimsMvLabel = Editor(new TMvLabel(this), P, "claim");
            HasControlMvCheckBox = Editor(new TMvCheckBox(this), P, "control");
            RoutineDescriptionLabel = Lbl(P, "Intern kontrol (procesbeskrivelser)", 8, 532);
            InternalControlRichEdit = At(new TRichEdit(this) { ReadOnly = true }, P, 8, 550, 850, 50);
            InternalControlRichEdit.DoubleClick += (S, E) => InternalControlRichEditDblClick(InternalControlRichEdit);
            ALittleExtraScrollLabel = Lbl(P, "", 8, 604);
        }
    }
}
