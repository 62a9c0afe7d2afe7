/*
 * Prints the body of a routine-description form into an audit printout, but only when the routine
 * model reports that it has data. The captions come from a text resource, and which resource is
 * used depends on whether the routine is an IT process. Sections are printed in a fixed order,
 * each only when the frame says its panel is on: description memo, application grid, connected
 * posts with sums, inherited special risks, WCGW items or free text, internal controls, then
 * trailing memos and the attachment list. One row frame is created once and reconfigured for each
 * table. A small state value carries the report and a post-sum list, and GetPostSum reads that
 * list while the post section fills it.
 */
namespace PrintRoutineDescriptionUnit
{
    using AccountRowModelCollectUnit;
    using CompDataUnit;
    using CyveviaFormattingUnit;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl;
    using FormatListUnit;
    using MemoTextSplitUnit;
    using CyveviaRowFrameUnit;
    using MvAuditStepModelsUnit;
    using MvCompanyDescriptionUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvRoutineDescriptionUnit;
    using MvRoutineDescriptionViewUnit;
    using MvUtilsUnit;
    using MvWorkPaperUnit;
    using PostConnectionUnit;
    using ReTypes;
    using RiskFrameUnit;
    using System;
    using AuditStorageUnit;
    using BaseAppStorageUnit;
    using ReportTypesUnit;


