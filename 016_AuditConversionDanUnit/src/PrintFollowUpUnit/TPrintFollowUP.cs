/*
 * Prints an audit follow-up form as up to three bordered tables plus a closing memo into an audit
 * printout. The header texts and the memo caption are read from the text file "FollowUp.txt".
 * PrintBodyContent hands off to PrintBodyContentToReport, which looks up three grid models on the
 * form and passes each grid's column models to PrintTable. PrintTable lays out five or six frame
 * cells from the report's right margin and splits each cell's text into wrapped lines. It then
 * prints a framed header block and one or more report rows per grid record. PrintMemo finally
 * prints the summation text under the first line of the file, which serves as its caption.
 */
namespace PrintFollowUpUnit {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using MemoTextSplitUnit;
    using CyveviaRowFrameUnit;
    using MvModelUnit;
    
    
    public partial class TPrintFollowUP : AuditPrint.TAuditMvPrintout {
        /// <summary>
        /// Builds the whole follow-up body in a fixed order: audit-note table, management-letter
        /// table, modification table, then the summation memo. All four parts share one string list
        /// of captions loaded from "FollowUp.txt". Each grid's "caption" column goes first in the
        /// argument list, so it lands in PrintTable's first cell. The 30-unit leading cell
        /// therefore holds the caption column, not the note column.
        /// </summary>
        internal static void PrintBodyContentToReport(TPrintFollowUP.FollowUpPrintContext Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
            TGridMd G;
            TStringList StringList;
            // The list is created before the try block, so the finally below can always free it,
            // even when a lookup or a print call throws.
            StringList = new TStringList();
            try {
                TColMd CaptionCol;
                TColMd Col1Md;
                TColMd Col2Md;
                TColMd Col3Md;
                TColMd Col4Md;
                TColMd Col5Md;
                ModelNode FormMd;
                // All later FindModel lookups run against this form model. The grids and the memo
                // must exist under the form at BasicAddress.
                FormMd = Report.ModelManager.GetModelWithAddress(BasicAddress);
                // After loading, index 0 is the memo caption used at the end of this method.
                // Indices 1 to 5 are header texts that PrintTable reads only when the list has
                // more than five entries.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "FollowUp.txt");
                // This grid has no edit column, so the sixth column argument is null further down.
                // That null makes PrintTable pick its five-cell layout.
                G = ((TGridMd)(FormMd.FindModel("followup-endless", false)));
                CaptionCol = ((TColMd)(G.GetModelWithAddress("caption")));
                Col1Md = ((TColMd)(G.GetModelWithAddress("col-note")));
                Col2Md = ((TColMd)(G.GetModelWithAddress("col-ref")));
                Col3Md = ((TColMd)(G.GetModelWithAddress("col-status")));
                Col4Md = ((TColMd)(G.GetModelWithAddress("col-clear")));
                // A null here becomes PrintTable's aCol6Md, which switches HasClearCol off.
                Col5Md = null;
                PrintTable(Self, CaptionCol, Col1Md, Col2Md, Col3Md, Col4Md, Col5Md, StringList, G.RowCount(), Report, "Revisornotat");
                // This is the only grid with six columns. Passing a non-null Col5Md gives it the
                // six-cell layout, with the edit column placed between ref and status.
                G = ((TGridMd)(FormMd.FindModel("followup-endless-managment", false)));
                CaptionCol = ((TColMd)(G.GetModelWithAddress("caption")));
                Col1Md = ((TColMd)(G.GetModelWithAddress("col-note")));
                Col2Md = ((TColMd)(G.GetModelWithAddress("col-ref")));
                Col3Md = ((TColMd)(G.GetModelWithAddress("col-edit")));
                Col4Md = ((TColMd)(G.GetModelWithAddress("col-status")));
                Col5Md = ((TColMd)(G.GetModelWithAddress("col-clear")));
                PrintTable(Self, CaptionCol, Col1Md, Col2Md, Col3Md, Col4Md, Col5Md, StringList, G.RowCount(), Report, "Brev til ledelse");
                // This grid uses the same five-column shape as the first grid, with no edit
                // column.
                G = ((TGridMd)(FormMd.FindModel("followup-endless-modified", false)));
                CaptionCol = ((TColMd)(G.GetModelWithAddress("caption")));
                Col1Md = ((TColMd)(G.GetModelWithAddress("col-note")));
                Col2Md = ((TColMd)(G.GetModelWithAddress("col-ref")));
                Col3Md = ((TColMd)(G.GetModelWithAddress("col-status")));
                Col4Md = ((TColMd)(G.GetModelWithAddress("col-clear")));
                Col5Md = null;
                PrintTable(Self, CaptionCol, Col1Md, Col2Md, Col3Md, Col4Md, Col5Md, StringList, G.RowCount(), Report, "Modifikation/fremhævelse");
                // The memo is printed only when the file gave at least one line, because its
                // caption is entry 0. With an empty list, the summation text is not printed at
                // all.
                if ((StringList.Count > 0)) {
                    PrintMemo(Self, FormMd, StringList.get_Strings(0), "followup-summation", Report);
                }
            }
            finally {
                StringList.Free();
            }
        }
        
