/*
 * Prints the error summary section of the audit report. It first lists the error rows from the
 * grid of a TTotalErrorOnPosts, grouped by post, with a subtotal line at each change of post. Then
 * it draws a bordered table of totals, adds a few two-value total rows and ends with an optional
 * note memo. All captions are lines of ErrorNotationSummary.txt, read into sl and picked by fixed
 * index. Layout is positional: column edges are derived from GlueToRightMargin, TextPrint and
 * NumberPrint place text on the current row, and NewRow moves on.
 */
using System;
using Elrevia.Vcl;
using AuditPrint;
using AuditStorageUnit;
using FrameTypesUnit;
using MemoTextSplitUnit;
using CyveviaRowFrameUnit;
using MvErrorOnPostUnit;
using MvModelUnit;
using ReportTypesUnit;
using static AuditPrint.Units.AuditPrint;

namespace PrintReportGeneratorUnit {

    public partial class TPrintReportGenerator : TAuditPrintout {

        /// <summary>
        /// Works entirely through the inherited print methods, so it starts at the current print
        /// position and leaves the position after the closing rsXsf row at the end.
        /// </summary>
        internal void PrintErrorSummary() {
            TCyveviaRowFrame rf;
            TTotalErrorOnPosts ac;
            FormatListUnit.TFormatFloat ft;
            // Scratch value for each numeric cell of the current grid row; it is printed and, for
            // four of the columns, also added to a running group sum.
            double ILRi;
            TStringList sl;
            TMemoLines m;
            TMemoLines mtmp;
            TCyveviaRowFrame rfE;
            int r;

            // Post of the previous grid row. The initial "" means a first row whose post is itself
            // "" is not seen as a change, so no post heading is printed before it.
            string lastdevpost;
            string dbvisual;
            // Running sums for the current post group: totalconDev and DevPosterror add up
            // deviation and corr-deviation, totalErrorCon and ClassPosterror add up class and
            // corr-class. All four are reset after each subtotal.
            double totalconDev;
            double totalErrorCon;
            double DevPosterror;
            double ClassPosterror;

            // The explicit cast throws InvalidCastException for any other storage unit type,
            // before any object below is created or anything is printed.
            TAuditStorageUnit ass = (TAuditStorageUnit)AppStorageUnit;

            sl = new TStringList();
            rf = new TCyveviaRowFrame();
            rfE = new TCyveviaRowFrame();

            // ac supplies both the row grid AllErrorsGrid and every Sum, Accepted and Margin value
            // printed in the totals tables.
            ac = new TTotalErrorOnPosts(ass, null);
            ft = new FormatListUnit.TFormatFloat(CyveviaFormattingUnit.TShowZero.szDefault, 
                                                 CyveviaFormattingUnit.TShowThousandOptions.Always, "", false , 
                                                 CyveviaFormattingUnit.TDecimalSeparator.dsDefault, 0, 0);
            // The try begins only after sl, rf, rfE, ac and ft all exist, so the finally block can
            // free each of them without null checks.
            try {
                // After this, sl holds caption lines addressed by index. The title, header and
                // subtotal captions are guarded by Count checks. The totals tables read indices 0
                // to 12, 20 and 21 without a check, so the file must supply at least 22 lines for
                // them.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(sl, "ErrorNotationSummary.txt");
                // r is the right margin position and the right edge of the last column. Every
                // other column edge is measured leftward from it.
                r = GlueToRightMargin();

                int classi;
                // Right edges are stepped leftward from r. With r = 1000: classi = 983, corrclassi
                // = 964, deviationi = 947, corrdevi = 930, corrErrorCollWidthi = 913 and sizei =
                // 888. The row text then runs from 0 up to 886.
                classi = r - 17;
                int corrclassi;
                corrclassi = classi - 19;
                int deviationi;
                deviationi = corrclassi - 17;
                int corrdevi;
                corrdevi = deviationi - 17;
                int corrErrorCollWidthi;
                corrErrorCollWidthi = corrdevi - 17;
                int sizei;
                sizei = corrErrorCollWidthi - 25;
                int startPosition;
                startPosition = 0;

                // The bold title line (index 18) is printed only when the file has more than 18
                // lines.
                if (sl.Count > 18) {
                    TextPrint(sl.get_Strings(18), startPosition, CnvFontAlias(TAuditFontAlias.afaBold));
                    NewRow(TRowSpacing.rsNormal);
                }
                // The header row needs index 24, the highest index it uses, so it requires more
                // than 24 lines. Left to right, the headings sit over the text, value-diff,
                // sizeofsel, population, deviation, corr-deviation, class and corr-class columns.
                if (sl.Count > 24) {
                    TextPrint(sl.get_Strings(13), startPosition, CnvFontAlias(TAuditFontAlias.afaIndications));
                    TextPrint(sl.get_Strings(14), sizei, CnvFontAlias(TAuditFontAlias.afaIndications));
                    
                    TextPrint(sl.get_Strings(23), corrErrorCollWidthi, CnvFontAlias(TAuditFontAlias.afaIndications), TTabAlignment.taRightJustify);
                    TextPrint(sl.get_Strings(24), corrdevi, CnvFontAlias(TAuditFontAlias.afaIndications), TTabAlignment.taRightJustify);
                    TextPrint(sl.get_Strings(15), deviationi, CnvFontAlias(TAuditFontAlias.afaIndications), TTabAlignment.taRightJustify);

                    TextPrint(sl.get_Strings(16), corrclassi, CnvFontAlias(TAuditFontAlias.afaIndications), TTabAlignment.taRightJustify);
                    TextPrint(sl.get_Strings(17), classi, CnvFontAlias(TAuditFontAlias.afaIndications), TTabAlignment.taRightJustify);
                    TextPrint(sl.get_Strings(16), r, CnvFontAlias(TAuditFontAlias.afaIndications), TTabAlignment.taRightJustify);
                    NewRow(TRowSpacing.rsNormal, null);
                }

                lastdevpost = "";
                totalconDev = 0;
                totalErrorCon=0;
                DevPosterror = 0;
                ClassPosterror = 0;
                // One grid row per pass. Rows join a group only while consecutive rows share a
                // post, so the grid's row order decides the grouping. With no rows the loop is
                // skipped, and only the trailing subtotal prints, with both values 0.
                for (int AllErrorsCount = 0; AllErrorsCount < ac.AllErrorsGrid.RowCount();
                     AllErrorsCount++) {
                    // A post different from the previous row's closes the running group and opens
                    // a new one.
                    if (lastdevpost != ((TStrMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("post")).get_Value(AllErrorsCount)).Value) {
                        // prevent first empty summation row!
                        if (AllErrorsCount != 0) {
                            // sum up post
                            if (sl.Count > 19) {
                                // Only the caption depends on the line count. The two subtotal
                                // numbers below are printed either way.
                                TextPrint(sl.get_Strings(19), startPosition, CnvFontAlias(TAuditFontAlias.afaBold));
                            }
                            // The subtotal is the sum of all deviations minus DevPosterror.
                            // DevPosterror sums every row's corrected deviation. With deviations
                            // 5 and 3 and corrected deviations 1 then 2, this prints 8 - 3 = 5.
                            NumberPrint(totalconDev - DevPosterror, deviationi, CnvFontAlias(TAuditFontAlias.afaIndications),
                                        TTabAlignment.taRightJustify, ft);
                            // The class subtotal follows the same rule: the class sum minus the
                            // corr-class sum. For example, class values 4 and 6 with corr-class 1
                            // and 1 print 8.
                            NumberPrint(totalErrorCon - ClassPosterror, classi, CnvFontAlias(TAuditFontAlias.afaIndications),
                                        TTabAlignment.taRightJustify, ft);

                            NewRow(TRowSpacing.rsNormal);
                            // The extra rsXsf row with argument 6 separates the subtotal from the
                            // next post heading.
                            NewRow(TRowSpacing.rsXsf, 6);

                            // The sums are reset only after printing, so the row that triggered
                            // the change is counted in the new group.
                            totalconDev = 0;
                            totalErrorCon = 0;
                            DevPosterror = 0;
                            ClassPosterror = 0;
                           
                        }
                        // The post is read again here and stored before its heading is printed via
                        // GetVisualPostAndName.
                        lastdevpost = ((TStrMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("post")).get_Value(AllErrorsCount)).Value;
                        TextPrint(CompDataUnit.TAccountConnections.GetVisualPostAndName(AppStorageUnit, lastdevpost),
                                    startPosition, CnvFontAlias(TAuditFontAlias.afaIndications));

                        NewRow(TRowSpacing.rsNormal);

                    }
                    // The row text is printed in the first column.
                    dbvisual = ((TStrMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("text")).get_Value(AllErrorsCount)).Value;
                    // The text is split into lines that fit between startPosition and sizei - 2,
                    // leaving a small gap before the value-diff mark. Only the first line shares
                    // the row with the numbers; the remaining lines follow after the row ends.
                    mtmp = LongTextSplit(dbvisual, startPosition, sizei - 2, CnvFontAlias(TAuditFontAlias.afaBold), false);

                    // An empty split result still prints "" so the row keeps its text cell.
                    if (mtmp.Count > 0)
                        TextPrint(mtmp.get_Items(0).JustGetText(), startPosition, CnvFontAlias(TAuditFontAlias.afaBold));
                    else
                        TextPrint("", startPosition, CnvFontAlias(TAuditFontAlias.afaBold));

                    // value diff
                    if (((TBoolMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("value-diff")).get_Value(AllErrorsCount)).Value) {
                        // The value-diff flag is shown as an X in the column starting at sizei,
                        // and as a blank otherwise.
                        TextPrint("X", sizei, CnvFontAlias(TAuditFontAlias.afaBold));
                    }
                    else {
                        TextPrint(" ", sizei, CnvFontAlias(TAuditFontAlias.afaBold));
                    }

                    // sizeofsel and population are printed only. They are not added to any group
                    // sum.
                    ILRi = ((TIntMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("sizeofsel")).get_Value(AllErrorsCount)).Value;
                    NumberPrint(ILRi, corrErrorCollWidthi, CnvFontAlias(TAuditFontAlias.afaBold),
                                TTabAlignment.taRightJustify, ft);

                    ILRi = ((TIntMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("population")).get_Value(AllErrorsCount)).Value;
                    NumberPrint(ILRi, corrdevi, CnvFontAlias(TAuditFontAlias.afaBold),
                                TTabAlignment.taRightJustify, ft);

                    // Each deviation is added into totalconDev before printing.
                    ILRi = ((TIntMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("deviation")).get_Value(AllErrorsCount)).Value;
                    totalconDev += ILRi;
                    NumberPrint(ILRi, deviationi, CnvFontAlias(TAuditFontAlias.afaBold),
                                TTabAlignment.taRightJustify, ft);

                    // Corrected Deviation
                    ILRi = ((TIntMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("corr-deviation")).get_Value(AllErrorsCount)).Value;
                    // Each corr-deviation is added into DevPosterror, which the subtotal subtracts
                    // from totalconDev.
                    DevPosterror += ILRi;
                    NumberPrint(ILRi, corrclassi, CnvFontAlias(TAuditFontAlias.afaBold),
                                TTabAlignment.taRightJustify, ft);

                    // Classification
                    ILRi = ((TIntMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("class")).get_Value(AllErrorsCount)).Value;
                    // Each class value is added into totalErrorCon.
                    totalErrorCon += ILRi;
                    NumberPrint(ILRi, classi, CnvFontAlias(TAuditFontAlias.afaBold),
                              TTabAlignment.taRightJustify, ft);

                    // class Corrected
                    ILRi = ((TIntMd)((TColMd)ac.AllErrorsGrid.GetModelWithAddress("corr-class")).get_Value(AllErrorsCount)).Value;
                    // Each corr-class value is added into ClassPosterror and printed in the
                    // rightmost column, ending at r.
                    ClassPosterror += ILRi;
                    NumberPrint(ILRi, r, CnvFontAlias(TAuditFontAlias.afaBold),
                               TTabAlignment.taRightJustify, ft);

                    NewRow(TRowSpacing.rsNormal);
                    // The wrap starts at index 1 because the first line of mtmp was already
                    // printed on the row with the numbers.
                    for (int wrap = 1; wrap < (mtmp.Count); wrap = wrap + 1) {
                        TextPrint(mtmp.get_Items(wrap).JustGetText(), startPosition, CnvFontAlias(TAuditFontAlias.afaBold));
                        NewRow(TRowSpacing.rsNormal);
                    }

                    // The split lines are freed per row. Setting mtmp to null matters because it
                    // is reused for the table sub-headings below.
                    mtmp.Free();
                    mtmp = null;

                }



                // The last group is closed here, since the loop only prints a subtotal when a new
                // post starts. These lines repeat the in-loop subtotal without resetting the sums.
                if (sl.Count > 19) {
                    TextPrint(sl.get_Strings(19), startPosition, CnvFontAlias(TAuditFontAlias.afaBold));
                }

                NumberPrint((totalconDev - DevPosterror), deviationi, CnvFontAlias(TAuditFontAlias.afaIndications),
                           TTabAlignment.taRightJustify, ft);
                NumberPrint((totalErrorCon - ClassPosterror), classi, CnvFontAlias(TAuditFontAlias.afaIndications),
                                  TTabAlignment.taRightJustify, ft);
                NewRow(TRowSpacing.rsNormal);
                
                // A gap is added and, when the page break setting is on, the totals table starts
                // on a new page.
                NewRow(TRowSpacing.rsXsf, 14);
                if (RePaths.Units.RePaths.GetIfPageBreaks()) {
                    NewPage();
                }

                // Only necessary table
                rf.Columns = 5;
                // Cell 0, the caption column, takes 35% of the width. The rest is split into four
                // equal value columns. With a margin of 1000: cell 0 ends at 350, r = 650 / 4 =
                // 162 by integer division, and cells 1 to 4 end at 512, 674, 836 and 998.
                rf.get_Cells(0).EndPosition = (int)(Math.Round(GlueToRightMargin() * 0.35));
                // From here on, r holds the value column width, not the right margin.
                r = (GlueToRightMargin() - rf.get_Cells(0).EndPosition) / 4;
                rf.get_Cells(1).EndPosition = rf.get_Cells(0).EndPosition + r;
                rf.get_Cells(2).EndPosition = rf.get_Cells(1).EndPosition + r;
                rf.get_Cells(3).EndPosition = rf.get_Cells(2).EndPosition + r;
                rf.get_Cells(4).EndPosition = rf.get_Cells(3).EndPosition + r;
               
                // Cells 1 to 4 get vertical side borders, and the last cell also closes at the
                // bottom. NewRow calls that pass rf lay out the row with the border sets current
                // at that moment.
                rf.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
                rf.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
                rf.get_Cells(3).Borders = TBorderSet.bsLeft | TBorderSet.bsRight;
                rf.get_Cells(4).Borders = TBorderSet.bsLeft | TBorderSet.bsRight | TBorderSet.bsBottom;


                // rfE is the frame for rows that show only the first two value columns. Its first
                // three edges copy rf, and its bottom borders close under the caption and the two
                // value cells.
                rfE.Columns = 4;
                rfE.get_Cells(0).EndPosition = rf.get_Cells(0).EndPosition;
                rfE.get_Cells(1).EndPosition = rf.get_Cells(1).EndPosition;
                rfE.get_Cells(2).EndPosition = rf.get_Cells(2).EndPosition;
                rfE.get_Cells(3).Borders = TBorderSet.bsLeft;
                rfE.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;
                rfE.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;
                rfE.get_Cells(0).Borders = TBorderSet.bsBottom;

                // Headings 0 and 1 are centred on the boundary at the end of cells 1 and 3. With
                // the numbers above, that is 512 and 836, so each heading spans a pair of value
                // columns.
                TextPrint(sl.get_Strings(0), rf.get_Cells(1).EndPosition, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taCenter);
                TextPrint(sl.get_Strings(1), rf.get_Cells(3).EndPosition, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taCenter);
                NewRow(TRowSpacing.rsNormal);
                // Sub-headings 2 and 3 are split to one column width. The loop runs to the longer
                // of the two splits. It prints each line of m centred in cells 1 and 3 and each
                // line of mtmp centred in cells 2 and 4; with the numbers above, at 431, 755, 593
                // and 917.
                m = LongTextSplit(sl.get_Strings(2), 0, r, CnvFontAlias(TAuditFontAlias.afaBold), false);
                mtmp = LongTextSplit(sl.get_Strings(3), 0, r, CnvFontAlias(TAuditFontAlias.afaBold), false);
                // The inner finally frees both splits even if printing fails. The outer finally
                // does not cover them.
                try {

                    for (int j = 0; (j < m.Count || j < mtmp.Count); j = j + 1) {
                        if (j < m.Count) {
                            TextPrint(m.get_Items(j).JustGetText(), rf.get_Cells(0).EndPosition + r / 2, CnvFontAlias(TAuditFontAlias.afaBold),
                                      TTabAlignment.taCenter);
                            TextPrint(m.get_Items(j).JustGetText(), rf.get_Cells(2).EndPosition + r / 2, CnvFontAlias(TAuditFontAlias.afaBold),
                                      TTabAlignment.taCenter);
                        }
                        if (j < mtmp.Count) {
                            TextPrint(mtmp.get_Items(j).JustGetText(), rf.get_Cells(1).EndPosition + r / 2, CnvFontAlias(TAuditFontAlias.afaBold),
                                      TTabAlignment.taCenter);
                            TextPrint(mtmp.get_Items(j).JustGetText(), rf.get_Cells(3).EndPosition + r / 2, CnvFontAlias(TAuditFontAlias.afaBold),
                                      TTabAlignment.taCenter);
                        }
                        NewRow(TRowSpacing.rsNormal);
                    }
                }
                finally {
                    m.Free();
                    mtmp.Free();
                }


                // Each of the next rows puts a caption in cell 0 and four values right-justified
                // one unit inside the end of cells 1 to 4. The order is current dev, current
                // class, previous-year dev and previous-year class.
                TextPrint(sl.get_Strings(4), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumConfirmedDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumConfirmedClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumConfirmedDevError_PrevYears.Value, rf.get_Cells(3).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumConfirmedClassError_PrevYears.Value, rf.get_Cells(4).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);

                // Passing rf ends the row with the current cell borders of rf.
                NewRow(TRowSpacing.rsNormal, rf);
                TextPrint(sl.get_Strings(5), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumCorrectedDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumCorrectedClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumCorrectedDevError_PrevYears.Value, rf.get_Cells(3).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumCorrectedClassError_PrevYears.Value, rf.get_Cells(4).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);

                NewRow(TRowSpacing.rsNormal, rf);
                TextPrint(sl.get_Strings(6), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumValueDifferencesDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumValueDifferencesClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumValueDifferencesDevError_PrevYears.Value, rf.get_Cells(3).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumValueDifferencesClassError_PrevYears.Value, rf.get_Cells(4).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);

                NewRow(TRowSpacing.rsNormal, rf);
                TextPrint(sl.get_Strings(7), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumCorrectedValueDifferencesDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumCorrectedValueDifferencesClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumCorrectedValueDifferencesDevError_PrevYears.Value, rf.get_Cells(3).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumCorrectedValueDifferencesClassError_PrevYears.Value, rf.get_Cells(4).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);

                NewRow(TRowSpacing.rsNormal, rf);
                TextPrint(sl.get_Strings(8), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumRemainingDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumRemainingClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumRemainingDevError_PrevYears.Value, rf.get_Cells(3).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumRemainingClassError_PrevYears.Value, rf.get_Cells(4).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);

                NewRow(TRowSpacing.rsNormal, rf);
                // Cells 3 and 4 keep only a right border here, because the rows from here on fill
                // just cells 1 and 2.
                rf.get_Cells(3).Borders = TBorderSet.bsRight;
                rf.get_Cells(4).Borders = TBorderSet.bsRight;

                // The rsXsf row with argument 9 separates the four-column block from the following
                // two-column rows.
                NewRow(TRowSpacing.rsXsf, 9, rf);
                // The estimated row carries a dev value only, in cell 1.
                TextPrint(sl.get_Strings(20), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumEstimatedDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);

                // The borders are reassigned before the NewRow that ends the estimated row. Only
                // cell 1 stays boxed on its left and bottom.
                rf.get_Cells(3).Borders = TBorderSet.bsNone;
                rf.get_Cells(4).Borders = TBorderSet.bsNone;
                rf.get_Cells(2).Borders = TBorderSet.bsNone;
                rf.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsBottom;


                // Cells 1 and 2 are fully boxed for the two-value row after last-year handling.
                NewRow(TRowSpacing.rsNormal, rf);
                rf.get_Cells(3).Borders = TBorderSet.bsNone;
                rf.get_Cells(4).Borders = TBorderSet.bsNone;
                rf.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsRight | TBorderSet.bsBottom;
                rf.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsRight | TBorderSet.bsBottom;

                TextPrint(sl.get_Strings(21), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumDevErrorBeforeConsideringLastYear.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumClassErrorBeforeConsideringLastYear.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold),
                            TTabAlignment.taRightJustify, ft);

                NewRow(TRowSpacing.rsNormal, rf);

                // Each two-value block that follows is set off by an rsXsf row with argument 9,
                // laid out with rf.
                NewRow(TRowSpacing.rsXsf, 9, rf);
                TextPrint(sl.get_Strings(9), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumDevErrorsFromPrevYear.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumClassErrorsFromPrevYear.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);

                // This row ends with rfE, so its bottom borders close under the caption and both
                // value cells.
                NewRow(TRowSpacing.rsNormal, rfE);

                NewRow(TRowSpacing.rsXsf, 9, rf);
                TextPrint(sl.get_Strings(10), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.SumDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.SumClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);

                NewRow(TRowSpacing.rsNormal, rfE);
                // The accepted values come right after the sums, separated only by a normal row.
                TextPrint(sl.get_Strings(11), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.AcceptedDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.AcceptedClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                
                NewRow(TRowSpacing.rsNormal, rf);
                NewRow(TRowSpacing.rsXsf, 9, rf);
                // The top borders added to cells 1 and 2 of rfE frame the margin row above and
                // below when it ends.
                rfE.get_Cells(1).Borders = TBorderSet.bsLeft | TBorderSet.bsTop;
                rfE.get_Cells(2).Borders = TBorderSet.bsLeft | TBorderSet.bsBottom | TBorderSet.bsTop;
                TextPrint(sl.get_Strings(12), 0, CnvFontAlias(TAuditFontAlias.afaBold));
                NumberPrint(ac.MarginDevError.Value, rf.get_Cells(1).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);
                NumberPrint(ac.MarginClassError.Value, rf.get_Cells(2).EndPosition - 1, CnvFontAlias(TAuditFontAlias.afaBold), TTabAlignment.taRightJustify, ft);

                NewRow(TRowSpacing.rsNormal, rfE);
                // Passing null ends the row without a frame.
                NewRow(TRowSpacing.rsNormal, null);

                // outros
                ModelNode rme;
                // The note is looked up under the first year node, with a path built from the
                // summary kind's group string and form id.
                rme = ModelManager.GetModelWithAddress("/root/years[1]/" + MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Descriptor.GroupString() +
                                                       "/" + MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Descriptor.HardCodedFormId() + "/" + "note");
                string memoText;
                // The null check on rme guards the cast. The same address is then looked up a
                // second time to read the string value.
                if (rme!=null) {
                    memoText = ((TStrMd)ModelManager.GetModelWithAddress("/root/years[1]/" + MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Descriptor.GroupString() +
                                                                         "/" + MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Descriptor.HardCodedFormId() + "/" + "note")).Value;
                    if ((sl.Count > 22) && !String.IsNullOrEmpty(memoText)) {
                        PrintMemo(sl.get_Strings(22), memoText);
                    }
                }
                // The closing gap after the section, whether or not a memo was printed.
                NewRow(TRowSpacing.rsXsf , 23);

            }
            finally {

                // The objects created before the outer try are freed here on every exit path,
                // including exceptions thrown while printing.
                ft.Free();
                sl.Free();
                rf.Free();
                rfE.Free();
                ac.Free();
            }
        }

    }


}
