/*
 * Prints two company description sections onto an audit printout. The key ratio section reads its
 * headings from a text file and prints the risk list. It then lays out a five-cell row frame with
 * four date headings and one row per grid ratio. After that come the annotations memo, the
 * attachment list and, when graphs are enabled, one chart per ratio placed two per row. The
 * understanding-the-client section prints a memo and the risk list only when its text file loads,
 * and then the attachment list. Each public PrintBodyContent override passes its shared Instance
 * state to a static printing method.
 */
using System;
using System.Drawing;

using Elrevia.Vcl;

using Elrevia.Delphi;

using AuditBasicUnit;
using AuditKeyRatioUnit;
using AuditPrint;
using AuditStorageUnit;
using BaseAppStorageUnit;

using CompDataUnit;

using FormatListUnit;

using GraphDotNetImplementationAssembly;
using GraphUtilityTypesUnit;

using CyveviaRowFrameUnit;
using CyveviaSystemUtils;

using MvModelUnit;

using MvNavigationTreeUnit;

using ReportTypesUnit;

namespace PrintCompanyDescriptionUnit
{
    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintKeyRatio : TPrintCompanyDescriptionBase
    {
        [TMethod(MethodFlags.Direct)]
        internal static void PrintBodyContentToReport(TPrintKeyRatio.KeyRatioPrintState Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            #region With
            {
                // The context carries only the report, so CountFinancialYears can reach the
                // storage unit.
                DescriptionReportContext Context = new DescriptionReportContext();
                Context.Report = Report;

                bool FirstItemInRow;

                GraphModule gm;
                double[] gd = default;
                string[] gc = default;
                double P;

                TImage I;
                TStringList L = new TStringList();
                string S, TmpName, FileName;
                TCyveviaRowFrame RF;

                TAuditStorageUnit dxt = ((TAuditStorageUnit)Report.AppStorageUnit);
                TAuditKeyRatioManager am = dxt.AuditKeyRatioManager;

                TGridMd KeyRatioGrid = am.GetGrid(am.GetKeyRatioParentModel(true));

                // A single number format shared by every value cell; it is freed with L in the
                // outer finally.
                TFormatFloat FormatField = new TFormatFloat(CyveviaFormattingUnit.TShowZero.NoZero, CyveviaFormattingUnit.TShowThousandOptions.on, "", false, CyveviaFormattingUnit.TDecimalSeparator.Space, 2, 0);
                try
                {
                    // The return value is ignored here, so L may be empty; each later use of L
                    // checks L.Count first.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(L, "KeyRatio.txt");

                    PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);

                    RF = new TCyveviaRowFrame();
                    try
                    {
                        TAuditPrintout.InitRowFrame(Self, ref RF, 5);
                        // The name cell ends at 40% of the right margin and the rest is split into
                        // four equal value cells. Example with a margin of 1003: cell 0 ends at
                        // 401 and the step is 602/4 = 150, so the cells end at 551, 701 and 851.
                        // Cell 4 is set directly to 1003, which leaves the integer-division
                        // remainder in the last cell.
                        RF.get_Cells(0).EndPosition = (int)Math.Round(Report.GlueToRightMargin() * 0.4);
                        RF.get_Cells(4).EndPosition = Report.GlueToRightMargin();
                        var __1d4 = (RF.get_Cells(4).EndPosition - RF.get_Cells(0).EndPosition) / 4;
                        RF.get_Cells(1).EndPosition = RF.get_Cells(0).EndPosition + __1d4;
                        RF.get_Cells(2).EndPosition = RF.get_Cells(1).EndPosition + __1d4;
                        RF.get_Cells(3).EndPosition = RF.get_Cells(2).EndPosition + __1d4;

                        if (L.Count > 0)
                        {
                            Report.TextPrint(L.get_Strings(0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader4));
                            Report.NewRow(TRowSpacing.Normal);
                            Report.TextPrint(L.get_Strings(0), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afItalic));
                        }

                        TDateMd datum;

                        // Each dateN label is cut by Copy to 10 characters and printed 2 units
                        // past the previous cell's end, so date1 to date4 head value cells 1 to 4.
                        datum = (TDateMd)dxt.ModelManager.GetModelWithAddress(BasicAddress + "/" + "date1");
                        S = Elrevia.Delphi.Units.System.Copy(datum.Value.ToString(), 0, 10);
                        if (S != null)
                        {
                            Report.TextPrint(S, RF.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afItalic));
                        }

                        datum = (TDateMd)dxt.ModelManager.GetModelWithAddress(BasicAddress + "/" + "date2");
                        S = Elrevia.Delphi.Units.System.Copy(datum.Value.ToString(), 0, 10);
                        if (S != null)
                        {
                            Report.TextPrint(S, RF.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afItalic));
                        }

                        datum = (TDateMd)dxt.ModelManager.GetModelWithAddress(BasicAddress + "/" + "date3");
                        S = Elrevia.Delphi.Units.System.Copy(datum.Value.ToString(), 0, 10);
                        if (S != null)
                        {
                            Report.TextPrint(S, RF.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afItalic));
                        }