        /// <summary>
        /// Prints an optional caption line and then the wrapped text of one string model, all
        /// between AnythingInFieldsBegin and AnythingInFieldsEnd. The Self argument is not read
        /// here.
        /// </summary>
        internal static void PrintMemo(TPrintFollowUP.FollowUpPrintContext Self, ModelNode FormMd, string Caption, [In()] string MemoAddr, AuditPrint.TAuditMvPrintout Report) {
            TStrMd MemoMd;
            // Each Begin call is matched by the End call at the bottom of the method. The caption
            // and memo branches in between do not return early, so that pairing holds on every
            // path.
            Report.AnythingInFieldsBegin();
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsAfter1and3QuartersLine, 14, null);
            // An empty or null caption skips both the caption text and its extra row advance. The
            // memo then starts right after the first new row.
            if (!string.IsNullOrEmpty(Caption)) {
                Report.TextPrint(Caption, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                Report.NewRow(ReportTypesUnit.TRowSpacing.rsAfter1and3QuartersLine, 14, null);
            }
            // A model that is missing, or whose value is not a string, leaves MemoMd null, and the
            // memo text is then skipped. A model of another type would throw at this cast instead.
            MemoMd = ((TStrMd)(FormMd.FindModel(MemoAddr, false)));
            if (MemoMd != null) {
                // The text is wrapped between horizontal positions 0 and 160 in the normal font,
                // with normal line spacing.
                Report.LongTextPrint(MemoMd.Value, 0, 160, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), ReportTypesUnit.TRowSpacing.rsNormalLine, 0);
            }
            Report.AnythingInFieldsEnd();
        }
        
