/*
 * Audit printout that reports on the latest SIE or file import. It prints a file-info heading and
 * a per-journal table of entry intervals, entry counts, and debit and credit sums. Extra columns
 * list missing or duplicate entry ids whenever any journal has them. The constructor reads the
 * import history once into a ReportSettings value, which sets page orientation and the character
 * budget of the id lists. Body and PrintNoPageBreakReportPart both pass that value to
 * PrintBodyContent, the latter writing into another report. InitializeBeforePrint adds red copies
 * of the NM and BM fonts, named RNM and RBM, which mark problems in the table.
 */
using System;
using AuditPrint;
using Elrevia.Vcl;
using System.Collections.Generic;
using FormatListUnit;
using CyveviaDataClassUnit;
using CyveviaFormattingUnit;
using CyveviaProgressUnit;
using CyveviaReportUnit;
using CyveviaRowFrameUnit;
using CyveviaSystemTypes;
using CyveviaUnit;
using MvConvertUnit;
using MvDataTypeUnit;
using MvDatasetDef;
using MvDatasetUnit;
using MvDateUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportCommonUnit;
using ReportTypesUnit;
using DatasetUnit;
using SieAssembly;
using ISieImportControlServiceUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using DataProviderInterfaceUnit;
using ReportGeneratorManagerUnit;
using System.Linq;
using WeltaTix.Classes;
using WeltaTix.Properties;

namespace WeltaTix.Modules.Imports.Sie
{
    public class SieImportControlReport : TAuditPrintout
    {
        /// <summary>
        /// Horizontal positions of the table columns. col7 and col8 hold the missing and duplicate
        /// id lists; col8 is used only when both kinds of list are printed.
        /// </summary>
        const int col1 = 0;
        const int col2 = 35;
        const int col3 = 70;
        const int col4 = 105;
        const int col5 = 140;
        const int col6 = 175;
        const int col7 = 180;
        const int col8 = 225;

        private ReportSettings reportSettings;

        /// <summary>
        /// Computed once per report. maxLength is the character budget of each id list: 22 when
        /// both list columns are shown and 44 when only one is, so two lists share the width one
        /// list would take.
        /// </summary>
        public struct ReportSettings
        {
            public ImportHistory importHistory;
            public bool missingJournalExists;
            public bool duplicateJournalExists;
            public int maxLength;
        }

        /// <summary>
        /// Builds a report over the storage unit's data provider, then either previews it or prints
        /// it once.
        /// </summary>
        public static void Print(TAuditStorageUnit storageUnit, bool preview)
        {
            IDataProvider dataProvider = storageUnit.GetDataProvider();
            IRendableReportData report = new SieImportControlReport(dataProvider, storageUnit);
            if (preview == true)
            {
                TReportGeneratorManager.GetInstance().Preview(report, 1, null);
            }
            else
            {
                TReportGeneratorManager.GetInstance().Print(report);
            }
        }

        public SieImportControlReport(IDataProvider dataProvider, TAuditStorageUnit storageUnit)
            : base(dataProvider, GetReportName(storageUnit), "", storageUnit)
        {
            // The history is cast to ImportHistory; any other type gives null, and the body then
            // prints only the no-import message.
            reportSettings = InitReportSettings(storageUnit.AuditManager.ImportHistory as ImportHistory);

            // Landscape with 15 margins on every side is chosen whenever an id-list column will be
            // printed, because those columns extend the table past col6.
            if ( reportSettings.missingJournalExists || reportSettings.duplicateJournalExists)
            {
                DefaultPageOrientation = TPrinterOrientation.poLandscape;
                DefaultUserLeftMargin = 15.0;
                DefaultUserTopMargin = 15.0;
                DefaultUserRightMargin = 15.0;
                DefaultUserBottomMargin = 15.0;
            }
            else
            {
                DefaultPageOrientation = TPrinterOrientation.poPortrait;
            }
            
        }

