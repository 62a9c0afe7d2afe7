/*
 * Shows a grid of test queries with their criteria and results, and turns them into reports.
 * InitGui stores the storage unit and form model, then init builds the header and column widths
 * and fills the rows. FAptaTestQueries is the shared list behind the grid, and grid row N always
 * shows list item N-1 because row 0 is the header. Button handlers change the list and then rerun
 * InitRows, UpdateRowHeights and Invalidate in that order so the text, the heights and the
 * painting all match the list. Reports are exported to RTF, stored as word-processor models tagged
 * with a fixed GUID, and that tag is used later to find them for the show and delete submenus.
 */
using System;
using System.Collections.Generic;

using Elrevia.Vcl;
using Elrevia.Delphi;
using AmountExpressionUnit;
using AptaTestTypesUnit;
using AuditBasicUnit;
using AuditFormMdUnit;
using AuditMvViewUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using BaseAppStorageUnit;
using ColorStyleUnit;
using CompDataUnit;
using ControlUtilsUnit;
using LogNetUnit;
using CyveviaSystemTypes;
using CyveviaSystemUtils;
using MvAptaTestUnit;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvViewUnit;
using ReportGeneratorManagerUnit;
using ReportTypesUnit;
using ScaleUtilsUnit;
using TaExpressionUnit;
using TaStatementUnit;
using TopPanelFrameUnit;
using WordProcessorModelUnit;

