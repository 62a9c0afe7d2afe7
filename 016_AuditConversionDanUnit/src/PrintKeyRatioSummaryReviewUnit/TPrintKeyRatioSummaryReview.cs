/*
 * Prints a key-ratio summary section of an audit report: a table with one row per ratio and up to
 * four financial-year value columns, an optional annotations memo, the attachment list and, when
 * enabled, one chart per ratio. Headings come from a text file read into a string list, and ratio
 * names and values come from a grid supplied by the key-ratio manager of the report's audit
 * storage unit. The PrintBodyContent override hands all work to the static
 * PrintBodyContentToReport, which calls CountFinancialYears to size each chart's arrays. Charts
 * are rendered to a temporary PNG, loaded into an image and drawn two per row.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace PrintKeyRatioSummaryReviewUnit
{
    [TUnitNameAttribute("PrintKeyRatioSummaryReviewUnit")]
    public partial class TPrintKeyRatioSummaryReview : AuditPrint.TAuditMvPrintout
    {
        /// <summary>
        /// Runs the unit class's type initializer before any member of this class is used.
        /// </summary>
        static TPrintKeyRatioSummaryReview()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PrintKeyRatioSummaryReviewUnit.Units.PrintKeyRatioSummaryReviewUnit).TypeHandle);
        }

        /// <summary>
        /// Self is only passed on to the row-frame helpers; every printed item goes to Report, in
        /// the order table, memo, attachments, then charts.
        /// </summary>
        internal static void PrintBodyContentToReport(
            TPrintKeyRatioSummaryReview.ReportMode Self,
            string BasicAddress,
            MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
            AuditPrint.TAuditMvPrintout Report)
        {
            // The context only carries the report so that CountFinancialYears can reach its
            // storage unit.
            ReportContext Context = new ReportContext();
            Context.Report = Report;

            // The cast throws if the report's storage is not an audit storage unit, so this method
            // requires one.
            AuditKeyRatioUnit.TAuditKeyRatioManager AuditKeyRatioManager =
                ((AuditStorageUnit.TAuditStorageUnit)(object)Report.AppStorageUnit).AuditKeyRatioManager;

            MvModelUnit.TGridMd KeyRatioGrid =
                AuditKeyRatioManager.GetGrid(AuditKeyRatioManager.GetKeyRatioParentModel(true));

            Elrevia.Vcl.TStringList StringList = new Elrevia.Vcl.TStringList();

            // One formatter is shared by every value cell and is freed in the outer finally.
            FormatListUnit.TFormatFloat FormatFloat =
                new FormatListUnit.TFormatFloat(
                    CyveviaFormattingUnit.TShowZero.szNo,
                    CyveviaFormattingUnit.TShowThousandOptions.tsoSpace,
                    "",
                    false,
                    CyveviaFormattingUnit.TDecimalSeparator.dsDefault,
                    0,
                    0,
                    default(FormatListUnit.TFormatFloat.FloatFormatKind));
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "KeyRatioSummaryReview.txt");

                CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                try
                {
                    // Five cells: the ratio-name column followed by four year columns.
                    AuditPrint.TAuditPrintout.InitRowFrame(Self, ref RowFrame, 5);

                    // Worked example: with a right margin of 1000, cell 0 ends at 400, Adjust is
                    // (1000 - 400) / 4 = 150, and cells 1 to 3 end at 550, 700 and 850; any
                    // remainder of the integer division is absorbed by cell 4, which ends at 1000.
                    RowFrame.get_Cells(0).EndPosition = (int)Math.Round(Report.GlueToRightMargin() * 0.4);
                    RowFrame.get_Cells(4).EndPosition = Report.GlueToRightMargin();

                    int Adjust = (RowFrame.get_Cells(4).EndPosition - RowFrame.get_Cells(0).EndPosition) / 4;
                    RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + Adjust;
                    RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(1).EndPosition + Adjust;
                    RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(2).EndPosition + Adjust;

                    if (StringList.Count > 0)
                    {
                        // The title line is printed twice: once in the title font and again, on
                        // the next row, in the content font at position 2.
                        Report.TextPrint(StringList.get_Strings(0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTitle1), ReportTypesUnit.TTabAlignment.taLeft);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        Report.TextPrint(StringList.get_Strings(0), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afContent2), ReportTypesUnit.TTabAlignment.taLeft);
                    }

                    // Each year label starts 2 units right of the previous cell's end, so it sits
                    // at the left of the column that holds that year's values.
                    Report.TextPrint(CompDataUnit.TCompData.GetEndFinancialYear(Report.AppStorageUnit, 1), RowFrame.get_Cells(0).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afContent2), ReportTypesUnit.TTabAlignment.taLeft);
                    Report.TextPrint(CompDataUnit.TCompData.GetEndFinancialYear(Report.AppStorageUnit, 2), RowFrame.get_Cells(1).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afContent2), ReportTypesUnit.TTabAlignment.taLeft);
                    Report.TextPrint(CompDataUnit.TCompData.GetEndFinancialYear(Report.AppStorageUnit, 3), RowFrame.get_Cells(2).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afContent2), ReportTypesUnit.TTabAlignment.taLeft);
                    Report.TextPrint(CompDataUnit.TCompData.GetEndFinancialYear(Report.AppStorageUnit, 4), RowFrame.get_Cells(3).EndPosition + 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afContent2), ReportTypesUnit.TTabAlignment.taLeft);

                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);

                    // With an empty grid the loop body never runs, so the last-row frame style is
                    // never applied.
                    int iLastRow = KeyRatioGrid.RowCount() - 1;
                    for (int i = 0; i <= iLastRow; i++)
                    {
                        Report.TextPrint(
                            AuditKeyRatioManager.GetName(KeyRatioGrid, i).Value,
                            2,
                            AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal),
                            ReportTypesUnit.TTabAlignment.taLeft,
                            RowFrame.get_Cells(0).EndPosition - 2, null);

                        for (int iColumn = 0; iColumn < 4; iColumn++)
                        {
                            // Grid column iColumn is printed in row-frame cell iColumn + 1,
                            // right-aligned 2 units inside that cell's end.
                            float ff = (float)AuditKeyRatioManager.GetValue(KeyRatioGrid, i, iColumn).Value;
                            // A zero value leaves its cell blank rather than printing a number.
                            if (ff != 0.0f)
                            {
                                Report.NumberPrint(
                                    ff,
                                    RowFrame.get_Cells(iColumn + 1).EndPosition - 2,
                                    AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal),
                                    ReportTypesUnit.TTabAlignment.taRight,
                                    FormatFloat, null);
                            }
                        }

                        // The frame is switched before the final NewRow so that the closing row of
                        // the table is drawn with the last-row style.
                        if (i == KeyRatioGrid.RowCount() - 1)
                            AuditPrint.TAuditPrintout.LastRowRowFrame(Self, ref RowFrame, 5);

                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, RowFrame);
                    }

                    // Larger spacing separates the finished table from what follows.
                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsLarge, 6);
                }
                finally
                {
                    // The frame is freed here, before the memo and charts, even if printing the
                    // table throws.
                    RowFrame.Free();
                }

                // The annotations text is read from the model at BasicAddress followed by
                // "/annotations".
                string annotations =
                    ((MvModelUnit.TStrMd)(object)((AuditStorageUnit.TAuditStorageUnit)(object)Report.AppStorageUnit)
                        .ModelManager.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;

                // The memo appears only when both its heading line and the annotation text exist.
                if (StringList.Count > 1 && !string.IsNullOrEmpty(annotations))
                    Report.PrintMemo(StringList.get_Strings(1), annotations);

                Report.PrintAttachmentList(MvFormItemMd);

                if (RePaths.Units.RePaths.GetIfPageBreaks())
                    Report.NewPage();

                if (RePaths.Units.RePaths.GetIfGraphs())
                {
                    if (StringList.Count > 2)
                        Report.TextPrint(StringList.get_Strings(2), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afTitle1), ReportTypesUnit.TTabAlignment.taLeft);

                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

                    // True means the next chart goes at the left edge; false means it goes at half
                    // the printable width.
                    bool boFirstOfThree = true;
                    int iLastGraphRow = KeyRatioGrid.RowCount() - 1;
                    for (int i = 0; i <= iLastGraphRow; i++)
                    {
                        var GraphModule =
                            new GraphDotNetImplementationAssembly.GraphModule();
                        GraphModule.Init();
                        try
                        {
                            GraphModule.GraphTitle = AuditKeyRatioManager.GetName(KeyRatioGrid, i).Value;

                            string[] mm = null;
                            // Both arrays are sized to the number of years whose label is
                            // non-empty, matching how many entries the loop below fills from index
                            // 0.
                            Array.Resize(ref mm, CountFinancialYears(ref Context));

                            double[] daGraphValue = null;
                            Array.Resize(ref daGraphValue, CountFinancialYears(ref Context));

                            int iNumberOfDataSeries = 0;
                            // Years are visited from 4 down to 1, skipping empty labels; e.g. if
                            // years 1 to 3 have labels and year 4 does not, the arrays have size 3
                            // and hold years 3, 2 and 1 in that order.
                            for (int iYear = 3; iYear >= 0; iYear--)
                            {
                                string endYear =
                                    CompDataUnit.TCompData.GetEndFinancialYearShortFormat(
                                        Report.AppStorageUnit, iYear + 1);

                                if (endYear?.Length > 0)
                                {
                                    double dVal =
                                        AuditKeyRatioManager.GetValue(KeyRatioGrid, i, iYear).Value;

                                    mm[iNumberOfDataSeries] = endYear;
                                    daGraphValue[iNumberOfDataSeries] = dVal;
                                    iNumberOfDataSeries++;
                                }
                            }

                            // The same name and values are given both to the module and, below, to
                            // its data carrier.
                            GraphModule.AddDataSerie(
                                AuditKeyRatioManager.GetName(KeyRatioGrid, i).Value,
                                " ",
                                daGraphValue);

                            // The Dpi set here is read back when the picture is scaled for
                            // drawing.
                            GraphModule.GetDataCarrier().Dpi = 300;
                            GraphModule.GetDataCarrier().UseGradient = false;
                            GraphModule.GetDataCarrier().TitleColor = Color.Black;
                            GraphModule.GetDataCarrier().TitleColorTo = Color.Black;
                            GraphModule.GetDataCarrier().TitlePosition = GraphUtilityTypesUnit.TTitlePos.tpTop;
                            GraphModule.GetDataCarrier().TitleTitleFont = new Font("Times New Roman", 12);
                            GraphModule.ShowLegend = false;
                            GraphModule.GetDataCarrier().ShowLegend = false;
                            GraphModule.GetDataCarrier().XAxisValues = mm;
                            GraphModule.GetDataCarrier().SetDataSerie(
                                AuditKeyRatioManager.GetName(KeyRatioGrid, i).Value,
                                " ",
                                daGraphValue);

                            GraphModule.GraphWidth = 285;
                            GraphModule.GraphHeight = 285;

                            var generatedImage = new Elrevia.Vcl.TImage(null);
                            try
                            {
                                // A GUID-based file name in the temp folder keeps concurrent
                                // renders from colliding.
                                string uniKey =
                                    Elrevia.Vcl.Units.SysUtils.IncludeTrailingBackslash(
                                        CyveviaSystemUtils.TFileUtils.GetTempPath()) +
                                    AuditBasicUnit.TAuditBasic.CreateGUID(true) + ".png";

                                try
                                {
                                    GraphModule.GetGraphAsFile(uniKey);
                                    generatedImage.Picture.LoadFromFile(uniKey);
                                }
                                finally
                                {
                                    // The temporary PNG is deleted even if rendering or loading
                                    // fails.
                                    Elrevia.Vcl.Units.SysUtils.DeleteFile(uniKey);
                                }

                                // Alternating offsets place charts in pairs: left half, then right
                                // half of the printable width.
                                int AAdd = boFirstOfThree
                                    ? 0
                                    : Report.GlueToRightMargin() / 2;

                                // The drawn width and height are derived from the loaded picture's
                                // pixel size, divided by the carrier's Dpi and multiplied by 300.
                                Report.DrawPicture(
                                    generatedImage.Picture,
                                    AAdd,
                                    (int)Math.Round(generatedImage.Picture.Width /
                                                    GraphModule.GetDataCarrier().Dpi * 300),
                                    (int)Math.Round(generatedImage.Picture.Height /
                                                    GraphModule.GetDataCarrier().Dpi * 300));
                            }
                            finally
                            {
                                generatedImage.Free();
                            }
                        }
                        finally
                        {
                            GraphModule.Free();
                        }

                        // A new row follows each right-hand chart and the last chart, so a lone
                        // left-hand chart at the end still closes its row.
                        if (!boFirstOfThree || i == KeyRatioGrid.RowCount() - 1)
                            Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);

                        boFirstOfThree = !boFirstOfThree;
                    }
                }
            }
            finally
            {
                // Both objects are freed even when printing fails partway through.
                StringList.Free();
                FormatFloat.Free();
            }
        }

        /// <summary>
        /// Reports of this class always print in Instance mode through this override.
        /// </summary>
        public override void PrintBodyContent(
            string BasicAddress,
            MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
            AuditPrint.TAuditMvPrintout Report)
        {
            // The Instance mode is always used from this override.
            PrintBodyContentToReport(TPrintKeyRatioSummaryReview.ReportMode.Instance, BasicAddress, MvFormItemMd, Report);
        }

        /// <summary>
        /// Adds no setup of its own; all arguments are passed to the audit printout base.
        /// </summary>
        public TPrintKeyRatioSummaryReview(
            string ReportName,
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
            MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
            string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// Counts how many of financial years 1 to 4 have a non-empty short end-year label,
        /// treating a null label as empty; the result is between 0 and 4 and sizes the chart
        /// arrays.
        /// </summary>
        private static int CountFinancialYears(ref ReportContext Context)
        {
            int iCount = 0;
            for (int iYear = 0; iYear < 4; iYear++)
            {
                string endYear =
                    CompDataUnit.TCompData.GetEndFinancialYearShortFormat(
                        Context.Report.AppStorageUnit, iYear + 1);

                if (endYear?.Length > 0)
                    iCount++;
            }
            return iCount;
        }
    }
}