        /// <summary>
        /// The report title is the caption of the item found by a fixed GUID in this storage unit.
        /// </summary>
        private static string GetReportName(TAuditStorageUnit storageUnit)
        {
            TItemMd itemMd = TItemMd.FindItemMdFromGuid("{7F96102D-8FBB-473F-8370-63F629B93EC0}", storageUnit);
            return itemMd.Caption;
        }

        public override void Header(int page)
        {
            base.Header(page);
        }

        public override void Footer(int page)
        {
            base.Footer(page);
        }

        public override void Body()
        {
            PrintBodyContent(reportSettings, this);
        }

        /// <summary>
        /// Static and given a target report, so the same layout can be written into this report or
        /// into the shared no-page-break report.
        /// </summary>
        static void PrintBodyContent(ReportSettings reportSettings, TAuditPrintout Report)
        {
            if (reportSettings.importHistory == null)
            {
                // When there is no import history, a fixed message in BM font replaces the whole
                // body.
                Report.TextPrint("Ingen SIE eller fil import är gjord", col1, "BM", TTabAlignment.taLeftJustify, -1);
            }
            else
            {
                WriteFileInfo(reportSettings, Report);
                WriteLedgerInfo(reportSettings, Report);
            }
        }

        /// <summary>
        /// Writes this report's body into the given report using this instance's settings.
        /// ReportSettings is a struct, so moddedSettings is a copy, and changes to it would not
        /// reach this report.
        /// </summary>
        public void PrintNoPageBreakReportPart(TCommandItemMd ItemMd, TAuditPrintout Report)
        {
            ReportSettings moddedSettings = reportSettings;
            PrintBodyContent(moddedSettings, Report);
        }

        /// <summary>
        /// InitFonts runs after base initialization so that the NM and BM fonts it copies can be
        /// found in FontList.
        /// </summary>
        public override void InitializeBeforePrint()
        {
            base.InitializeBeforePrint();
            InitFonts();
        }
        /// <summary>
        /// Returns a new font with the id, size, style and name of the font with fontId, or null if
        /// FontList has no such font. The colour is not copied; InitFonts sets it afterwards.
        /// </summary>
        TFontItem GetCopy(string fontId)
        {
            TFontItem fontItem = FontList.Find(fontId);
            if (fontItem != null)
            {
                TFontItem res = new TFontItem();
                res.Id = fontItem.Id;
                res.Size = fontItem.Size;
                res.Style = fontItem.Style;
                res.Name = fontItem.Name;
                return res;
            }
            return null;
        }
        /// <summary>
        /// Adds red variants whose ids gain an R prefix, so NM becomes RNM and BM becomes RBM. A
        /// base font that is missing gets no red variant.
        /// </summary>
        private void InitFonts()
        {
            TFontItem redFont = GetCopy("NM");
            if (redFont != null)
            {
                redFont.Color = TColor.clRed;
                redFont.Id = "R" + redFont.Id;
                FontList.Add(redFont);
            }

            redFont = GetCopy("BM");
            if (redFont != null)
            {
                redFont.Color = TColor.clRed;
                redFont.Id = "R" + redFont.Id;
                FontList.Add(redFont);
            }
        }