namespace MvAptaTestFrameUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("MvAptaTestFrameUnit")]
    public partial class TMvAptaTestFrame : TFrame, IAuditViewGui
    {
        public Elrevia.Vcl.TPanel MainTopPanel;
        public Elrevia.Vcl.TScrollBox BottomScrollBox;
        public TView AptaTestModelView;
        public Elrevia.Vcl.TPanel BottomPanel;
        public Elrevia.Vcl.TPanel SummaryPanel;
        public Elrevia.Vcl.TShape Shape4;
        public Elrevia.Vcl.TLabel SummaryText_Label;
        public TMvLinkLabel GetPrevYears_Summary_MvLinkLabel;
        public TMvMemo SummaryText_MvMemo;
        public TMvCheckBox Print_to_PM_Summary_MvCheckBox;
        public TMvCheckBox AddToLetterSummaryMvCheckBox;
        public Elrevia.Vcl.TPanel ConclusionPanel;
        public Elrevia.Vcl.TShape Shape2;
        public Elrevia.Vcl.TLabel ConclusionLabel;
        public TMvLinkLabel GetPrevYears_Conclusion_MvLinkLabel;
        public TMvMemo ConclusionTextMvMemo;
        public TMvCheckBox Print_Description_to_PM_MvCheckBox;
        public TMvCheckBox AddToLetterMvCheckBox;
        public Elrevia.Vcl.TPanel TestPanel;
        public Elrevia.Vcl.TStringGrid TestQuestionsStringGrid;
        public Elrevia.Vcl.TPanel ButtonsPanel;
        public Elrevia.Vcl.TButton GenerateTestReportButton;
        public Elrevia.Vcl.TBitBtn GenerateTestReportOptionsBitBtn;
        public Elrevia.Vcl.TButton EditTestButton;
        public Elrevia.Vcl.TButton NewTestButton;
        public Elrevia.Vcl.TButton DeleteTestButton;
        public Elrevia.Vcl.TBitBtn MoveTestUpBitBtn;
        public Elrevia.Vcl.TBitBtn MoveTestDownBitBtn;
        public Elrevia.Vcl.TBitBtn TemplateBitBtn;
        public Elrevia.Vcl.TPopupMenu TemplatePopupMenu;
        public Elrevia.Vcl.TMenuItem GenerateTemplateFromCode;
        public Elrevia.Vcl.TMenuItem GenerateTemplateFromGrid;
        public Elrevia.Vcl.TPopupMenu GenerateTestReportOptionPopupMenu;
        public Elrevia.Vcl.TMenuItem GenerateHitListMenuItem;
        public Elrevia.Vcl.TMenuItem GetDefaultQueriesMenuItem;
        public Elrevia.Vcl.TSaveDialog SaveDialog;
        public Elrevia.Vcl.TMenuItem GetDefaultForActiveQuery;
        public Elrevia.Vcl.TMenuItem MenuSeparatorOne;
        public Elrevia.Vcl.TMenuItem DeleteReportMenuItem;
        public Elrevia.Vcl.TMenuItem ShowReportMenuItem;
        public Elrevia.Vcl.TMenuItem UndeleteSystemQueries;
        public Elrevia.Vcl.TMenuItem MenuSeparatorTwo;
        public Elrevia.Vcl.TMenuItem PreviewReportMenuItem;
        public TMvCheckBox AddToModifiedMvCheckBox;
        public TMvCheckBox AddToModifiedSummaryMvCheckBox;
        /// <summary>
        /// Ratio from the last ChangeScale call; init sets it to 1 before any scaling happens.
        /// </summary>
        internal double FScaleRatio;
        /// <summary>
        /// Every use casts this to TAuditStorageUnit to reach the query managers, the data provider
        /// and the word-processor models.
        /// </summary>
        internal TBaseAppStorageUnit FAppStorageUnit;
        internal TMvAptaTestModel FFormData;
        internal TTopPanel_Frame TopPanel_Frame;
        /// <summary>
        /// The list behind the grid rows, taken from the storage unit's AptaQueryManager in
        /// UpdateAllRowsFromTestQueries; list index i is grid row i+1.
        /// </summary>
        internal TAptaTestQueries FAptaTestQueries;

        /// <summary>
        /// Holds references to the tagged test-report models found when the report options menu
        /// opens; InitGui sets OwnsObjects to false, so clearing the list does not free models that
        /// WpModelManager owns.
        /// </summary>
        internal Elrevia.Vcl.TObjectList FTestWpDocs;

        public void TestQuestionsStringGridColumnMoved(object Sender, int FromIndex, int ToIndex)
        {
            TLog.Msg(TLog.LogFactory.Audit, "{5444B5D5-B3B1-444A-9EF4-FCB7E90C6A7B}", TLogLevel.llNormal, TLogType.ltNone, "TestQuestionsStringGridColumnMoved START");
            // Moving a column changes which width each column's text is measured against, so every
            // row height is worked out again.
            UpdateRowHeights();
            TLog.Msg(TLog.LogFactory.Audit, "{C1C47765-053D-4830-8742-0A8B31789C88}", TLogLevel.llNormal, TLogType.ltNone, "TestQuestionsStringGridColumnMoved END");
        }

        public void TestQuestionsStringGridDrawCell(object Sender, int ACol, int ARow, 
        Elrevia.Vcl.TRect Rect, Elrevia.Vcl.TGridDrawState State)
        {
            // The context record carries the cell position and a temporary canvas into the static
            // draw helpers.
            GridDrawContext a = default;
            a.ARow = ARow;
            a.ACol = ACol;
            TLog.Msg(TLog.LogFactory.Audit, "{3CD8FE64-137B-49A0-9AD1-F947449A9D25}", TLogLevel.llNormal, TLogType.ltNone, "TMvAptaTestFrame START");
            // A TControlCanvas bound to the grid is created for each painted cell and freed at the
            // end of the method.
            a.Canvas = new TControlCanvas();
            a.Canvas.Control = TestQuestionsStringGrid;
            // Row 0 is the header; after that the selected row gets the active colour. Other rows
            // alternate: (ARow-1)%2 is 0 for row 1 (even colour) and 1 for row 2 (odd colour).
            if (a.ARow == 0)
            {
                a.Canvas.Font.Style = Elrevia.Vcl.TFontStyles.fsBold;
                a.Canvas.Brush.Color = TColorStyle.GetEndlessFixedColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            }
            else if (TestQuestionsStringGrid.Row == a.ARow)
                a.Canvas.Brush.Color = TColorStyle.GetEndlessActiveRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            else if (((a.ARow - 1) % 2) == 1)
                a.Canvas.Brush.Color = TColorStyle.GetEndlessOddRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            else
                a.Canvas.Brush.Color = TColorStyle.GetEndlessEvenRowColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            a.Canvas.FillRect(Rect);
            // Moves the text 2 pixels in from the left edge of the filled cell.
            Rect.Left = Rect.Left + 2;
            // Data cells in column 0 stack two blocks: the query Caption in bold, then the
            // Description kept in the cell in normal style, moved down by the caption's measured
            // height.
            if ((a.ACol == 0) && (a.ARow > 0))
            {
                a.Canvas.Font.Style = Elrevia.Vcl.TFontStyles.fsBold;
                string sCaption = FAptaTestQueries.get_Items(a.ARow - 1).Caption;
                // Only measures; the returned height is used to shift Rect.Top below the caption.
                int iDescriptionHeight = DrawDescriptionTextCellHelper(ref a, this, sCaption);
                DrawDefaultTextCellHelper(ref a, Rect, sCaption);
                Rect.Top = Rect.Top + iDescriptionHeight;
                // An empty style set turns bold off for the description text.
                a.Canvas.Font.Style = new Elrevia.Vcl.TFontStyles();
                DrawDefaultTextCellHelper(ref a, Rect, TestQuestionsStringGrid.get_Cells(a.ACol, a.ARow));
            }
            else
                DrawDefaultTextCellHelper(ref a, Rect, TestQuestionsStringGrid.get_Cells(a.ACol, a.ARow));
            a.Canvas.Free();
            TLog.Msg(TLog.LogFactory.Audit, "{6E713FF3-71EC-40B3-9D77-EB2A6F24A458}", TLogLevel.llNormal, TLogType.ltNone, "TMvAptaTestFrame END");
        }

        public void TestQuestionsStringGridTopLeftChanged(object Sender)
        {
            TLog.Msg(TLog.LogFactory.Audit, "{0ABE2C79-DE3E-44B2-8C11-81CFE65F0FA1}", TLogLevel.llNormal, TLogType.ltNone, "TestQuestionsStringGridTopLeftChanged START");
            // Scrolling changes which rows are visible, so the heights are measured again.
            UpdateRowHeights();
            TLog.Msg(TLog.LogFactory.Audit, "{E12CB4B5-342F-49E9-96D7-8EAE696018F9}", TLogLevel.llNormal, TLogType.ltNone, "TestQuestionsStringGridTopLeftChanged END");
        }

        public void GenerateTestDocumentButtonClick(object Sender)
        {
            GenerateAptaTestQuestions();
        }

        public void GenerateTestReportButtonClick(object Sender)
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)FAppStorageUnit;
            TWordProcessorModel WordProcessorModel;
            IRendableReportData RendableReportData;
            string TempFileName = default;

            // With no journal entries in the financial-year range from TCompData (argument 1), an
            // information message is shown and no report is made.
            if (!AMUtilitiesUnit.TAMUtilities.CheckPresenceOfJournalEntrys(CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AuditStorageUnit, 1),
            CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditStorageUnit, 1), AuditStorageUnit.AccountsManager))
            {
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.ekInformation, 1498, TAuditBasic.GetMsgText(1498), "", "");
                return;
            }
            // When a query takes its smallest-sum values from data fields that hold zero, the user
            // is asked to go on; anything other than OK stops here.
            if ((AptaFieldsAreUsedButDoNotContainValues()) && (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1490, TAuditBasic.GetMsgText(1490), CYVEVIAMessagesUnit.TAskMsgBtn.absOkCancel) != CYVEVIAMessagesUnit.TAskMsgResult.amrOk))
                return;
            bool bReportTypeAsk = true;
            string ReportDescription = "";

            // The report is built from the current query list, which may update results that the
            // grid shows, so the grid is repainted.
            RendableReportData = AptaTestReportUnit.TAptaTestReport.GenerateAptaTestReport(AptaTestReportUnit.TAptaTestReport.MetaTAptaTestReport.Instance,
            AuditStorageUnit.TaQueryManager, FAptaTestQueries);
            TestQuestionsStringGrid.Invalidate();
            TempFileName = TFileUtils.GetTempFileName(true, "");
            RendableReportData.InitReport();
            // The default name is the fixed prefix plus the standard date name; the dialog may
            // change the name and the description through the ref arguments.
            string sOriginalReportName = "Test rapport " + CompDataUnit.TCompData.GetStandardDateName();
            if (ReportNameFormUnit.TReportNameForm.ShowDlg(ReportNameFormUnit.TReportNameForm.ReportNameFormMeta.Instance, AuditStorageUnit, "{56DBB6F3-73E6-4ED7-BB53-04B4CE09851D}", ref sOriginalReportName, ref bReportTypeAsk, ref ReportDescription,
            ReportNameFormUnit.TReportNameFormOptions.rnfoPrevInstances, null))
            {
                // This only runs once the name dialog is confirmed: the rendered pages go to the
                // temp RTF file, which becomes a new word-processor model.
                ExportAsRtfUnit.TExportRtf.SendAllPagesToRtfFile((IRendableReportContainer)RendableReportData, TempFileName);
                WordProcessorModel = AuditWpRoutinesUnit.TWpRoutines.CreateWpFromRtfFile(FAppStorageUnit, sOriginalReportName, true, FFormData.ItemMd.Caption, true, TempFileName);
                // The template GUID and report type tag the model as a test report;
                // GenerateTestReportOptionPopupMenuPopup finds reports by this same GUID.
                AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WordProcessorModel).TemplateDocIdGuid = "{56DBB6F3-73E6-4ED7-BB53-04B4CE09851D}";
                AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(WordProcessorModel).ReportType = ReSimpleTypesUnit.TReWpType.wtTestQueryReport;
                // The temp file is deleted only in the confirmed branch, after it has been read
                // into the model.
                if (Elrevia.Vcl.Units.SysUtils.FileExists(TempFileName))
                {
                    Elrevia.Vcl.Units.SysUtils.DeleteFile(TempFileName);
                }
            }
        }

        public void EditTestButtonClick(object Sender)
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)FAppStorageUnit;
            TAptaTestQuery AptaTestQuery;
            // Whether the new chart-of-accounts type is active decides which account fields the
            // dialog edits, just as it does for the grid columns.
            bool bTaNewCoaType = AuditStorageUnit.TaQueryManager.NewChartOfAccountsTypeActive();

            // Expects a data row to be selected: index = Row-1, so Row must be at least 1.
            AptaTestQuery = FAptaTestQueries.get_Items(TestQuestionsStringGrid.Row - 1);
            if (AptaTestQueryFormUnit.TAptaTestQueryForm.ShowDlg(AptaTestQueryFormUnit.TAptaTestQueryForm.MetaTAptaTestQueryForm.Instance,
            AuditStorageUnit.TaQueryManager, AptaTestQuery, bTaNewCoaType, IsTemplateMode()))
            {
                // Only the edited row's text is rewritten; heights are measured again because the
                // text may now wrap to more lines.
                UpdateQueryValuesInRow(TestQuestionsStringGrid.Row, AptaTestQuery);
                UpdateRowHeights();
                TestQuestionsStringGrid.Invalidate();
            }
        }

        public void NewTestButtonClick(object Sender)
        {
            // The list and RowCount both grow by one so they stay matched before InitRows reads
            // them.
            FAptaTestQueries.Add(new TAptaTestQuery());
            TestQuestionsStringGrid.RowCount = TestQuestionsStringGrid.RowCount + 1;
            // Selecting the new last row is what lets EditTestButtonClick open the dialog on the
            // new query.
            TestQuestionsStringGrid.Row = TestQuestionsStringGrid.RowCount - 1;
            InitRows();
            UpdateRowHeights();
            TestQuestionsStringGrid.Invalidate();
            // Opens the edit dialog on the selected new row; if the dialog is cancelled the empty
            // query stays in the list.
            EditTestButtonClick(null);
        }

        public void DeleteTestButtonClick(object Sender)
        {
            int iIndex = TestQuestionsStringGrid.Row - 1;
            // Row 0 is the header, so index -1 means no data row is selected.
            if (iIndex >= 0)
            {
                // RowCount is reduced first; InitRows then fills rows 1..RowCount-1 from the
                // shortened list. Example: 3 queries and 4 grid rows, deleting grid row 2 removes
                // list item 1 and leaves 3 rows for 2 queries.
                TestQuestionsStringGrid.RowCount = TestQuestionsStringGrid.RowCount - 1;
                FAptaTestQueries.Delete(iIndex);
                InitRows();
                UpdateRowHeights();
                TestQuestionsStringGrid.Invalidate();
            }
        }

        public void MoveTestDownBitBtnClick(object Sender)
        {
            int iIndex = TestQuestionsStringGrid.Row - 1;
            // The last query cannot move down. Example: Count=3 and Row=2 gives index 1 < 2, so it
            // moves; Row=3 gives index 2, which is not < 2, so nothing happens.
            if ((TestQuestionsStringGrid.Row > 0) && (iIndex < (FAptaTestQueries.Count - 1)))
            {
                // The second argument is +1 here and -1 in MoveTestUpBitBtnClick; the grid
                // selection follows the query to its new row.
                FAptaTestQueries.Move(iIndex, 1);
                TestQuestionsStringGrid.Row = TestQuestionsStringGrid.Row + 1;
                InitRows();
                UpdateRowHeights();
                TestQuestionsStringGrid.Invalidate();
            }
        }

        public void MoveTestUpBitBtnClick(object Sender)
        {
            int iIndex = TestQuestionsStringGrid.Row - 1;
            // Index must be above 0 (grid row 2 or higher), because the first query cannot move
            // up.
            if (iIndex > 0)
            {
                FAptaTestQueries.Move(iIndex, -1);
                TestQuestionsStringGrid.Row = TestQuestionsStringGrid.Row - 1;
                InitRows();
                UpdateRowHeights();
                TestQuestionsStringGrid.Invalidate();
            }
        }

        public void GenerateTemplateFromCodeClick(object Sender)
        {
            GenerateAptaTestQuestions();
        }

        public void GenerateTemplateFromGridClick(object Sender)
        {
            SaveQueriesAs(FAptaTestQueries);
        }

        public void GenerateTestReportOptionsBitBtnClick(object Sender)
        {
            // The button's bottom-left client point (0, Height) is turned into screen coordinates
            // so the menu opens just under the button.
            Elrevia.Vcl.TPoint P = GenerateTestReportOptionsBitBtn.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, GenerateTestReportOptionsBitBtn.Height));
            GenerateTestReportOptionPopupMenu.Popup(P.X, P.Y);
        }

        public void TemplateBitBtnClick(object Sender)
        {
            Elrevia.Vcl.TPoint P = TemplateBitBtn.ClientToScreen(Elrevia.Vcl.Units.Types.Point(0, TemplateBitBtn.Height));
            TemplatePopupMenu.Popup(P.X, P.Y);
        }

        public void GetDefaultQueriesMenuItemClick(object Sender)
        {
            ((TAuditStorageUnit)FAppStorageUnit).AptaQueryManager.LoadTestQuestionsFromFile(TMEPGlobal.GetInstance().ProgramPath + "AptaTestQuestions.xml");
            TestQuestionsStringGrid.RowCount = FAptaTestQueries.Count + 1;
            InitRows();
            UpdateRowHeights();
        }

        public void GenerateHitListMenuItemClick(object Sender)
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)FAppStorageUnit;
            // Works out hits for every query, then rewrites every row so the result column shows
            // the new counts.
            AptaTestReportUnit.TAptaTestReport.GenerateAptaTestHits(AptaTestReportUnit.TAptaTestReport.MetaTAptaTestReport.Instance,
            AuditStorageUnit.TaQueryManager, FAptaTestQueries);
            InitRows();
            TestQuestionsStringGrid.Invalidate();
        }

        public void GetDefaultForActiveQueryClick(object Sender)
        {
            TAptaTestQueries DefaultAptaTestQueries = default;
            int i = default;
            // Needs a data row selected; only that one query is reset.
            if (TestQuestionsStringGrid.Row > 0)
            {
                var DefaultQuery = FAptaTestQueries.get_Items(TestQuestionsStringGrid.Row - 1);
                DefaultAptaTestQueries = new TAptaTestQueries();
                try
                {
                    // The defaults are read into a temporary list, which the finally block frees
                    // whether or not the load and the search succeed.
                    DefaultAptaTestQueries.LoadFromFile(TMEPGlobal.GetInstance().ProgramPath + "AptaTestQuestions.xml");
                    int to = DefaultAptaTestQueries.Count - 1;
                    for (i = 0; i <= to; i++)
                        if (Elrevia.Delphi.Units.System.WStrCmp(DefaultAptaTestQueries.get_Items(i).Id, DefaultQuery.Id) == 0)
                        {
                            DefaultQuery.Assign(DefaultAptaTestQueries.get_Items(i), false);
                            break;
                        }
                    InitRows();
                    UpdateRowHeights();
                }
                finally { DefaultAptaTestQueries.Free(); }
            }
        }

        public void GetPrevYears_Conclusion_MvLinkLabelClick(object Sender)
        {
            // Appends the stored previous-year text from the model address to the memo; see
            // InsertLastYearMemoText.
            InsertLastYearMemoText(ConclusionTextMvMemo, "conclusion-last-year");
        }

        public void GetPrevYears_Summary_MvLinkLabelClick(object Sender)
        {
            InsertLastYearMemoText(SummaryText_MvMemo, "summary-last-year");
        }

        public void GenerateTestReportOptionPopupMenuPopup(object Sender)
        {
            TWordProcessorModel WordProcessorModel;
            int WpModelIndex = 0;
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)FAppStorageUnit;
            TMenuItem MenuItem;
            // Both submenus and FTestWpDocs are rebuilt from scratch each time the menu opens, so
            // reports added or removed since the last time are reflected.
            ShowReportMenuItem.Clear();
            DeleteReportMenuItem.Clear();
            FTestWpDocs.Clear();
            int WpModelsCount = AuditStorageUnit.WpModelManager.ModelsCount;
            int to = WpModelsCount - 1;
            for (var I = 0; I <= to; I++)
            {
                WordProcessorModel = AuditStorageUnit.WpModelManager.get_Models(I);
                // Only models tagged with the test-report GUID are collected; the tag is set in
                // GenerateTestReportButtonClick.
                if ((Elrevia.Delphi.Units.System.WStrCmp(TWpRoutines.GetWpAttribute(WordProcessorModel).TemplateDocIdGuid, "{56DBB6F3-73E6-4ED7-BB53-04B4CE09851D}")) == 0)
                {
                    FTestWpDocs.Add(WordProcessorModel);
                    // Every tagged model goes into FTestWpDocs, but only models not connected to a
                    // template get a show entry and a delete entry.
                    if ((!TWpRoutines.IsWpConnectedToTemplate(WordProcessorModel)))
                    {
                        MenuItem = new TMenuItem(GenerateTestReportOptionPopupMenu);
                        MenuItem.Caption = WordProcessorModel.Title;
                        // The Tag is a running count of menu entries (0, 1, 2 ...), so a show
                        // entry and its delete entry share the same Tag.
                        MenuItem.Tag = +WpModelIndex;
                        MenuItem.OnClick = DeleteQueryWp;
                        DeleteReportMenuItem.Add(MenuItem);
                        MenuItem = new TMenuItem(GenerateTestReportOptionPopupMenu);
                        MenuItem.Caption = WordProcessorModel.Title;
                        MenuItem.Tag = +WpModelIndex;
                        MenuItem.OnClick = ShowQueryWp;
                        ShowReportMenuItem.Add(MenuItem);
                        WpModelIndex = WpModelIndex + 1;
                    }
                }
            }
            // With no entries, both submenus are hidden rather than shown empty.
            ShowReportMenuItem.Visible = WpModelIndex > 0;
            DeleteReportMenuItem.Visible = WpModelIndex > 0;
        }

        public void UndeleteSystemQueriesClick(object Sender)
        {
            List<TAptaTestQuery> DeletedAptaTestQueries;
            ServiceProviderUnit.ITaServices ServiceProvider = ServiceProviderUnit.TServiceProvider.GetInstance().TaServices;
            // The dialog fills the list of deleted queries the user picks; each one is added to
            // the end of the query list.
            if (ServiceProvider.SelectDeletedAptaTestQueriesDlg(FAppStorageUnit, out DeletedAptaTestQueries))
            {
                int to = DeletedAptaTestQueries.Count - 1;
                for (var Index = 0; Index <= to; Index++)
                    FAptaTestQueries.Add(DeletedAptaTestQueries[Index]);
            }
            // Runs even when the dialog is cancelled; it reloads the list reference from the
            // manager and rebuilds every row.
            UpdateAllRowsFromTestQueries();
        }

        public void PreviewReportMenuItemClick(object Sender)
        {
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)FAppStorageUnit;
            // Unlike GenerateTestReportButtonClick, this skips the journal and field-value checks
            // and stores nothing; it only previews.
            IRendableReportData Report = AptaTestReportUnit.TAptaTestReport.GenerateAptaTestReport(AptaTestReportUnit.TAptaTestReport.MetaTAptaTestReport.Instance,
            AuditStorageUnit.TaQueryManager, FAptaTestQueries);
            TReportGeneratorManager.GetInstance().Preview(Report);
        }

        internal void init()
        {
            FScaleRatio = 1;
            // The top panel frame is built inside MainTopPanel and takes its bounds; InitGui later
            // sets its alignment and the panel height.
            TopPanel_Frame = new TTopPanel_Frame(this);
            TopPanel_Frame.BoundsRect = MainTopPanel.BoundsRect;
            TopPanel_Frame.Parent = MainTopPanel;
            TopPanel_Frame.Visible = true;
            // Column count, header text and widths must be in place before the rows are filled and
            // measured, because measurement uses the column widths.
            InitColumns();
            UpdateAllRowsFromTestQueries();
        }

        internal bool FilterNavigationKeys() { return true; }

        internal void UpdateRowHeights()
        {
            GridMeasureContext a = default;
            // DT_CALCRECT makes DrawText measure the height instead of drawing; DT_WORDBREAK makes
            // it wrap text to the column width.
            a.Format = Elrevia.Vcl.Units.Windows.DT_CALCRECT | Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING | Elrevia.Vcl.Units.Windows.DT_WORDBREAK | Elrevia.Vcl.Units.Windows.DT_NOPREFIX;
            a.Canvas = new TControlCanvas();
            a.Canvas.Control = TestQuestionsStringGrid;
            int iMaxHeight;
            int to1 = TestQuestionsStringGrid.RowCount - 1;
            int to2;
            for (var iRow = 0; iRow <= to1; iRow++)
            {
                // Each row starts at a minimum of 18 pixels and grows to its tallest cell.
                iMaxHeight = 18;
                to2 = TestQuestionsStringGrid.ColCount - 1;
                // Header cells are measured in bold. Column 0 of a data row adds the bold caption
                // height to the normal description height, the same stacking the draw handler
                // uses; the other cells are measured in normal style.
                for (a.Col = 0; a.Col <= to2; a.Col++)
                    if (iRow == 0)
                        iMaxHeight = (int)System.Math.Round((double)Elrevia.Vcl.Units.Math.Max(iMaxHeight, DrawDefaultTextCellHelper(this, ref a, TestQuestionsStringGrid.get_Cells(a.Col, iRow), true)));
                    else
                        if ((a.Col == 0))
                        iMaxHeight =
                        (int)
                        System.Math.Round((double)Elrevia.Vcl.Units.Math.Max(iMaxHeight,
                        DrawDefaultTextCellHelper(this, ref a, FAptaTestQueries.get_Items(iRow - 1).Caption, true) +
                        DrawDefaultTextCellHelper(this, ref a, TestQuestionsStringGrid.get_Cells(a.Col, iRow), false)));
                    else
                        iMaxHeight = (int)System.Math.Round((double)Elrevia.Vcl.Units.Math.Max(iMaxHeight, DrawDefaultTextCellHelper(this, ref a, TestQuestionsStringGrid.get_Cells(a.Col, iRow), false)));
                // Sets the height of every row, including the header row.
                TestQuestionsStringGrid.set_RowHeights(iRow, iMaxHeight);
            }
            a.Canvas.Free();
        }

        internal void GenerateAptaTestQuestions()
        {
        }

        internal void SaveQueriesAs(TAptaTestQueries Queries)
        {
            // The dialog starts in the program folder with the default question file name, so
            // saving without changes overwrites the file that GetDefaultQueriesMenuItemClick
            // loads.
            SaveDialog.InitialDir = TMEPGlobal.GetInstance().ProgramPath;
            SaveDialog.FileName = "AptaTestQuestions.xml";
            if (SaveDialog.Execute())
                Queries.SaveToFile(SaveDialog.FileName, true);
        }

        internal void InitColumns()
        {
            // Eleven columns; column 9 gets no header, no value and zero width, so it stays
            // hidden.
            TestQuestionsStringGrid.ColCount = 11;
            TestQuestionsStringGrid.set_Cells(0, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_QueryCaption);
            TestQuestionsStringGrid.set_Cells(1, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_BaseAccountsCaption);
            TestQuestionsStringGrid.set_Cells(2, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_DebitCreaditChoiceCaption);
            TestQuestionsStringGrid.set_Cells(3, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_LeasteSumOnBaseAccountCaption);
            TestQuestionsStringGrid.set_Cells(4, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_JournalIdCaption);
            TestQuestionsStringGrid.set_Cells(5, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_ControlAccountCaption);
            TestQuestionsStringGrid.set_Cells(6, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_PercentageCaption);
            TestQuestionsStringGrid.set_Cells(7, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_LeastSumDeviationCaption);
            TestQuestionsStringGrid.set_Cells(8, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_PeriodCaption);
            TestQuestionsStringGrid.set_Cells(10, 0, AuditAppRes.Properties.Resources.MvAptaTestFrame_NumberOfRejectedJournalEntriesCaption);
            TestQuestionsStringGrid.set_ColWidths(0, 200);
            TestQuestionsStringGrid.set_ColWidths(1, 100);
            TestQuestionsStringGrid.set_ColWidths(2, 35);
            TestQuestionsStringGrid.set_ColWidths(3, 65);
            TestQuestionsStringGrid.set_ColWidths(4, 35);
            TestQuestionsStringGrid.set_ColWidths(5, 95);
            TestQuestionsStringGrid.set_ColWidths(6, 30);
            TestQuestionsStringGrid.set_ColWidths(7, 55);
            TestQuestionsStringGrid.set_ColWidths(8, 45);
            TestQuestionsStringGrid.set_ColWidths(9, 0);
            TestQuestionsStringGrid.set_ColWidths(10, 55);
            // The grid control width is set to its current width plus the scroll bar width.
            int GridWidth = TestQuestionsStringGrid.Width + TCtrlUtils.GetScrollWidth(TCtrlUtils.CtrlUtilsFactory.Endless2);
            TCtrlUtils.UpdateStringGridControlWidth(TCtrlUtils.CtrlUtilsFactory.Endless2, TestQuestionsStringGrid, GridWidth,
            0);
        }

        internal void InitRows()
        {
            // Starts at row 1 because row 0 holds the headers; assumes the list has at least
            // RowCount-1 items.
            int to = TestQuestionsStringGrid.RowCount - 1;
            for (var iRow = 1; iRow <= to; iRow++)
            {
                var AptaTestQuestion = FAptaTestQueries.get_Items(iRow - 1);
                UpdateQueryValuesInRow(iRow, AptaTestQuestion);
            }
        }

        internal void UpdateQueryValuesInRow(int GridRowIndex, TAptaTestQuery AptaTestQuestion)
        {
            TAuditStorageUnit AuditStorageUnit;
            ITaNotifyApp TaNotifyApp;
            TLog.Msg(TLog.LogFactory.Audit, "{CD674588-21C5-482E-AFAC-770621CD641B}", TLogLevel.llNormal, TLogType.ltNone, "UpdateQueryValuesInRow START");
            AuditStorageUnit = (TAuditStorageUnit)FAppStorageUnit;
            TaNotifyApp = AuditStorageUnit.TaQueryManager;
            // Column 0 holds the Description; the Caption is not kept in a cell but read from the
            // list when drawing and measuring.
            TestQuestionsStringGrid.set_Cells(0, GridRowIndex, AptaTestQuestion.Description);
            // Which account set is shown in columns 1 and 5 depends on whether the new
            // chart-of-accounts type is active.
            if (AuditStorageUnit.TaQueryManager.NewChartOfAccountsTypeActive())
                TestQuestionsStringGrid.set_Cells(1, GridRowIndex, AptaTestQuestion.BaseAccountsNewCOAT.GetAsText());
            else
                TestQuestionsStringGrid.set_Cells(1, GridRowIndex, AptaTestQuestion.BaseAccountsOldCOAT.GetAsText());
            TestQuestionsStringGrid.set_Cells(2, GridRowIndex, GetDebitOrCredit(AptaTestQuestion.DebitOrCredit));
            TestQuestionsStringGrid.set_Cells(3, GridRowIndex, GetSmallestSumBaseAccount(AptaTestQuestion.SmallestSumBaseAccount, AuditStorageUnit.GetDataProvider()));
            TestQuestionsStringGrid.set_Cells(4, GridRowIndex, AptaTestQuestion.JournalIdExpression.AsShortText(false, TaNotifyApp));
            if (AuditStorageUnit.TaQueryManager.NewChartOfAccountsTypeActive())
                TestQuestionsStringGrid.set_Cells(5, GridRowIndex, AptaTestQuestion.ContraAccountsNewCOAT.GetAsText());
            else
                TestQuestionsStringGrid.set_Cells(5, GridRowIndex, AptaTestQuestion.ContraAccountsOldCOAT.GetAsText());
            // A set upper bound shows "from - to"; with only a lower bound a single value is
            // shown, and with neither the cell is empty.
            if (!AptaTestQuestion.ToPercentage.IsNothing)
                TestQuestionsStringGrid.set_Cells(6, GridRowIndex, GetPercentage(AptaTestQuestion.FromPercentage.Amount) + " - " + GetPercentage(AptaTestQuestion.ToPercentage.Amount));
            else if (!AptaTestQuestion.FromPercentage.IsNothing)
                TestQuestionsStringGrid.set_Cells(6, GridRowIndex, GetPercentage(AptaTestQuestion.FromPercentage.Amount));
            else
                TestQuestionsStringGrid.set_Cells(6, GridRowIndex, "");
            TestQuestionsStringGrid.set_Cells(7, GridRowIndex, GetSmallestSumBaseAccount(AptaTestQuestion.SmallestSumDifference, AuditStorageUnit.GetDataProvider()));
            // Both periods non-zero gives "from - to"; FromPeriod=3 with ToPeriod=0 gives "3", and
            // a ToPeriod alone is not shown.
            if ((AptaTestQuestion.FromPeriod != 0) && (AptaTestQuestion.ToPeriod != 0))
                TestQuestionsStringGrid.set_Cells(8, GridRowIndex, Elrevia.Vcl.Units.SysUtils.IntToStr(AptaTestQuestion.FromPeriod) + " - " + Elrevia.Vcl.Units.SysUtils.IntToStr(AptaTestQuestion.ToPeriod));
            else if (AptaTestQuestion.FromPeriod != 0)
                TestQuestionsStringGrid.set_Cells(8, GridRowIndex, Elrevia.Vcl.Units.SysUtils.IntToStr(AptaTestQuestion.FromPeriod));
            else
                TestQuestionsStringGrid.set_Cells(8, GridRowIndex, "");
            TAptaTestQueryResult QueryResult = default;
            // The result count appears only when the query reports a stored result; otherwise the
            // cell is cleared.
            if (AptaTestQuestion.GetResult(ref QueryResult))
                TestQuestionsStringGrid.set_Cells(10, GridRowIndex, GetInteger(QueryResult.NumberOfJournalEntriesAfterSampling));
            else
                TestQuestionsStringGrid.set_Cells(10, GridRowIndex, "");
            TLog.Msg(TLog.LogFactory.Audit, "{6FCB4D3B-81D0-4E7D-B2B1-18D9D5B745F7}", TLogLevel.llNormal, TLogType.ltNone, "UpdateQueryValuesInRow END");
        }

        internal bool IsTemplateMode() { return AuditAppUnit.Units.AuditAppUnit.AuditApp.IsSystemTemplateMode; }

        internal void InsertLastYearMemoText(TMvMemo aMemo, string aAddress)
        {
            TStrMd MdObj;
            string sMemoText;
            // The model at the address is cast to a string model; when it is missing or its text
            // is empty the memo is left alone.
            MdObj = (TStrMd)FFormData.GetModelWithAddress(aAddress);
            if (MdObj != null)
                sMemoText = MdObj.Value;
            else
                sMemoText = "";
            if (Elrevia.Delphi.Units.System.WStrCmp(sMemoText, "") != 0)
            {
                // Focus is set on the memo before the text is appended to what it already holds.
                aMemo.SetFocus();
                aMemo.Text = TAuditBasic.AddTextToMemoText(aMemo.Text, sMemoText);
            }
        }

        internal bool AptaFieldsAreUsedButDoNotContainValues()
        {
            TAptaTestQuery Query;
            int i1 = 0;

            bool Result = false;
            DataProviderInterfaceUnit.IDataProvider DataProvider;
            TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit)FAppStorageUnit;
            int to = FAptaTestQueries.Count - 1;
            for (i1 = 0; i1 <= to; i1++)
            {
                Query = FAptaTestQueries.get_Items(i1);
                // Only the first query whose smallest-sum values come from data fields is checked.
                // When no query uses fields, the result stays false.
                if (Query.SmallestSumBaseAccount.IsField() || Query.SmallestSumDifference.IsField())
                {
                    DataProvider = AuditStorageUnit.GetDataProvider();
                    // True when either of the two named data values is zero, so
                    // GenerateTestReportButtonClick asks before going on.
                    Result = !((DataProvider.ValueAsFloat(new NaCyveviaAddressUnit.TNaCyveviaAddress("total-accepted-result-error")) != 0f) && (DataProvider.ValueAsFloat(new NaCyveviaAddressUnit.TNaCyveviaAddress("arbeidsvesentlighet")) != 0f));
                    break;
                }
            }
            return Result;
        }

        internal void UpdateAllRowsFromTestQueries()
        {
            // Takes the list reference again from the manager, so the grid follows whatever list
            // the manager holds now.
            FAptaTestQueries = ((TAuditStorageUnit)FAppStorageUnit).AptaQueryManager.TestQuestions;
            TestQuestionsStringGrid.RowCount = FAptaTestQueries.Count + 1;
            InitRows();
            UpdateRowHeights();
        }

        protected internal override void ChangeScale(int M, int D)
        {
            // Example: M=144 and D=96 give 1.5, so the default row height becomes 27 and a
            // 200-pixel column becomes 300.
            FScaleRatio = M / (double)D;
            // Base scaling runs first; then the grid's row height and column widths are scaled by
            // hand from their current values and the rows are measured again.
            base.ChangeScale(M, D);
            TestQuestionsStringGrid.DefaultRowHeight = (int)System.Math.Round(18 * FScaleRatio);
            int I = 0;
            int to = TestQuestionsStringGrid.ColCount - 1;
            for (I = 0; I <= to; I++)
                TestQuestionsStringGrid.set_ColWidths(I, (int)System.Math.Round(FScaleRatio * TestQuestionsStringGrid.get_ColWidths(I)));
            UpdateRowHeights();
            // The glyphs on the four bitmap buttons are rescaled to match.
            TScaleUtils.ScaleImageAutoTransparent(TScaleUtils.ClassHandle.RtfScale, TemplateBitBtn, true);
            TScaleUtils.ScaleImageAutoTransparent(TScaleUtils.ClassHandle.RtfScale, GenerateTestReportOptionsBitBtn, true);
            TScaleUtils.ScaleImageAutoTransparent(TScaleUtils.ClassHandle.RtfScale, MoveTestUpBitBtn, true);
            TScaleUtils.ScaleImageAutoTransparent(TScaleUtils.ClassHandle.RtfScale, MoveTestDownBitBtn, true);
        }

        public void InitGui(Elrevia.Vcl.TWinControl ParentGui, TBaseAppStorageUnit AppStorageUnit, TAuditFormMd AuditFormMd)
        {
            // The storage unit and form model must be set before init, because init reads the
            // query list through the storage unit.
            FAppStorageUnit = AppStorageUnit;
            FFormData = (TMvAptaTestModel)AuditFormMd;
            FTestWpDocs = new Elrevia.Vcl.TObjectList();
            FTestWpDocs.OwnsObjects = false;
            init();
            AptaTestModelView.ModelManager = ((TAuditStorageUnit)FAppStorageUnit).ModelManager;
            // The model view is bound to this form model's address, and the top panel's height
            // comes from initialising its frame with that model.
            AptaTestModelView.BaseAddress = FFormData.GetAddress().GetAsString();
            BottomScrollBox.Color = TColorStyle.GetMainPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MainTopPanel.Color = TColorStyle.GetTopPanelColor(TColorStyle.ColorStyleClassRef.DefaultScheme);
            MainTopPanel.Height = TopPanel_Frame.Init(FAppStorageUnit, AptaTestModelView.GetModel(""), true);
            TopPanel_Frame.Align = Elrevia.Vcl.TAlign.alClient;
            // The template button is only shown in system template mode.
            TemplateBitBtn.Visible = IsTemplateMode();
            TCompData.SetCbCaption(Print_Description_to_PM_MvCheckBox, AddToLetterMvCheckBox, AddToModifiedMvCheckBox);
            // The third check box in each group is shown only when TCompData says so.
            AddToModifiedMvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();
            TCompData.SetCbCaption(Print_to_PM_Summary_MvCheckBox, AddToLetterSummaryMvCheckBox, AddToModifiedSummaryMvCheckBox);
            AddToModifiedSummaryMvCheckBox.Visible = TCompData.GetShowThirdCBAddToModified();
        }

        public void DoneGui()
        {
        }

        public string GetHelpId()
        {
            string AHelpId;
            // Uses the country-specific help id when one is found, and otherwise the fixed
            // "APTATest".
            if (((TAuditStorageUnit)FAppStorageUnit).CountrySpecific.GetFormHelpId(FFormData, GetType().Name, 0, out AHelpId))
                return AHelpId;
            else
                return "APTATest";
        }

        static TMvAptaTestFrame()
        {
            // Runs the static constructor of the unit type before the frame is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
            typeof(MvAptaTestFrameUnit.Units.MvAptaTestFrameUnit).TypeHandle);
        }

        public TMvAptaTestFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            CreateControls();
        }

        /// <summary>
        /// Data cells in columns 3 and 6-10 are right-aligned; their headers, and all other
        /// columns, are left-aligned. Length -1 tells DrawText to draw the whole string.
        /// </summary>
        private static void DrawDefaultTextCellHelper([System.Runtime.InteropServices.In] ref GridDrawContext a, TRect R,
        string S)
        {
            uint C = default;
            switch (a.ACol)
            {
                case 3:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                    if ((a.ARow > 0))
                        C = Elrevia.Vcl.Units.Windows.DT_RIGHT | Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING | Elrevia.Vcl.Units.Windows.DT_WORDBREAK | Elrevia.Vcl.Units.Windows.DT_NOPREFIX;
                    else
                        C = Elrevia.Vcl.Units.Windows.DT_LEFT | Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING | Elrevia.Vcl.Units.Windows.DT_WORDBREAK | Elrevia.Vcl.Units.Windows.DT_NOPREFIX;
                    break;
                default:
                    C = Elrevia.Vcl.Units.Windows.DT_LEFT | Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING | Elrevia.Vcl.Units.Windows.DT_WORDBREAK | Elrevia.Vcl.Units.Windows.DT_NOPREFIX;
                    break;
            }
            Elrevia.Vcl.Units.Windows.DrawText(a.Canvas.Handle, S, -1, ref R, C);
        }

        /// <summary>
        /// The rectangle is as wide as the column and 0 high, so with DT_CALCRECT the return value
        /// is the wrapped text height and nothing is drawn.
        /// </summary>
        private static int DrawDescriptionTextCellHelper([System.Runtime.InteropServices.In] ref GridDrawContext a,
        TMvAptaTestFrame Self, string S)
        {
            uint Flags = Elrevia.Vcl.Units.Windows.DT_CALCRECT | Elrevia.Vcl.Units.Windows.DT_EXTERNALLEADING | Elrevia.Vcl.Units.Windows.DT_LEFT | Elrevia.Vcl.Units.Windows.DT_WORDBREAK | Elrevia.Vcl.Units.Windows.DT_NOPREFIX;
            TRect DummyRect = Elrevia.Vcl.Units.Types.Rect(0, 0, Self.TestQuestionsStringGrid.get_ColWidths(a.ACol), 0);
            return Elrevia.Vcl.Units.Windows.DrawText(a.Canvas.Handle, S, -1, ref DummyRect, Flags);
        }

        /// <summary>
        /// Used for columns 3 and 7; an unset value gives an empty string, and otherwise the amount
        /// is resolved against the data provider and formatted with 2 decimals.
        /// </summary>
        private static string GetSmallestSumBaseAccount(TAmountValue Value, DataProviderInterfaceUnit.IDataProvider DataProvider)
        {
            double SandardValue;
            string Result = "";
            if (!Value.IsNothing)
            {
                SandardValue = (double)Value.AmmountToUseInQuestion(DataProvider);
                Result = CyveviaFormattingUnit.TCyveviaFormatting.FormatNumber(SandardValue, !Value.IsNothing, 0, 2, true, false) + Result;
            }
            return Result;
        }

        /// <summary>
        /// Debit shows "+", credit shows "-", and ignore shows an empty string; any other value
        /// returns null.
        /// </summary>
        private static string GetDebitOrCredit(TaExpressionUnit.TBothDebitCreditChoice DebitOrCredit)
        {
            string Result = default;
            switch (DebitOrCredit)
            {
                case TBothDebitCreditChoice.bdccToIgnore:
                    Result = "";
                    break;
                case TBothDebitCreditChoice.bdccDebit:
                    Result = "+";
                    break;
                case TBothDebitCreditChoice.bdccCredit:
                    Result = "-";
                    break;
            }
            return Result;
        }

        private static string GetPercentage(Elrevia.Delphi.Currency Value)
        {
            return CyveviaFormattingUnit.TCyveviaFormatting.FormatNumber((double)Value, true, 0, 2, true, false);
        }

        /// <summary>
        /// Formats with 0 decimals, for the result count column.
        /// </summary>
        private static string GetInteger(int Value)
        {
            return CyveviaFormattingUnit.TCyveviaFormatting.FormatNumber(Value, true, 0, 0, true, false);
        }

        /// <summary>
        /// Measures only, because a.Format contains DT_CALCRECT; bold is set for the call and then
        /// cleared, so later measurements use normal style.
        /// </summary>
        private static int DrawDefaultTextCellHelper([System.Runtime.InteropServices.In] TMvAptaTestFrame Self,
        [System.Runtime.InteropServices.In] ref GridMeasureContext a, string S, bool UseBold)
        {
            int DrawDefaultTextCellHelper = 0;
            if (UseBold)
                a.Canvas.Font.Style = Elrevia.Vcl.TFontStyles.fsBold;
            TRect DummyRect = Elrevia.Vcl.Units.Types.Rect(0, 0, Self.TestQuestionsStringGrid.get_ColWidths(a.Col), 0);
            DrawDefaultTextCellHelper = Elrevia.Vcl.Units.Windows.DrawText(a.Canvas.Handle, S, -1, ref DummyRect, a.Format);
            if (UseBold)
                a.Canvas.Font.Style = new Elrevia.Vcl.TFontStyles();
            return DrawDefaultTextCellHelper;
        }
    }
}