        /// <summary>
        /// Prints one titled table whose records come from the given column models. Each record's
        /// cells are split into wrapped lines, and the record takes as many report rows as its
        /// tallest cell. aCol6Md decides between the five-cell and six-cell layouts. aNumberOfRows
        /// is the grid's row count. StringList supplies the header texts.
        /// </summary>
        internal static void PrintTable(TPrintFollowUP.FollowUpPrintContext Self, TColMd aCol1Md, TColMd aCol2Md, TColMd aCol3Md, TColMd aCol4Md, TColMd aCol5Md, TColMd aCol6Md, TStringList StringList, int aNumberOfRows, AuditPrint.TAuditMvPrintout Report, string sCaption) {
            int I;
            int N;
            int UpperLimit;
            bool HasClearCol;
            TCyveviaRowFrame Frame1;
            TMemoLines C1Lines;
            TMemoLines C2Lines;
            TMemoLines C3Lines;
            TMemoLines C4Lines;
            TMemoLines C5Lines;
            TMemoLines C6Lines;
            TMemoLines HeaderCLines;
            string ValuePtr;
            string ValuePtr1;
            string ValuePtr2;
            string ValuePtr3;
            string ValuePtr4;
            string ValuePtr5;
            // When there are zero rows, nothing is printed at all: no caption, no header and no
            // trailing spacing row.
            if ((aNumberOfRows != 0)) {
                // Only the sixth column model decides the layout. Every later branch on
                // HasClearCol (cell count, header row, sixth text cell, borders) follows from this
                // one test.
                HasClearCol = (aCol6Md != null);
                Frame1 = new TCyveviaRowFrame();
                C1Lines = null;
                C2Lines = null;
                C3Lines = null;
                C4Lines = null;
                C5Lines = null;
                TMemoLines HeaderA1Lines = null;
                TMemoLines HeaderA2Lines = null;
                TMemoLines HeaderA3Lines = null;
                TMemoLines HeaderA4Lines = null;
                TMemoLines HeaderA5Lines = null;
                C6Lines = null;
                HeaderCLines = null;
                try {
                    // Cell widths are only assigned when the first column model is present. Every
                    // later EndPosition read depends on this layout.
                    if ((aCol1Md != null)) {
                        if (HasClearCol) {
                            // Cell 0 ends at 30, and cells 1 to 3 are each 20% of the right margin
                            // wide. Cell 4 is 30 wide, and cell 5 runs to the right margin. With a
                            // margin of 200, the ends are 30, 70, 110, 150, 180 and 200.
                            Frame1.Columns = 6;
                            Frame1.get_Cells(0).EndPosition = 30;
                            // Math.Round uses banker's rounding here, so a width of x.5 rounds to
                            // the even neighbour. The checked cast throws OverflowException
                            // instead of wrapping if the product leaves the int range.
                            Frame1.get_Cells(1).EndPosition = (Frame1.get_Cells(0).EndPosition + checked((int)(global::System.Math.Round((Report.GlueToRightMargin() * 0.2)))));
                            Frame1.get_Cells(2).EndPosition = (Frame1.get_Cells(1).EndPosition + checked((int)(global::System.Math.Round((Report.GlueToRightMargin() * 0.2)))));
                            Frame1.get_Cells(3).EndPosition = (Frame1.get_Cells(2).EndPosition + checked((int)(global::System.Math.Round((Report.GlueToRightMargin() * 0.2)))));
                            Frame1.get_Cells(4).EndPosition = (Frame1.get_Cells(3).EndPosition + 30);
                            Frame1.get_Cells(5).EndPosition = Report.GlueToRightMargin();
                            // Before the header prints, every cell gets top and left borders. The
                            // last cell also gets a right border, which closes the table's right
                            // edge.
                            Frame1.get_Cells(0).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(1).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(2).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(3).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(5).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                        }
                        else {
                            // Cell 0 ends at 30, and cells 1 and 2 are each 30% of the right
                            // margin. Cell 3 is 30 wide, and cell 4 runs to the margin. With a
                            // margin of 205, 61.5 rounds to 62, giving ends 30, 92, 154, 184 and
                            // 205.
                            Frame1.Columns = 5;
                            Frame1.get_Cells(0).EndPosition = 30;
                            Frame1.get_Cells(1).EndPosition = (Frame1.get_Cells(0).EndPosition + checked((int)(global::System.Math.Round((Report.GlueToRightMargin() * 0.3)))));
                            Frame1.get_Cells(2).EndPosition = (Frame1.get_Cells(1).EndPosition + checked((int)(global::System.Math.Round((Report.GlueToRightMargin() * 0.3)))));
                            Frame1.get_Cells(3).EndPosition = (Frame1.get_Cells(2).EndPosition + 30);
                            Frame1.get_Cells(4).EndPosition = Report.GlueToRightMargin();
                            Frame1.get_Cells(0).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(1).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(2).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(3).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                        }
                    }
                    // The header block needs entries 1 to 5, so it is skipped unless the list
                    // holds at least six strings. Entry 0 belongs to the memo caption in
                    // PrintBodyContentToReport.
                    if ((StringList.Count > 5)) {
                        int MaxCount;
                        MaxCount = 0;
                        if (HasClearCol) {
                            // Each header text is wrapped to fit its own cell, from that cell's
                            // start to its EndPosition. The first cell starts at 1. The second
                            // starts at cell 0's EndPosition, while its text is later printed one
                            // unit to the right of that.
                            HeaderA1Lines = Report.LongTextSplit(StringList.get_Strings(1), 1, (Frame1.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            HeaderA2Lines = Report.LongTextSplit(StringList.get_Strings(2), Frame1.get_Cells(0).EndPosition, (Frame1.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            HeaderA3Lines = Report.LongTextSplit(StringList.get_Strings(3), (Frame1.get_Cells(1).EndPosition + 1), ((Frame1.get_Cells(2).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            // In the six-cell layout, the fourth header (above the edit column) is
                            // this fixed text rather than a file entry. File entries 4 and 5 shift
                            // to the fifth and sixth cells.
                            HeaderA4Lines = Report.LongTextSplit("Redigeret tekst til brev", (Frame1.get_Cells(2).EndPosition + 1), ((Frame1.get_Cells(3).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            HeaderA5Lines = Report.LongTextSplit(StringList.get_Strings(4), (Frame1.get_Cells(3).EndPosition + 1), ((Frame1.get_Cells(4).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            // The expression (EndPosition + 1) - 1 is just the cell's own
                            // EndPosition, used as the right edge for wrapping.
                            HeaderCLines = Report.LongTextSplit(StringList.get_Strings(5), (Frame1.get_Cells(4).EndPosition + 1), ((Frame1.get_Cells(5).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            // MaxCount ends as the largest line count among the header cells,
                            // which is the number of header rows printed. For example, line counts
                            // 1, 2, 3, 1, 1 and 2 give MaxCount 3.
                            UpdateMaxCount(HeaderA1Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA2Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA3Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA4Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA5Lines, ref MaxCount);
                            UpdateMaxCount(HeaderCLines, ref MaxCount);
                        }
                        else {
                            // Five-cell layout: file entries 1 to 5 map straight onto cells 0 to
                            // 4, and HeaderCLines stays null.
                            HeaderA1Lines = Report.LongTextSplit(StringList.get_Strings(1), 1, (Frame1.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            HeaderA2Lines = Report.LongTextSplit(StringList.get_Strings(2), Frame1.get_Cells(0).EndPosition, (Frame1.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            HeaderA3Lines = Report.LongTextSplit(StringList.get_Strings(3), (Frame1.get_Cells(1).EndPosition + 1), ((Frame1.get_Cells(2).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            HeaderA4Lines = Report.LongTextSplit(StringList.get_Strings(4), (Frame1.get_Cells(2).EndPosition + 1), ((Frame1.get_Cells(3).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            HeaderA5Lines = Report.LongTextSplit(StringList.get_Strings(5), (Frame1.get_Cells(3).EndPosition + 1), ((Frame1.get_Cells(4).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), true);
                            UpdateMaxCount(HeaderA1Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA2Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA3Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA4Lines, ref MaxCount);
                            UpdateMaxCount(HeaderA5Lines, ref MaxCount);
                        }
                        // The table title prints on its own row without a frame, and only when
                        // some header text produced at least one line.
                        if ((MaxCount > 0)) {
                            Report.TextPrint(sCaption, 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            Report.NewRow(ReportTypesUnit.TRowSpacing.rsAfter1and3QuartersLine, 14, null);
                        }
                        // Prints one framed header row per wrapped line index, for MaxCount rows
                        // in total.
                        for (N = 0, UpperLimit = (MaxCount - 1); N <= UpperLimit; N = (N + 1)) {
                            // The first header row keeps the top borders from the layout step.
                            // From the second row on, every cell draws a bottom border instead.
                            if ((N == 1)) {
                                Frame1.get_Cells(0).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                Frame1.get_Cells(1).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                Frame1.get_Cells(2).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                Frame1.get_Cells(3).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                if (HasClearCol) {
                                    Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                    Frame1.get_Cells(5).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                                }
                                else {
                                    Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                                }
                            }
                            // A cell with no line at this index, or a blank line, still gets an
                            // empty string printed at the cell's position. Only then does the
                            // method go on to the next column.
                            if (((HeaderA1Lines.Count > N) 
                                        && (Elrevia.Vcl.Units.SysUtils.Trim(HeaderA1Lines.get_Items(N).JustGetText()) != ""))) {
                                Report.TextPrint(HeaderA1Lines.get_Items(N).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            else {
                                Report.TextPrint("", 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            if (((HeaderA2Lines.Count > N) 
                                        && (Elrevia.Vcl.Units.SysUtils.Trim(HeaderA2Lines.get_Items(N).JustGetText()) != ""))) {
                                Report.TextPrint(HeaderA2Lines.get_Items(N).JustGetText(), (Frame1.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            else {
                                Report.TextPrint("", (Frame1.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            if (((HeaderA3Lines.Count > N) 
                                        && (Elrevia.Vcl.Units.SysUtils.Trim(HeaderA3Lines.get_Items(N).JustGetText()) != ""))) {
                                Report.TextPrint(HeaderA3Lines.get_Items(N).JustGetText(), (Frame1.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            else {
                                Report.TextPrint("", (Frame1.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            if (((HeaderA4Lines.Count > N) 
                                        && (Elrevia.Vcl.Units.SysUtils.Trim(HeaderA4Lines.get_Items(N).JustGetText()) != ""))) {
                                Report.TextPrint(HeaderA4Lines.get_Items(N).JustGetText(), (Frame1.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            else {
                                Report.TextPrint("", (Frame1.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            if (((HeaderA5Lines.Count > N) 
                                        && (Elrevia.Vcl.Units.SysUtils.Trim(HeaderA5Lines.get_Items(N).JustGetText()) != ""))) {
                                Report.TextPrint(HeaderA5Lines.get_Items(N).JustGetText(), (Frame1.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            else {
                                Report.TextPrint("", (Frame1.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                            }
                            // HeaderCLines is only read in the six-cell layout, since it is never
                            // assigned in the five-cell one.
                            if (HasClearCol) {
                                if (((HeaderCLines.Count > N) 
                                            && (Elrevia.Vcl.Units.SysUtils.Trim(HeaderCLines.get_Items(N).JustGetText()) != ""))) {
                                    Report.TextPrint(HeaderCLines.get_Items(N).JustGetText(), (Frame1.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                                else {
                                    Report.TextPrint("", (Frame1.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_MATTE), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                            }
                            // Advancing the row with Frame1 draws the current cell borders around
                            // the line just printed.
                            Report.NewRow(ReportTypesUnit.TRowSpacing.rsAfter1and3QuartersLine, 14, Frame1);
                        }
                    }
                    // One grid record per pass. Each pass builds new line lists, prints them, and
                    // frees them in the inner finally before the next record.
                    for (N = 0, UpperLimit = (aNumberOfRows - 1); N <= UpperLimit; N = (N + 1)) {
                        // Every column value must be a string model. A value of another type
                        // throws at this cast, and the current record's lists are still freed by
                        // the finally.
                        ValuePtr = ((TStrMd)(aCol1Md.get_Value(N))).Value;
                        C1Lines = Report.LongTextSplit(ValuePtr, 1, (Frame1.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), false);
                        ValuePtr1 = ((TStrMd)(aCol2Md.get_Value(N))).Value;
                        C2Lines = Report.LongTextSplit(ValuePtr1, Frame1.get_Cells(0).EndPosition, (Frame1.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), false);
                        ValuePtr2 = ((TStrMd)(aCol3Md.get_Value(N))).Value;
                        // Body cells wrap with the same left edges and right edges as the header
                        // cells above them, so text lines up under each header.
                        C3Lines = Report.LongTextSplit(ValuePtr2, (Frame1.get_Cells(1).EndPosition + 1), ((Frame1.get_Cells(2).EndPosition + 1) 
                                        - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), false);
                        ValuePtr3 = ((TStrMd)(aCol4Md.get_Value(N))).Value;
                        C4Lines = Report.LongTextSplit(ValuePtr3, (Frame1.get_Cells(2).EndPosition + 1), ((Frame1.get_Cells(3).EndPosition + 1) 
                                        - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), false);
                        ValuePtr4 = ((TStrMd)(aCol5Md.get_Value(N))).Value;
                        C5Lines = Report.LongTextSplit(ValuePtr4, (Frame1.get_Cells(3).EndPosition + 1), ((Frame1.get_Cells(4).EndPosition + 1) 
                                        - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), false);
                        // In the five-cell layout, C6Lines stays null, because the previous pass's
                        // finally reset it. It is only read behind a HasClearCol check.
                        if ((aCol6Md != null)) {
                            ValuePtr5 = ((TStrMd)(aCol6Md.get_Value(N))).Value;
                            C6Lines = Report.LongTextSplit(ValuePtr5, (Frame1.get_Cells(4).EndPosition + 1), ((Frame1.get_Cells(5).EndPosition + 1) 
                                            - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), false);
                        }
                        try {
                            // Each record starts with side borders only, so the header's or the
                            // previous record's bottom borders are not repeated on its first row.
                            Frame1.get_Cells(0).Borders = FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(1).Borders = FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(2).Borders = FrameTypesUnit.TBorderSet.bsLeft;
                            Frame1.get_Cells(3).Borders = FrameTypesUnit.TBorderSet.bsLeft;
                            if (HasClearCol) {
                                Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsLeft;
                                Frame1.get_Cells(5).Borders = FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                            }
                            else {
                                Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                            }
                            I = 0;
                            // The loop keeps going while any cell still has a line at index I. A
                            // record whose cells all split into zero lines prints no row at all.
                            while (((I < C1Lines.Count) 
                                        || ((I < C2Lines.Count) 
                                        || ((I < C3Lines.Count) 
                                        || ((I < C4Lines.Count) 
                                        || ((I < C5Lines.Count) 
                                        || (HasClearCol 
                                        && (I < C6Lines.Count)))))))) {
                                // Cells that have run out of lines print nothing, so shorter cells
                                // leave blank space under their last line.
                                if ((I < C1Lines.Count)) {
                                    Report.TextPrint(C1Lines.get_Items(I).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                                if ((I < C2Lines.Count)) {
                                    Report.TextPrint(C2Lines.get_Items(I).JustGetText(), (Frame1.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                                if ((I < C3Lines.Count)) {
                                    Report.TextPrint(C3Lines.get_Items(I).JustGetText(), (Frame1.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                                if ((I < C4Lines.Count)) {
                                    Report.TextPrint(C4Lines.get_Items(I).JustGetText(), (Frame1.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                                if ((I < C5Lines.Count)) {
                                    Report.TextPrint(C5Lines.get_Items(I).JustGetText(), (Frame1.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                                if ((HasClearCol 
                                            && (I < C6Lines.Count))) {
                                    Report.TextPrint(C6Lines.get_Items(I).JustGetText(), (Frame1.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AFA_NORMAL), ReportTypesUnit.TTabAlignment.atLeft);
                                }
                                I = (I + 1);
                                // When every cell has run out, the bottom borders are switched on
                                // before NewRow, so the record's final row closes its box. For
                                // example, cells of 1, 3, 2, 1 and 1 lines produce three rows, and
                                // only the third has bottom borders.
                                if ((((I >= C1Lines.Count) 
                                            && (I >= C2Lines.Count)) 
                                            && ((I >= C3Lines.Count) 
                                            && ((I >= C4Lines.Count) 
                                            && ((I >= C5Lines.Count) 
                                            && (!HasClearCol 
                                            || (I >= C6Lines.Count))))))) {
                                    Frame1.get_Cells(0).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                    Frame1.get_Cells(1).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                    Frame1.get_Cells(2).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                    Frame1.get_Cells(3).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                    if (HasClearCol) {
                                        Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsLeft;
                                        Frame1.get_Cells(5).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                                    }
                                    else {
                                        Frame1.get_Cells(4).Borders = FrameTypesUnit.TBorderSet.bsBottom | FrameTypesUnit.TBorderSet.bsRight | FrameTypesUnit.TBorderSet.bsLeft;
                                    }
                                    // Both branches advance the row with the frame. They differ
                                    // only in the bottom borders that were set just above.
                                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsAfter1and3QuartersLine, 14, Frame1);
                                }
                                else {
                                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsAfter1and3QuartersLine, 14, Frame1);
                                }
                            }
                        }
                        finally {
                            // FreeAndNil takes its argument by ref as object. A ref argument must
                            // match the parameter type exactly, so each list goes through an
                            // object temporary, and the nulled result is copied back.
                            object ObjectToFree = C1Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree);
                            C1Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree));
                            object ObjectToFree1 = C2Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree1);
                            C2Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree1));
                            object ObjectToFree2 = C3Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree2);
                            C3Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree2));
                            object ObjectToFree3 = C4Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree3);
                            C4Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree3));
                            object ObjectToFree4 = C5Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree4);
                            C5Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree4));
                            object ObjectToFree5 = C6Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree5);
                            C6Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree5));
                            // The header lists are also released here, during the first record's
                            // pass. They are not read after the header loop, and later passes find
                            // them already null.
                            object ObjectToFree6 = HeaderA1Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree6);
                            HeaderA1Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree6));
                            object ObjectToFree7 = HeaderA2Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree7);
                            HeaderA2Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree7));
                            object ObjectToFree8 = HeaderA3Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree8);
                            HeaderA3Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree8));
                            object ObjectToFree9 = HeaderA4Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree9);
                            HeaderA4Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree9));
                            object ObjectToFree10 = HeaderA5Lines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree10);
                            HeaderA5Lines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree10));
                            object ObjectToFree11 = HeaderCLines;
                            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref ObjectToFree11);
                            HeaderCLines = ((MemoTextSplitUnit.TMemoLines)(ObjectToFree11));
                        }
                    }
                }
                finally {
                    // The frame is freed even when printing throws. This is why it is created just
                    // before the outer try.
                    Frame1.Free();
                }
                // This unframed row separates the table from whatever prints next.
                Report.NewRow(ReportTypesUnit.TRowSpacing.rsAfter1and3QuartersLine, 14, null);
            }
        }
        
        /// <summary>
        /// Delegates to the static implementation with the shared FollowUpPrintContext.Instance as
        /// its context argument.
        /// </summary>
        public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
            PrintBodyContentToReport(FollowUpPrintContext.Instance, BasicAddress, MvFormItemMd, Report);
        }
        /// <summary>
        /// Forces the static initialisation of PrintFollowUpUnit.Units.PrintFollowUpUnit to run
        /// before this class is used.
        /// </summary>
        static TPrintFollowUP() {
            RuntimeHelpers.RunClassConstructor(typeof(PrintFollowUpUnit.Units.PrintFollowUpUnit).TypeHandle);
        }
        
        /// <summary>
        /// Adds no state of its own; every argument is passed unchanged to the audit printout base
        /// class.
        /// </summary>
        public TPrintFollowUP(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : 
                base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
        }
        
        /// <summary>
        /// Raises max to the list's line count when that count is larger, so repeated calls leave
        /// the largest count seen. Calling it with a null list throws NullReferenceException.
        /// </summary>
        private static void UpdateMaxCount(TMemoLines StringList, ref int max) {
            if ((StringList.Count > max)) max = StringList.Count;
        }
    }
}