    [Elrevia.Delphi.TUnitNameAttribute("PrintRoutineDescriptionUnit")]
    public partial class TPrintRoutineDescription : AuditPrint.TAuditMvPrintout
    {
        /// <summary>
        /// Does all the printing for PrintBodyContent. Each panel check, caption index and memo
        /// address decides what appears on the page. Captions are picked by position from the
        /// loaded resource, so reordering the resource file changes every heading. Nothing at all
        /// is printed, not even the attachment list, unless GetHasData is true.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(0x4)]
        internal static void PrintBodyContentToReport(TPrintRoutineDescription.PrintTarget Self, string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            // State bundles the report with the post-sum list so that GetPostSum and
            // GetPostAccountTypeSet can reach both. Those helpers receive it by reference. Its
            // PostGridList is only assigned inside the post-connection section.
            RoutineDescriptionPrintState State = default;
            State.Report = Report;
            int i = default;
            TMvRoutineDescriptionModel RoutineDescriptionModel = default;
            TStringList PrintStrings = default;
            string MEMO_Text = default;
            TCyveviaRowFrame Frame = default;
            TGridMd Grid = default;
            TMemoLines WrappedLines = default;
            TMemoLines PostListLines = default;
            int i_2 = default;
            TProcessMd WalkThroughProcessModel = default;
            int i_3 = default;
            TWcgwMd Wcgw = default;
            TStringList WcgwControlRefsList = default;
            int Index = default;
            TCtrlMd WcgwControlRef = default;
            IPostConnections PostConnections = default;
            string PostStr = default;
            TStringList AccountsManagerSpecialRisks = default;
            bool NeedFieldsControl = default;
            string ResourceFile = default;
            IApplicationProcessList ApplicationProcessList = default;
            TFormatFloat FormatString = default;
            ModelNode ControlsUseActionList = default;
            // The storage unit is taken from the form model itself. Its model manager MM is used
            // only for the controls-use-action-list lookup in the SALE/STOCK/OTHER branch. The
            // other address lookups go through the report's own model manager.
            TAuditStorageUnit AuditStorageUnit = ((TAuditStorageUnit)(TMvUtil.GetAppStorageUnitFromModel(MvFormItemMd)));
            TModelManager MM = AuditStorageUnit.ModelManager;
            // This one number format is shared by both numeric columns of the post table. It is
            // built with zeros not shown, thousands padded with spaces, a dot as decimal separator
            // and a number kind. It is freed at the very end of the method.
            FormatString = new TFormatFloat(TShowZero.szNotShow, TShowThousandOptions.stoFillWithSpaces, "", false, TDecimalSeparator.dspAlwaysDotSeparator, 0, 0, TFormatFloat.FloatFormatKind.ffNumber);
            RoutineDescriptionModel = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, MvFormItemMd);
            // May return null when the form has no walk-through process. The WCGW table and the
            // normal-risk control section both depend on it and handle the null case differently.
            WalkThroughProcessModel = TAuditStepHandler.FindAuditProcessModel(State.Report.AppStorageUnit, MvFormItemMd.FormId, 1);
            // This single flag gates the whole body. When it is false, the method only frees the
            // number format.
            NeedFieldsControl = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, MvFormItemMd).GetHasData(State.Report.AppStorageUnit);
            if (NeedFieldsControl)
            {
                PrintStrings = new TStringList();
                WcgwControlRefsList = new TStringList();
                try
                {
                    // IT-process routines use a different caption file. Both files must provide
                    // captions at the same positions, because the indexes below are fixed.
                    if (RoutineDescriptionModel.IsItProcess())
                    {
                        ResourceFile = "RoutineDescription_IT_PROCESS.txt";
                    }
                    else
                    {
                        ResourceFile = "RoutineDescription.txt";
                    }

                    // When the caption file cannot be loaded, every section is skipped. The
                    // attachment list is still printed afterwards.
                    if (AuditPrint.Units.AuditPrint.FillStringListFromFile(PrintStrings, ResourceFile))
                    {
                        // The description memo is printed only when its panel is on and the memo
                        // at BasicAddress/descriptiontext-memo is not empty. Caption 0 is its
                        // title.
                        if (TMvRoutineDescriptionFrame.IsDescriptionPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                        {
                            MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo"))).Value;
                            if (!string.IsNullOrEmpty(MEMO_Text))
                            {
                                State.Report.PrintMemo(PrintStrings.get_Strings(0), MEMO_Text);
                            }
                        }

                        // The same frame object is reused for the application grid, post table,
                        // WCGW table and control table. Each section resets Columns, borders and
                        // end positions before use. It is freed in the finally below, before the
                        // trailing memos print.
                        Frame = new TCyveviaRowFrame();
                        try
                        {
                            if (TMvRoutineDescriptionFrame.IsApplicationPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                            {
                                ApplicationProcessList = TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, MvFormItemMd).GetApplicationProcessList(State.Report.AppStorageUnit);
                                // A null grid skips the whole application section. A grid with
                                // zero rows skips the heading and rows, but the spacing row below
                                // is still emitted.
                                Grid = ApplicationProcessList.Grid;
                                if (Grid != null)
                                {
                                    if (Grid.RowCount() > 0)
                                    {
                                        State.Report.TextPrint(PrintStrings.get_Strings(1), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)3), 0);
                                        State.Report.NewRow(0, Frame);
                                        // Two columns are used: text on the left and a 30-unit
                                        // mark column on the right. With the right margin at 200,
                                        // cell 0 ends at 170, so the headers start at 1 and 171
                                        // and each mark is printed at 171 + 13 = 184.
                                        AuditPrint.TAuditPrintout.InitRowFrame(Self, ref Frame, 2);
                                        Frame.get_Cells(1).EndPosition = State.Report.GlueToRightMargin();
                                        Frame.get_Cells(0).EndPosition = Frame.get_Cells(1).EndPosition - 30;
                                        State.Report.TextPrint(PrintStrings.get_Strings(2), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                        State.Report.TextPrint(PrintStrings.get_Strings(3), Frame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                        State.Report.NewRow(0, Frame);
                                        int RowCount = Grid.RowCount();
                                        // Grid rows are addressed from 1 up to and including
                                        // RowCount. That is why the last-row test below compares i
                                        // with RowCount.
                                        for (i = 1; i <= RowCount; i += 1)
                                        {
                                            // The effective column becomes an X or a blank in the
                                            // mark column. The mark is printed first, so it sits
                                            // on the first line of a wrapped entry.
                                            if (TMvUtil.GetGridCellBoolValue(Grid, "effective", i))
                                            {
                                                State.Report.TextPrint("X", Frame.get_Cells(0).EndPosition + 1 + 13, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0);
                                            }
                                            else
                                            {
                                                State.Report.TextPrint(" ", Frame.get_Cells(0).EndPosition + 1 + 13, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0);
                                            }
                                            MEMO_Text = TMvUtil.GetGridCellStrValue(Grid, "application", i);
                                            // The application text is wrapped to fit between
                                            // position 1 and one unit before the mark column. This
                                            // way long entries never run into the mark.
                                            WrappedLines = State.Report.LongTextSplit(MEMO_Text, 1, Frame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), false);
                                            try
                                            {
                                                for (i_2 = 0; i_2 < WrappedLines.Count; i_2 += 1)
                                                {
                                                    State.Report.TextPrint(WrappedLines.get_Items(i_2).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0);
                                                    if (i_2 > 0)
                                                    {
                                                        AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(Self, ref Frame, 2);
                                                    }
                                                    if (i_2 < WrappedLines.Count - 1)
                                                    {
                                                        State.Report.NewRow(0, Frame);
                                                    }
                                                }

                                                // Only the final grid row gets a closing frame. Its
                                                // variant without a top line is used when the entry
                                                // wrapped over several lines.
                                                if (i == Grid.RowCount())
                                                {
                                                    if (WrappedLines.Count > 1)
                                                    {
                                                        AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref Frame, 2);
                                                    }
                                                    else
                                                    {
                                                        AuditPrint.TAuditPrintout.LastRowRowFrame(Self, ref Frame, 2);
                                                    }
                                                }

                                                // This ends the entry's row with spacing type 3 and
                                                // value 14. The frame is then reset to its first-row
                                                // style, because the next grid row must not inherit
                                                // the continuation or closing borders.
                                                State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 14, Frame);
                                                AuditPrint.TAuditPrintout.InitRowFrame(Self, ref Frame, 2);
                                            }
                                            finally
                                            {
                                                // FreeAndNil needs an object reference. The list is
                                                // passed through a local object and cast back, which
                                                // leaves WrappedLines null before the next row
                                                // allocates a new one.
                                                object WrappedLinesObject = WrappedLines;
                                                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref WrappedLinesObject);
                                                WrappedLines = WrappedLinesObject as TMemoLines;
                                            }
                                        }
                                    }

                                    // This spacing row closes the application section whenever a
                                    // grid exists, even one without rows.
                                    State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 14, null);
                                }
                            }