                        datum = (TDateMd)dxt.ModelManager.GetModelWithAddress(BasicAddress + "/" + "date4");
                        S = Elrevia.Delphi.Units.System.Copy(datum.Value.ToString(), 0, 10);
                        if (S != null)
                        {
                            Report.TextPrint(S, RF.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afItalic));
                        }

                        // Passing RF ends the heading row using the frame's cell layout.
                        Report.NewRow(TRowSpacing.Normal, RF);

                        int __1d5 = 0;
                        var __1d6 = KeyRatioGrid.RowCount() - 1;
                        // Each ratio name is left-aligned from 2 and bounded 2 units short of cell
                        // 0's end. The four values are right-aligned 2 units inside cells 1 to 4.
                        for (int ICnt = __1d5; ICnt <= __1d6; ICnt++)
                        {
                            Report.TextPrint(am.GetName(KeyRatioGrid, ICnt).Value, 2, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.Left, RF.get_Cells(0).EndPosition - 2);

                            for (int JCnt = 0; JCnt < 4; JCnt++)
                            {
                                // A zero value prints nothing, which leaves its cell blank.
                                if (am.GetValue(KeyRatioGrid, ICnt, JCnt).Value != 0)
                                {
                                    Report.NumberPrint(
                                        am.GetValue(KeyRatioGrid, ICnt, JCnt).Value,
                                        RF.get_Cells(JCnt + 1).EndPosition - 2,
                                        AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal),
                                        TTabAlignment.Right,
                                        FormatField);
                                }
                            }

                            // On the final grid row the frame is switched to its last-row style
                            // before that row is closed.
                            if (ICnt == KeyRatioGrid.RowCount() - 1)
                            {
                                TAuditPrintout.LastRowRowFrame(Self, ref RF, 5);
                            }
                            Report.NewRow(TRowSpacing.Normal, RF);
                        }
                        Report.NewRow(TRowSpacing.Custom, 6);

                    }
                    finally
                    {
                        RF.Free();
                    }

                    // The annotations memo prints only when its text is non-empty and KeyRatio.txt
                    // has a heading line for it.
                    S = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
                    if (L.Count > 1 && Elrevia.Delphi.Units.System.WStrCmp(S, "") != 0) Report.PrintMemo(L.get_Strings(1), S);

                    Report.PrintAttachmentList(MvFormItemMd);

                    if (RePaths.Units.RePaths.GetIfGraphs())
                    {
                        if (L.Count > 2) Report.TextPrint(L.get_Strings(2), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader4));
                        Report.NewRow(TRowSpacing.Normal);

                        // Charts alternate between the left edge and half the right margin, and a
                        // row ends after each right-hand chart or after the last chart. Example
                        // with three ratios: chart 0 goes left, chart 1 goes right and ends the
                        // row, chart 2 goes left and ends the row because it is last.
                        FirstItemInRow = true;

                        int __1d7 = 0;
                        var __1d8 = KeyRatioGrid.RowCount() - 1;
                        for (int ICnt = __1d7; ICnt <= __1d8; ICnt++)
                        {
                            gm = new GraphModule();
                            gm.Init();
                            try
                            {
                                gm.GraphTitle = am.GetName(KeyRatioGrid, ICnt).Value;
                                // Both arrays are sized by the same year-name checks that decide
                                // when Idx advances, so the loop fills them exactly. Example: if
                                // year slots 1 to 3 have names and slot 4 is empty, the length is
                                // 3, filled from value columns 2, 1 and 0 in that order.
                                gc = new string[CountFinancialYears(ref Context)];
                                gd = new double[CountFinancialYears(ref Context)];
                                int Idx = 0;
                                int JCnt = 3;
                                // Walks value columns from 3 down to 0 and pairs each one with
                                // year slot JCnt + 1. A year with an empty name is skipped
                                // together with its value.
                                do
                                {
                                    TmpName = TCompData.GetEndFinancialYearShortFormat(Report.AppStorageUnit, JCnt + 1);
                                    if (TmpName?.Length > 0)
                                    {
                                        P = am.GetValue(KeyRatioGrid, ICnt, JCnt).Value;
                                        gc[Idx] = TmpName;
                                        gd[Idx] = P;
                                        Idx++;
                                    }
                                    JCnt--;
                                } while (JCnt != -1);

                                // The chart renders at 300 dpi, and the drawn size below is scaled
                                // by 300 over this Dpi, a 1:1 factor while it stays 300.
                                gm.GetDataCarrier().Dpi = 300;
                                gm.GetDataCarrier().UseGradient = false;
                                gm.GetDataCarrier().TitleColor = Color.Black;
                                gm.GetDataCarrier().TitleColorTo = Color.Black;
                                gm.GetDataCarrier().TitlePosition = TTitlePos.ptNone;
                                gm.GetDataCarrier().TitleTitleFont = new Font("Times New Roman", 12);
                                gm.ShowLegend = false; // skriv inte ut talserien bredvid
                                gm.GetDataCarrier().ShowLegend = false; // ta bort talserien ur diagram
                                gm.GetDataCarrier().XAxisValues = gc;
                                gm.GetDataCarrier().SetDataSerie(am.GetName(KeyRatioGrid, ICnt).Value, " ", gd);
                                gm.GraphWidth = 285;
                                gm.GraphHeight = 285;
                                I = new TImage(null);
                                try
                                {
                                    // A fresh GUID name in the temp folder keeps chart files
                                    // apart. The file is deleted in the finally even if rendering
                                    // or loading fails, because the picture has already been read
                                    // into the TImage.
                                    FileName = Elrevia.Vcl.Units.SysUtils.IncludeTrailingBackslash(TFileUtils.GetTempPath()) + TAuditBasic.CreateGUID(true) + ".png";
                                    try
                                    {
                                        gm.GetGraphAsFile(FileName);
                                        I.Picture.LoadFromFile(FileName);
                                    }
                                    finally
                                    {
                                        Elrevia.Vcl.Units.SysUtils.DeleteFile(FileName);
                                    }
                                    int K;
                                    if (FirstItemInRow) K = 0; else K = Report.GlueToRightMargin() / 2;
                                    Report.DrawPicture(I.Picture, K, (int)Math.Round(I.Picture.Width / gm.GetDataCarrier().Dpi * 300), (int)Math.Round(I.Picture.Height / gm.GetDataCarrier().Dpi * 300));
                                }
                                finally
                                {
                                    I.Free();
                                }
                            }
                            finally
                            {
                                gm.Free();
                            }
                            // The row closes after a right-hand chart, or after a lone left chart
                            // when it is the last ratio.
                            if (!FirstItemInRow || ICnt == KeyRatioGrid.RowCount() - 1)
                            {
                                Report.NewRow(TRowSpacing.Normal);
                            }
                            // Toggling after each chart sends the next chart to the other half of
                            // the row.
                            FirstItemInRow = !FirstItemInRow;
                        }
                    }
                }
                finally
                {
                    // L and FormatField are freed here on every path out of the method, including
                    // failures while printing.
                    L.Free();
                    FormatField.Free();
                }
            }
            #endregion With
        }

        /// <summary>
        /// Delegates to the static printer with the shared state instance, which PrintRiskList and
        /// the row-frame helpers receive as Self.
        /// </summary>
        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            => PrintBodyContentToReport(KeyRatioPrintState.Instance, BasicAddress, MvFormItemMd, Report);

        public TPrintKeyRatio(string ReportName, TBaseAppStorageUnit AppStorageUnit,
            TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// Counts the year slots 1 to 4 whose short financial-year name is non-empty; a null name
        /// fails the ?.Length &gt; 0 test and is not counted. Its result sizes the chart arrays, so
        /// it must use the same check as the fill loop.
        /// </summary>
        private static int CountFinancialYears(ref DescriptionReportContext Context)
        {
            int Count = 0;
            for (int YearCnt = 0; YearCnt < 4; YearCnt++)
            {
                string YearName = TCompData.GetEndFinancialYearShortFormat(Context.Report.AppStorageUnit, YearCnt + 1);
                if (YearName?.Length > 0) Count++;
            }
            return Count;
        }
    }

    [TUnitName("PrintCompanyDescriptionUnit")]
    public partial class TPrintUnderstandingTheClient : TPrintCompanyDescriptionBase
    {
        /// <summary>
        /// The memo and the risk list print only when UnderstandingTheClient.txt loads. The
        /// attachment list prints in every case, after the string list is freed.
        /// </summary>
        [TMethod(MethodFlags.Direct)]
        internal static void PrintBodyContentToReport(TPrintUnderstandingTheClient.UnderstandingClientPrintState Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList L = new TStringList();
            string s;

            try
            {
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(L, "UnderstandingTheClient.txt"))
                {
                    s = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
                    if (L.Count > 0 && Elrevia.Delphi.Units.System.WStrCmp(s, "") != 0) Report.PrintMemo(L.get_Strings(0), s);

                    PrintRiskList(Self, BasicAddress, MvFormItemMd, Report);

                }
            }
            finally
            {
                L.Free();
            }

            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            => PrintBodyContentToReport(UnderstandingClientPrintState.Instance, BasicAddress, MvFormItemMd, Report);
        public TPrintUnderstandingTheClient(string ReportName, TBaseAppStorageUnit AppStorageUnit,
        TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