        /// <summary>
        /// Writes the title, a blank row, the column captions and a gray-shaded row. The id-list
        /// captions follow the same column choice as the data rows in WriteLedgerInfo: both lists
        /// at col7 and col8, or the single list present at col7.
        /// </summary>
        static void WriteLedgerInforHeader(ReportSettings reportSettings, TAuditPrintout Report)
        {

            Report.TextPrint(Resources.JournalImportInfo_Vouchers);
            Report.NewRow();
            Report.NewRow();
            Report.TextPrint(Resources.JournalImportInfo_JournalHeader, col1);
            Report.TextPrint(Resources.JournalImportInfo_JournalEntriesIntervallHeader, col2, "", TTabAlignment.taRightJustify);
            Report.TextPrint(Resources.JournalImportInfo_NoOfJournalEntriesHeader, col3, "", TTabAlignment.taRightJustify);
            Report.TextPrint(Resources.JournalImportInfo_NoOfLedgerEntriesHeader, col4, "", TTabAlignment.taRightJustify);
            Report.TextPrint(Resources.JournalImportInfo_SumDebitHeader, col5, "", TTabAlignment.taRightJustify);
            Report.TextPrint(Resources.JournalImportInfo_SumCreditHeader, col6, "", TTabAlignment.taRightJustify);
            if (reportSettings.missingJournalExists && reportSettings.duplicateJournalExists)
            {
                Report.TextPrint(Resources.JournalImportInfo_MissingVouchersHeader, col7, "RBM");
                Report.TextPrint(Resources.JournalImportInfo_VoucherDoubletsHeader, col8, "RBM");
            }
            else if (reportSettings.missingJournalExists)
            {
                Report.TextPrint(Resources.JournalImportInfo_MissingVouchersHeader, col7, "RBM");
            }
            else if (reportSettings.duplicateJournalExists)
            {
                Report.TextPrint(Resources.JournalImportInfo_VoucherDoubletsHeader, col7, "RBM");
            }

            // The frame is freed in finally after NewRow has used it, so it is released even if
            // NewRow throws.
            TCyveviaRowFrame Frame = new TCyveviaRowFrame();
            try
            {
                Frame.Cells[0].GrayBackground = 10;
                Report.NewRow(Frame);
            }
            finally
            {
                Frame.Free();
            }
        }

        /// <summary>
        /// Joins ids with commas until adding the next id would exceed maxLength, then appends ...
        /// and stops; the comma is not counted. Example with A1, B22, C333 and maxLength 5: A1 (0+2
        /// ≤ 5), then A1,B22 (2+3 ≤ 5), then 6+4 &gt; 5 gives A1,B22.... A first id longer than
        /// maxLength yields just .... An empty list gives empty text.
        /// </summary>
        static string GetListString(List<string> list, int maxLength)
        {
            if (list.Count <= 0) return "";

            string text = "";
            foreach(string item in list)
            {
                if (text.Length + item.Length > maxLength)
                {
                    text += "...";
                    break;
                }
                text = String.IsNullOrEmpty(text)? item : text + "," + item;
            }
            return text;
        }