                            // The post-connection table has three columns: post name, post sum and
                            // period start sum. Headers come from captions 17, 26 and 27, and
                            // caption 15 is the section title.
                            if (TMvRoutineDescriptionFrame.IsPostConnectionsPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                            {
                                State.Report.TextPrint(PrintStrings.get_Strings(15), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)3), 0);
                                State.Report.NewRow(0);
                                Frame.Columns = 3;
                                Frame.get_Cells(0).Borders = (FrameTypesUnit.TBorderSet)11;
                                Frame.get_Cells(1).Borders = (FrameTypesUnit.TBorderSet)13;
                                Frame.get_Cells(2).Borders = (FrameTypesUnit.TBorderSet)15;
                                Frame.get_Cells(2).EndPosition = State.Report.GlueToRightMargin();
                                Frame.get_Cells(0).EndPosition = (int)Math.Round(Frame.get_Cells(2).EndPosition * 0.6);
                                // Column 0 ends at 60 percent of the width and column 1 ends 33
                                // units before the right edge. With a right edge of 200, column 0
                                // ends at 120 and column 1 ends at 167.
                                Frame.get_Cells(1).EndPosition = Frame.get_Cells(2).EndPosition - 33;
                                // The headers are placed at the start of each column: 1, the end
                                // of cell 0 plus 1, and the end of cell 1 plus 1.
                                State.Report.TextPrint(PrintStrings.get_Strings(17), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                State.Report.TextPrint(PrintStrings.get_Strings(26), Frame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                State.Report.TextPrint(PrintStrings.get_Strings(27), Frame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                State.Report.NewRow(0, Frame);
                                // The list lives in State so that GetPostSum can search it. It is
                                // only valid between here and the Free in the finally below. Any
                                // call to GetPostSum outside that window would read a list that is
                                // not there.
                                State.PostGridList = new TObjectList();
                                try
                                {
                                    // Every post sum of the routine is loaded here, once. The loop
                                    // then looks each post up instead of recomputing it.
                                    TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, MvFormItemMd).FillListWithAllPostSums(State.Report.AppStorageUnit, State.PostGridList);
                                    // Connections are built from the posts linked to the process,
                                    // and only entries marked Checked get a row. Unchecked posts
                                    // are skipped silently.
                                    PostConnections = new TPostConnections(State.Report.AppStorageUnit, TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, MvFormItemMd).GetPostsConnectedToProcess());
                                    int PostConnectionCount = PostConnections.PostConnectionCount;
                                    for (i_3 = 0; i_3 < PostConnectionCount; i_3 += 1)
                                    {
                                        PostStr = PostConnections[i_3].Post;
                                        if (PostConnections[i_3].Checked)
                                        {
                                            State.Report.TextPrint(TAccountConnections.GetVisualPostAndName(State.Report.AppStorageUnit, PostStr), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0);
                                            // The post sum is printed at 35 units left of the last
                                            // column's end, minus 1. With a right edge of 200 that
                                            // is position 164. A post missing from PostGridList
                                            // prints as 0.
                                            State.Report.NumberPrint(GetPostSum(ref State, PostStr), Frame.get_Cells(2).EndPosition - 1 - 35, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), (ReportTypesUnit.TTabAlignment)(2), FormatString);
                                            // The period start sum comes from a freshly built
                                            // account grid model for this post, using the account
                                            // type set from GetPostAccountTypeSet. It is rounded
                                            // to a whole number with Math.Round's default to-even
                                            // rule, so 1234.5 gives 1234 and 1235.5 gives 1236.
                                            // The checked conversion to long throws
                                            // OverflowException on values outside its range.
                                            double PeriodStartSum = checked((long)Math.Round(((TFloatMd)(TAccountRowModelCollect.CreateAccountGridModel(TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, State.Report.AppStorageUnit, GetPostAccountTypeSet(ref State, PostStr), PostStr).GetModelWithAddress("periodstartsum-floatedit"))).Value));
                                            State.Report.NumberPrint(PeriodStartSum, (double)Frame.get_Cells(2).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), (ReportTypesUnit.TTabAlignment)(2), FormatString);
                                            State.Report.NewRow(0, Frame);
                                        }
                                    }
                                }
                                finally
                                {
                                    State.PostGridList.Free();
                                }

                                // The post section ends with spacing value 23, as the other major
                                // sections do.
                                State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 23, null);
                            }

                            if (TMvRoutineDescriptionFrame.IsPrevSpecialRiskPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                            {

                                AccountsManagerSpecialRisks = new TStringList();
                                try
                                {
                                    // Inherent special risks for the group-sorted forms and the
                                    // posts connected to the process are rendered into plain
                                    // strings. Group heading lines start with "** ", and the other
                                    // lines are risk text.
                                    TRisk_Frame.GetRisksByRiskTypeStrList(State.Report.AppStorageUnit, TRiskTypes.rtInherentSpecRisk, TMvCompanyDescriptionModel.GetGroupSortedFormList(State.Report.AppStorageUnit), TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, MvFormItemMd).GetPostsConnectedToProcess(), false, "").FillControl(State.Report.AppStorageUnit, AccountsManagerSpecialRisks, false, false, true, true, false);
                                    if (AccountsManagerSpecialRisks.Count > 0)
                                    {
                                        State.Report.TextPrint(PrintStrings.get_Strings(19), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)3), 0);
                                        State.Report.NewRow(0);
                                        int RiskCount = AccountsManagerSpecialRisks.Count;
                                        for (i = 0; i < RiskCount; i += 1)
                                        {
                                            // Pos is 1-based, so a result of 1 means the line
                                            // starts with "** ". That prefix marks a group
                                            // heading.
                                            if (Elrevia.Delphi.Units.System.Pos("** ", AccountsManagerSpecialRisks.get_Strings(i)) == 1)
                                            {
                                                // A gap is placed before every heading except the
                                                // first one, so the section title is not followed by
                                                // extra space.
                                                if (i != 0)
                                                {
                                                    State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 6, null);
                                                }

                                                MEMO_Text = AccountsManagerSpecialRisks.get_Strings(i);
                                                // The three-character "** " prefix is stripped
                                                // before printing. For example, "** Sales" prints as
                                                // "Sales".
                                                MEMO_Text = MEMO_Text.Remove(0, 3);
                                                State.Report.TextPrint(MEMO_Text, 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                                State.Report.NewRow(0);
                                            }
                                            else
                                            {
                                                // Ordinary risk lines are wrapped across the full
                                                // width from 0 to the right margin.
                                                State.Report.LongTextPrint(AccountsManagerSpecialRisks.get_Strings(i), 0, State.Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0, 0);
                                            }
                                        }

                                        State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 23, null);
                                    }
                                    else
                                    {
                                        // With no risks, the heading is not printed.
                                        // RePrintEmptyLines is called instead, followed by the
                                        // usual section spacing.
                                        State.Report.RePrintEmptyLines();
                                        State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 23, null);
                                    }
                                }
                                finally
                                {
                                    ((TStrings)AccountsManagerSpecialRisks).Free();
                                }
                            }

                            // The WCGW section is bracketed by AnythingInFieldsBegin and
                            // AnythingInFieldsEnd. The end call sits in a finally, so the bracket
                            // closes even if printing throws.
                            if (TMvRoutineDescriptionFrame.IsWcgwPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                            {
                                State.Report.AnythingInFieldsBegin();
                                try
                                {
                                    State.Report.TextPrint(PrintStrings.get_Strings(4), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)3), 0);
                                    State.Report.NewRow(0);
                                    // The flag decides between a structured table built from the
                                    // walk-through model and a single free-text memo read from
                                    // BasicAddress/wcgw-text.
                                    if (((TBoolMd)(RoutineDescriptionModel.FindModel("wcgw-use-action-list", false))).Value)
                                    {
                                        if (WalkThroughProcessModel != null)
                                        {
                                            // The table has three columns, ending at 60 percent of
                                            // the width, 20 units before the right edge, and at
                                            // the right edge. With a right edge of 200 they end at
                                            // 120, 180 and 200, and the X mark lands at 181 + 8 =
                                            // 189.
                                            Frame.Columns = 3;
                                            Frame.get_Cells(0).Borders = (FrameTypesUnit.TBorderSet)11;
                                            Frame.get_Cells(1).Borders = (FrameTypesUnit.TBorderSet)11;
                                            Frame.get_Cells(2).Borders = (FrameTypesUnit.TBorderSet)15;
                                            Frame.get_Cells(2).EndPosition = State.Report.GlueToRightMargin();
                                            Frame.get_Cells(0).EndPosition = (int)Math.Round(Frame.get_Cells(2).EndPosition * 0.6);
                                            Frame.get_Cells(1).EndPosition = Frame.get_Cells(2).EndPosition - 20;
                                            State.Report.TextPrint(PrintStrings.get_Strings(5), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                            State.Report.TextPrint(PrintStrings.get_Strings(6), Frame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                            State.Report.TextPrint(PrintStrings.get_Strings(7), Frame.get_Cells(1).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                            State.Report.NewRow(0, Frame);
                                            int WcgwCount = WalkThroughProcessModel.WcgwCount;
                                            // Items are walked in model order. Items that are
                                            // switched off are skipped without leaving a row.
                                            for (i_3 = 0; i_3 < WcgwCount; i_3 += 1)
                                            {
                                                // Every item starts from the closing, no-top-line
                                                // frame style. The item is thus drawn as a
                                                // continuation of the table rather than with its own
                                                // top rule.
                                                AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref Frame, 3);
                                                Wcgw = WalkThroughProcessModel.get_Wcgws(i_3);
                                                if (Wcgw.IsOn)
                                                {
                                                    // The right column gets an X when the item has
                                                    // controls in the company, and a blank otherwise.
                                                    if (WalkThroughProcessModel.HasWcgwControlsInCompany(Wcgw))
                                                    {
                                                        State.Report.TextPrint("X", Frame.get_Cells(1).EndPosition + 1 + 8, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0, -1, null, true);
                                                    }
                                                    else
                                                    {
                                                        State.Report.TextPrint(" ", Frame.get_Cells(1).EndPosition + 1 + 8, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0, -1, null, true);
                                                    }

                                                    WrappedLines = State.Report.LongTextSplit(Wcgw.Text, 1, Frame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), false);
                                                    // The middle column lists the post types for the
                                                    // item's account claim refs. It is wrapped to the
                                                    // space between the end of cell 0 and the end of
                                                    // cell 1.
                                                    PostListLines = State.Report.LongTextSplit(TAuditStepHandler.GetPostTypeListText(State.Report.AppStorageUnit, WalkThroughProcessModel.PostTypeRef, Wcgw.AccountClaimRefs), Frame.get_Cells(0).EndPosition + 1, Frame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), false);
                                                    try
                                                    {
                                                        // The loop runs as many times as the longer of the
                                                        // two wrapped lists, and each column prints only
                                                        // while it still has lines. With 3 text lines and 1
                                                        // post line there are three passes: the post line
                                                        // appears only on the first, and new rows start
                                                        // after passes 0 and 1.
                                                        for (i_2 = 0; i_2 < WrappedLines.Count || i_2 < PostListLines.Count; i_2 += 1)
                                                        {
                                                            if (i_2 < WrappedLines.Count)
                                                            {
                                                                State.Report.TextPrint(WrappedLines.get_Items(i_2).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0, -1, null, true);
                                                            }

                                                            if (i_2 < PostListLines.Count)
                                                            {
                                                                State.Report.TextPrint(PostListLines.get_Items(i_2).JustGetText(), Frame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0, -1, null, true);
                                                            }

                                                            // When either column wrapped, every line of the item
                                                            // uses the continuation frame, including its first.
                                                            // Single-line items keep the closing style set
                                                            // before the item.
                                                            if (WrappedLines.Count > 1 || PostListLines.Count > 1)
                                                            {
                                                                AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(Self, ref Frame, 3);
                                                            }

                                                            if (i_2 < WrappedLines.Count - 1 || i_2 < PostListLines.Count - 1)
                                                            {
                                                                State.Report.NewRow(0, Frame);
                                                            }
                                                        }

                                                        // The closing style is set again before the row is
                                                        // ended with spacing value 14. The next item
                                                        // therefore starts under a closed row.
                                                        AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref Frame, 3);
                                                        State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 14, Frame);
                                                    }
                                                    finally
                                                    {
                                                        // Both wrapped lists are freed and set to null
                                                        // whether printing succeeded or not.
                                                        object WrappedLinesObject = WrappedLines;
                                                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref WrappedLinesObject);
                                                        WrappedLines = WrappedLinesObject as TMemoLines;
                                                        object PostListLinesObject = PostListLines;
                                                        Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref PostListLinesObject);
                                                        PostListLines = PostListLinesObject as TMemoLines;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The action-list flag is on but the form has no
                                            // walk-through process. No table can be built, so
                                            // RePrintEmptyLines is called instead.
                                            State.Report.RePrintEmptyLines();
                                        }
                                    }
                                    else
                                    {
                                        // In free-text mode the memo prints without a caption, and
                                        // only when it is not empty.
                                        MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "wcgw-text"))).Value;
                                        if (!string.IsNullOrEmpty(MEMO_Text))
                                        {
                                            State.Report.PrintMemo("", MEMO_Text);
                                        }
                                    }

                                    State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 23, null);
                                }
                                finally
                                {
                                    State.Report.AnythingInFieldsEnd();
                                }
                            }

                            // This bracket spans the internal-control heading and all of its
                            // subsections. It is closed just before the frame is freed.
                            State.Report.AnythingInFieldsBegin();

                            // Caption 8 heads the internal-control block. It is printed even when
                            // the options bit below turns the detail off.
                            State.Report.TextPrint(PrintStrings.get_Strings(8), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)3), 0);
                            State.Report.NewRow(0);
                            // Bit 32 of the report options switches the whole internal-control
                            // detail on or off. When the bit is clear, RePrintEmptyLines is called
                            // instead.
                            if (((byte)State.Report.Settings.Options & 32) != 0)
                            {
                                if (TMvRoutineDescriptionFrame.IsInternalControlForSrPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                                {
                                    State.Report.AnythingInFieldsBegin();
                                    try
                                    {
                                        // The special-risk control memo is printed here only when
                                        // the routine model's controls-use-action-list flag is
                                        // true.
                                        if (((TBoolMd)(RoutineDescriptionModel.FindModel("controls-use-action-list", false))).Value)
                                        {
                                            MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "ctrls-with-special-risk-memo"))).Value;
                                            if (!string.IsNullOrEmpty(MEMO_Text))
                                            {
                                                // Caption 23 is printed only when the caption list
                                                // has more than 23 entries. The text still prints
                                                // without it.
                                                if (PrintStrings.Count > 23)
                                                {
                                                    State.Report.TextPrint(PrintStrings.get_Strings(23), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                                }

                                                State.Report.NewRow(0);
                                                if (!string.IsNullOrEmpty(MEMO_Text))
                                                {
                                                    State.Report.PrintMemo("", MEMO_Text);
                                                }

                                                State.Report.NewRow(0);
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        State.Report.AnythingInFieldsEnd();
                                    }
                                }

                                // The free-text special-risk control block applies only to
                                // routines whose Id is exactly SALE, STOCK or OTHER. The
                                // comparison is ordinal and case-sensitive.
                                if (string.Equals(RoutineDescriptionModel.Id, "SALE") || string.Equals(RoutineDescriptionModel.Id, "STOCK") || string.Equals(RoutineDescriptionModel.Id, "OTHER"))
                                {
                                    // Unlike the check above, this flag is read through MM by
                                    // address. The block prints only when that flag is false.
                                    ControlsUseActionList = MM.GetModelWithAddress(BasicAddress + "/" + "controls-use-action-list");
                                    if (!ControlsUseActionList.ValueAsBoolean())
                                    {
                                        // Caption 24 is printed only when the caption list has
                                        // more than 24 entries.
                                        if (PrintStrings.Count > 24)
                                        {
                                            State.Report.TextPrint(PrintStrings.get_Strings(24), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                        }

                                        State.Report.NewRow(0);
                                        MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "ctrls-with-special-risk-text"))).Value;
                                        if (!string.IsNullOrEmpty(MEMO_Text))
                                        {
                                            State.Report.PrintMemo("", MEMO_Text);
                                        }

                                        State.Report.NewRow(0);
                                    }
                                }

                                // This subsection lists normal-risk controls together with their
                                // control type.
                                if (TMvRoutineDescriptionFrame.IsInternalControlForNormalRiskPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                                {
                                    // Control references are collected across all active items
                                    // with duplicates removed, so a control shared by several
                                    // items prints once. With no WalkThroughProcessModel, no
                                    // references are collected.
                                    int WcgwCount = WalkThroughProcessModel != null ? WalkThroughProcessModel.WcgwCount : 0;
                                    // The loop runs zero times when WalkThroughProcessModel is
                                    // null. WcgwControlRefsList then stays empty, so the table
                                    // below prints headers only and FindCtrlRef is never called.
                                    for (i_3 = 0; i_3 < WcgwCount; i_3 += 1)
                                    {
                                        Wcgw = WalkThroughProcessModel.get_Wcgws(i_3);
                                        if (Wcgw.IsOn)
                                        {
                                            int CtrlRefCount = Wcgw.CtrlRefs.Count;
                                            for (Index = 0; Index < CtrlRefCount; Index += 1)
                                            {
                                                // IndexOf returns -1 when the reference is absent,
                                                // and the first-seen order is kept. Items A with c1
                                                // and c2 and B with c2 and c3 give the list c1, c2,
                                                // c3.
                                                if (WcgwControlRefsList.IndexOf(Wcgw.CtrlRefs.get_Strings(Index)) == -1)
                                                {
                                                    WcgwControlRefsList.Add(Wcgw.CtrlRefs.get_Strings(Index));
                                                }
                                            }
                                        }
                                    }

                                    State.Report.AnythingInFieldsBegin();
                                    try
                                    {
                                        // The table has two columns: the control text up to 70
                                        // percent of the width, and the type of control up to the
                                        // right margin. With a right edge of 200, cell 0 ends at
                                        // 140.
                                        Frame.Columns = 2;
                                        Frame.get_Cells(0).Borders = (FrameTypesUnit.TBorderSet)11;
                                        Frame.get_Cells(1).Borders = (FrameTypesUnit.TBorderSet)15;
                                        Frame.get_Cells(1).EndPosition = State.Report.GlueToRightMargin();
                                        Frame.get_Cells(0).EndPosition = (int)Math.Round(Frame.get_Cells(1).EndPosition * 0.7);
                                        State.Report.TextPrint(PrintStrings.get_Strings(9), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                        State.Report.TextPrint(PrintStrings.get_Strings(10), Frame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)8), 0);
                                        State.Report.NewRow(0, Frame);
                                        int ControlRefCount = WcgwControlRefsList.Count;
                                        for (i_3 = 0; i_3 < ControlRefCount; i_3 += 1)
                                        {
                                            AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref Frame, 2);
                                            // References that cannot be found, are switched off,
                                            // or are flagged as special risk are skipped. Only
                                            // active normal-risk controls get a row.
                                            WcgwControlRef = WalkThroughProcessModel.FindCtrlRef(WcgwControlRefsList.get_Strings(i_3));
                                            if ((WcgwControlRef != null) && WcgwControlRef.IsOn && !WcgwControlRef.SpecialRisk)
                                            {
                                                WrappedLines = State.Report.LongTextSplit(WcgwControlRef.Text, 1, Frame.get_Cells(0).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), false);
                                                // The right column shows the display string for the
                                                // control's type and is wrapped to that column's
                                                // width.
                                                PostListLines = State.Report.LongTextSplit(TCtrlMd.TypeOfControlStr(TCtrlMd.CtrlMdFactory.Display, WcgwControlRef.TypeOfControl, false), Frame.get_Cells(0).EndPosition + 1, Frame.get_Cells(1).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), false);
                                                try
                                                {
                                                    // This uses the same two-column wrapping as the WCGW
                                                    // table. The longer list sets the number of rows,
                                                    // and the continuation frame is used whenever either
                                                    // side wrapped.
                                                    for (i_2 = 0; i_2 < WrappedLines.Count || i_2 < PostListLines.Count; i_2 += 1)
                                                    {
                                                        if (i_2 < WrappedLines.Count)
                                                        {
                                                            State.Report.TextPrint(WrappedLines.get_Items(i_2).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0, -1, null, true);
                                                        }

                                                        if (i_2 < PostListLines.Count)
                                                        {
                                                            State.Report.TextPrint(PostListLines.get_Items(i_2).JustGetText(), Frame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), 0, -1, null, true);
                                                        }

                                                        if (WrappedLines.Count > 1 || PostListLines.Count > 1)
                                                        {
                                                            AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(Self, ref Frame, 2);
                                                        }

                                                        if (i_2 < WrappedLines.Count - 1 || i_2 < PostListLines.Count - 1)
                                                        {
                                                            State.Report.NewRow(0, Frame);
                                                        }
                                                    }

                                                    // Each control is closed with the no-top-line style
                                                    // and ended with spacing value 14 before the next
                                                    // reference.
                                                    AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(Self, ref Frame, 2);
                                                    State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 14, Frame);
                                                }
                                                finally
                                                {
                                                    // Both wrapped lists are released and set to null
                                                    // even if printing throws.
                                                    object WrappedLinesObject = WrappedLines;
                                                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref WrappedLinesObject);
                                                    WrappedLines = WrappedLinesObject as TMemoLines;
                                                    object PostListLinesObject = PostListLines;
                                                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref PostListLinesObject);
                                                    PostListLines = PostListLinesObject as TMemoLines;
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        State.Report.AnythingInFieldsEnd();
                                    }
                                }
                            }
                            else
                            {
                                // With option bit 32 clear, the internal-control detail is
                                // replaced by RePrintEmptyLines.
                                State.Report.RePrintEmptyLines();
                            }

                            // This ends the internal-control block with the standard section
                            // spacing of 23.
                            State.Report.NewRow((ReportTypesUnit.TRowSpacing)3, 23, null);


                            State.Report.AnythingInFieldsEnd();
                        }
                        finally
                        {
                            // The frame is freed here, so the memos that follow must not use it.
                            Frame.Free();
                        }


                        // The trailing memos print in a fixed order: special-risk controls,
                        // walk-through, conclusion and observations, each skipped when empty. This
                        // special-risk memo prints with caption 24 regardless of option bit 32 and
                        // of the action-list flag checked above.
                        MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "ctrls-with-special-risk-memo"))).Value;
                        if (!string.IsNullOrEmpty(MEMO_Text))
                        {
                            State.Report.PrintMemo(PrintStrings.get_Strings(24), MEMO_Text);
                        }

                        // The walk-through memo uses caption 11.
                        MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "walk-through-text"))).Value;
                        if (!string.IsNullOrEmpty(MEMO_Text))
                        {
                            State.Report.PrintMemo(PrintStrings.get_Strings(11), MEMO_Text);
                        }

                        // The conclusion-of-tests memo uses caption 13.
                        MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion-of-tests"))).Value;
                        if (!string.IsNullOrEmpty(MEMO_Text))
                        {
                            State.Report.PrintMemo(PrintStrings.get_Strings(13), MEMO_Text);
                        }

                        // The observations text is read first, but it prints only when the
                        // connect-observation panel is on as well. It uses caption 14.
                        MEMO_Text = ((TStrMd)(State.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "observations"))).Value;
                        if (!string.IsNullOrEmpty(MEMO_Text))
                        {
                            if (TMvRoutineDescriptionFrame.IsConnectObservationPanelOn(TMvRoutineDescriptionFrame.FrameClassRef.Instance, State.Report.AppStorageUnit, RoutineDescriptionModel))
                            {
                                State.Report.PrintMemo(PrintStrings.get_Strings(14), MEMO_Text);
                            }
                        }
                    }
                }
                finally
                {
                    ((TStrings)PrintStrings).Free();
                    ((TStrings)WcgwControlRefsList).Free();
                }
                // The attachment list is printed after the caption list and the control-ref list
                // are freed. This happens whenever GetHasData is true, even if the caption file
                // failed to load.
                State.Report.PrintAttachmentList(MvFormItemMd);
            }

            ((TFormatFieldData)FormatString).Free();
        }

        /// <summary>
        /// This is the override the printout framework calls for each form. It always passes the
        /// routine-description prototype as the print target.
        /// </summary>
        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(TPrintRoutineDescription.PrintTarget.routineDescriptionPrototype, BasicAddress, MvFormItemMd, Report);
        }

        /// <summary>
        /// Forces the unit-level class constructor to run before this class is first used, so
        /// anything it sets up is ready for the printing methods.
        /// </summary>
        static TPrintRoutineDescription()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintRoutineDescriptionUnit.Units.PrintRoutineDescriptionUnit).TypeHandle);
        }

        /// <summary>
        /// All construction is left to the base printout, which receives the report name, storage
        /// unit, form model and form address unchanged.
        /// </summary>
        public TPrintRoutineDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// Converts a post's single account type into the set type that CreateAccountGridModel
        /// expects. Balance maps to pacBalance and income maps to pacIncome. Any other type gives
        /// the empty set 0.
        /// </summary>
        private static TPostAccountTypeSet GetPostAccountTypeSet([In] ref RoutineDescriptionPrintState State, string PostId)
        {
            TPostAccountTypeSet Result = 0;
            if (TMvWorkPaperModel.GetPostAccountType(TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, State.Report.AppStorageUnit, PostId) == TPostAccountType.pacBalance)
                Result = TPostAccountTypeSet.pacBalance;
            else if (TMvWorkPaperModel.GetPostAccountType(TMvWorkPaperModel.MvWorkPaperModelFactory.PostAccountLookup, State.Report.AppStorageUnit, PostId) == TPostAccountType.pacIncome)
                Result = TPostAccountTypeSet.pacIncome;
            return Result;
        }

        /// <summary>
        /// Linear search of PostGridList for the first entry whose Post matches PostStr
        /// case-insensitively, returning its Sum. It returns 0 when there is no match or the list
        /// is empty. It must only be called while the post-connection section holds PostGridList.
        /// </summary>
        private static double GetPostSum([In] ref RoutineDescriptionPrintState State, [In] string PostStr)
        {
            double Result = 0;
            int PostSumCount = State.PostGridList.Count;
            for (int i = 0; i < PostSumCount; i++)
            {
                if (Elrevia.Vcl.Units.SysUtils.AnsiSameText((State.PostGridList.get_Items(i) as TPostSum).Post, PostStr))
                {
                    Result = (State.PostGridList.get_Items(i) as TPostSum).Sum;
                    break;
                }
            }
            return Result;
        }

    }
}