        static void WriteLedgerInfo(ReportSettings reportSettings, TAuditPrintout Report)
        {
            // Two fixed decimals with a point separator and no thousands grouping.
            TFormatFloat Format = new TFormatFloat(TShowZero.szAuto, TShowThousandOptions.stNo, "", false, TDecimalSeparator.dsPoint, 2, 2);

            // Without journal details, no table is printed, not even the header.
            if (reportSettings.importHistory.LatestDetailImportInfo != null &&
                reportSettings.importHistory.LatestDetailImportInfo.Count > 0)
            {
                WriteLedgerInforHeader(reportSettings, Report);

                foreach (IJournalImportInfo info in reportSettings.importHistory.LatestDetailImportInfo)
                {
                    Report.TextPrint(info.Journal, col1);
                    Report.TextPrint(info.IntervallStart + "-" + info.IntervallEnd, col2, "", TTabAlignment.taRightJustify);
                    Report.TextPrint(info.NoOfJournalEntries.ToString(), col3, "", TTabAlignment.taRightJustify);
                    Report.TextPrint(info.NoOfLedgerEntries.ToString(), col4, "", TTabAlignment.taRightJustify);
                    // Debit and credit sums that differ by more than 0.005 are printed in red RNM;
                    // for example 100.00 against 100.01 differ by 0.01 and are flagged, while
                    // 100.000 against 100.004 are not.
                    if (Math.Abs(info.SumDebit - info.SumCredit) > 0.005)
                    {
                        Report.NumberPrint(info.SumDebit, col5, "RNM", TTabAlignment.taRightJustify, Format);
                        Report.NumberPrint(info.SumCredit, col6, "RNM", TTabAlignment.taRightJustify, Format);
                    }
                    else
                    {
                        Report.NumberPrint(info.SumDebit, col5, "", TTabAlignment.taRightJustify, Format);
                        Report.NumberPrint(info.SumCredit, col6, "", TTabAlignment.taRightJustify, Format);
                    }
                    // The column choice mirrors the header. If either kind of list exists anywhere
                    // in the import, every row prints that column, which is empty for journals
                    // without such ids.
                    if (reportSettings.missingJournalExists && reportSettings.duplicateJournalExists)
                    {
                        Report.TextPrint(GetListString(info.MissingJournalEntryIds, reportSettings.maxLength), col7, "RNM");
                        Report.TextPrint(GetListString(info.DoubbleJournalEntryIds, reportSettings.maxLength), col8, "RNM");
                    }
                    else if (reportSettings.missingJournalExists)
                    {
                        Report.TextPrint(GetListString(info.MissingJournalEntryIds, reportSettings.maxLength), col7, "RNM");
                    }
                    else if (reportSettings.duplicateJournalExists)
                    {
                        Report.TextPrint(GetListString(info.DoubbleJournalEntryIds, reportSettings.maxLength), col7, "RNM");
                    }
                    Report.NewRow();
                }
            }
        }

        /// <summary>
        /// Prints the heading in BM font followed by two blank rows.
        /// </summary>
        static void WriteFileInfo(ReportSettings reportSettings, TAuditPrintout Report)
        {
            Report.TextPrint(Resources.JournalImportInfo_InfoImportedFile, col1, "BM", TTabAlignment.taLeftJustify, -1);
            Report.NewRow();
            Report.NewRow();

            string importMethod = ImportHistory.ImportMethodAsString(reportSettings.importHistory.LatestImportMethod);
        }

        static string GetFormatedDate(DateTime date)
        {
            return date.ToString().Substring(0, 10);               
        }

        /// <summary>
        /// Returns null for a null storage unit or for a history of another type.
        /// </summary>
        static ImportHistory GetImportHistory(TAuditStorageUnit storageUnit)
        {
            if (storageUnit != null)
            {
                return storageUnit.AuditManager.ImportHistory as ImportHistory;
            }

            return null;
        }

        /// <summary>
        /// Each flag is true when any journal has a non-empty list of that kind. maxLength is 22
        /// when both flags are true and 44 otherwise. With no history it stays 0, and only the
        /// no-import message is printed then, so the value is never used.
        /// </summary>
        static  ReportSettings InitReportSettings(ImportHistory importHistory)
        {
            ReportSettings reportSettings = new ReportSettings();
            reportSettings.missingJournalExists = false;
            reportSettings.duplicateJournalExists = false;
            reportSettings.importHistory = importHistory;
            if (importHistory != null)
            {
                if (importHistory.LatestDetailImportInfo != null)
                { 
                    // The filtered loop with break works like Any: the flag is set at the first
                    // journal with missing ids, and scanning stops there.
                    foreach (IJournalImportInfo item in importHistory.LatestDetailImportInfo.Where(item => item.MissingJournalEntryIds.Count > 0))
                    {
                        reportSettings.missingJournalExists = true;
                        break;
                    }
                    foreach (IJournalImportInfo item in importHistory.LatestDetailImportInfo.Where(item => item.DoubbleJournalEntryIds.Count > 0))
                    {
                        reportSettings.duplicateJournalExists = true;
                        break;
                    }
                }
                if (reportSettings.missingJournalExists && reportSettings.duplicateJournalExists)
                    reportSettings.maxLength = 22;
                else reportSettings.maxLength = 44;
            }

            return reportSettings;
        }
    }
}
