/*
 * Builds a landscape printout of accounts whose financial-year balance carries a nonzero
 * unknown-ledger amount, scanning year indexes 0 and 1 by default. The constructor collects all
 * rows at once into unknownLedgerList, sorted by account. Header then prints three description
 * lines and a two-row column heading, and Body prints one row per entry, both using the same width
 * constants so values line up under their headings. CheckIfUnknownLedgersExist is a static test
 * that needs no report instance, and PrintReport builds the report and either previews it or
 * prints it.
 */
using AccountRowManagerInterfaceUnit;
using AccountsManagerInterfaceUnit;
using AddressManagerInterfaceUnit;
using AuditPrint;
using AuditStorageUnit;
using DataProviderInterfaceUnit;
using FinancialYearsManagerUnit;
using FormatListUnit;
using CyveviaCalendarUtilUnit;
using CyveviaFormattingUnit;
using ReportGeneratorManagerUnit;
using ReportGeneratorUnit;
using ReportTypesUnit;
using System;
using System.Collections.Generic;
using WeltaTix.Properties;
using static WeltaTix.Modules.Imports.Sie.UnknownLedgerEntriesReport;

namespace WeltaTix.Modules.Imports.Sie
{
    public class UnknownLedgerEntriesReport : TAuditPrintout
    {
        /// <summary>
        /// Widths are added to a running position, so the account starts at 0, the name at 15 and
        /// the year at 120, while the two right-hand columns are printed at their right edges, 185
        /// and 225.
        /// </summary>
        private const int AccountColWidth = 15;
        private const int AccountNameColWidth = 105;
        private const int FinacialYearColWidth = 25;
        private const int UnknownAmountColWidth = 40;
        private const int YearChangeAmountColWidth = 40;
        /// <summary>
        /// Number of year indexes the constructor scans, and the default for
        /// CheckIfUnknownLedgersExist.
        /// </summary>
        private const int DefaultNumberOfYears = 2;

        private TAuditStorageUnit auditStorageUnit;
        private string caption;
        private List<UnknownLedgersObj> unknownLedgerList;


        public UnknownLedgerEntriesReport(IDataProvider DataProvider, string ReportName, string HeaderGroupText, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
            : base(DataProvider, ReportName, HeaderGroupText, AppStorageUnit)
        {
            // AppStorageUnit must be a TAuditStorageUnit, because the `as` cast gives null
            // otherwise and the first member access in GetUnknownLedgerEntries throws.
            this.auditStorageUnit = AppStorageUnit as TAuditStorageUnit;
            this.unknownLedgerList = new List<UnknownLedgersObj>();
            // Rows are gathered here, so Header and Body print what existed when the report was
            // built, not when it is printed.
            GetUnknownLedgerEntries(DefaultNumberOfYears);
        }

        /// <summary>
        /// Day and month are always two digits, separated by dots.
        /// </summary>
        private string DateAsString(DateTime d) => d.ToString("dd.MM.yyyy") ;

        /// <summary>
        /// Returns true if at least one row was added; the constructor ignores the result. A year
        /// index whose id is -1 is skipped, and so is any year without journal entries, even if
        /// balances hold unknown amounts.
        /// </summary>
        private bool GetUnknownLedgerEntries(int maxYear)
        {
            var result = false;
            for (var year = 0; year < maxYear; ++year)
            {
                var financialYear = auditStorageUnit.GetFinancialYearUniqueId(year);
                if(financialYear == -1)
                    continue;

                if (auditStorageUnit.AccountsManager.AnyJournalEntriesExist(financialYear))
                {
                    var accountQuery = auditStorageUnit.AccountsManager.NewAccountQuery();
                    accountQuery.SetFinancialYearUniqueId(financialYear);
                    var accountList = auditStorageUnit.AccountsManager.GetAccountList(accountQuery);
                    // Each account in the year yields at most one row, and only when its
                    // unknown-ledger amount is nonzero.
                    for (var i = 0; i < accountList.GetCount(); ++i)
                    {
                        var accountId = accountList.GetAccount(i).AccountId;
                        var balance = accountList.GetAccount(i).GetFinancialYearBalance(financialYear);
                        if (balance.GetUnknownLedgerEntries() != 0.0)
                        {
                            // The year's change with the unknown part removed, computed in double
                            // and then converted: opening 1000, closing 1500 and unknown 200 give
                            // 300.
                            var yearChangeAmountExcludingUnknownLedgers = (decimal)(balance.GetClosing() - balance.GetOpening() - balance.GetUnknownLedgerEntries());

                            // The period text is built from year index `year` as "start/end", both
                            // in the DateAsString format.
                            unknownLedgerList.Add(
                            new UnknownLedgersObj(
                                accountList.GetAccount(i).GetAccountName(),
                                accountId,
                                (decimal)balance.GetClosing(), 
                                (decimal)balance.GetOpening(), 
                                $"{DateAsString((DateTime)auditStorageUnit.FinancialYears.get_FinancialYears(year).GetStartDate())}/{DateAsString((DateTime)auditStorageUnit.FinancialYears.get_FinancialYears(year).GetEndDate())}", 
                                (decimal)balance.GetUnknownLedgerEntries(), 
                                yearChangeAmountExcludingUnknownLedgers
                                )
                                );

                            result = true;
                        }
                    }
                }
            }
            // Account ids are compared as strings, so "100" sorts before "20"; rows for the same
            // account from different years end up adjacent, but List.Sort does not guarantee their
            // relative order.
            if(unknownLedgerList.Count > 1)
                unknownLedgerList.Sort((p, q) => p.Account.CompareTo(q.Account));

            return result;
        }

        public override void Header(int aPage)
        {
            // The base header is printed before the report-specific lines are added.
            base.Header(aPage);

            TextPrint(Resources.UnknownLedgerEntriesReport_Description1, 0, "BM", ReportTypesUnit.TTabAlignment.TA_LEFT);            
            NewRow();

            TextPrint(Resources.UnknownLedgerEntriesReport_Description2, 0, "BM", ReportTypesUnit.TTabAlignment.TA_LEFT);            
            NewRow();            

            TextPrint(Resources.UnknownLedgerEntriesReport_Description3, 0, "BM", ReportTypesUnit.TTabAlignment.TA_LEFT);            
            NewRow();
            NewRow();

            var currPos = 0;
            PrintTextCol(Resources.UnknownLedgerEntriesReport_AccountNo, "BM", ref currPos, AccountColWidth);
            PrintTextCol(Resources.UnknownLedgerEntriesReport_AccountName, "BM", ref currPos, AccountNameColWidth);
            PrintTextCol(Resources.UnknownLedgerEntriesReport_FinancialYear, "BM", ref currPos, FinacialYearColWidth);
            PrintTextCol_RightAligned(Resources.UnknownLedgerEntriesReport_UnknownLedgers, "BM", ref currPos, UnknownAmountColWidth);
            PrintTextCol_RightAligned(Resources.UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers1, "BM", ref currPos, YearChangeAmountColWidth);

            var rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            rowFrame.get_Cells(0).GrayBackground = 10;
            NewRow(rowFrame);

            // The second heading row keeps every column position with empty text and fills only
            // the last column, carrying the rest of its two-line title.
            currPos = 0;
            PrintTextCol("", "BM", ref currPos, AccountColWidth);
            PrintTextCol("", "BM", ref currPos, AccountNameColWidth);
            PrintTextCol("", "BM", ref currPos, FinacialYearColWidth);
            PrintTextCol_RightAligned("", "BM", ref currPos, UnknownAmountColWidth);
            PrintTextCol_RightAligned(Resources.UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers2, "BM", ref currPos, YearChangeAmountColWidth);

            rowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            rowFrame.get_Cells(0).GrayBackground = 10;
            NewRow(rowFrame);

        }

        /// <summary>
        /// One row per collected entry in sorted order, in the "NM" font where the heading used
        /// "BM"; an empty list prints no rows.
        /// </summary>
        public override void Body()
        {
            for(int i = 0; i < unknownLedgerList.Count; i++)
            {
                var currPos = 0;
                PrintTextCol(unknownLedgerList[i].Account, "NM", ref currPos, AccountColWidth);
                PrintTextCol(unknownLedgerList[i].AccountName, "NM", ref currPos, AccountNameColWidth);
                PrintTextCol(unknownLedgerList[i].FinacialYear, "NM", ref currPos, FinacialYearColWidth);
                PrintNumCol(unknownLedgerList[i].UnknownAmount, "NM", ref currPos, UnknownAmountColWidth);
                PrintNumCol(unknownLedgerList[i].YearChangeAmount, "NM", ref currPos, YearChangeAmountColWidth);
                NewRow();
            }
        }

        /// <summary>
        /// Returns true at the first year index whose manager reports both unknown-ledger balances
        /// and journal entries, and false if none does or every id is -1. The same
        /// TAuditStorageUnit cast rule as the constructor applies.
        /// </summary>
        public static bool CheckIfUnknownLedgersExist(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, int maxYear = DefaultNumberOfYears)
        {
            var auditStorageUnit = appStorageUnit as TAuditStorageUnit;
            var accountsManager = auditStorageUnit.AccountsManager;
            for (var year = 0; year < maxYear; ++year)
            {
                var financialYear = auditStorageUnit.GetFinancialYearUniqueId(year);
                if (financialYear == -1)
                    continue;

                var unknownLedgerEntriesExist = accountsManager.AnyUnknownLedgerEntriesBalancesExist(financialYear) && accountsManager.AnyJournalEntriesExist(financialYear);
                if (unknownLedgerEntriesExist)
                    return true;
            }
            return false;
        }
        public int GetWidth()
        {
            return 0;
        }

        /// <summary>
        /// The position is advanced before printing, so the number sits at the column's right edge,
        /// matching PrintTextCol_RightAligned headings. Values are converted to double and
        /// formatted with exactly two decimals, zeros shown and full thousand separators.
        /// columnIndex is used as a width.
        /// </summary>
        public void PrintNumCol(decimal value, string font, ref int currPos, int columnIndex)
        {
            var formatInfo = new FormatListUnit.TFormatFloat(TShowZero.SZ_SHOW_ZERO, TShowThousandOptions.STO_SHOW_FULL_SEPARATORS, "", false, TDecimalSeparator.DS_PERCENT, 2, 2);
            currPos += columnIndex;
            NumberPrint((double)value, currPos, font, ReportTypesUnit.TTabAlignment.TA_CENTER, formatInfo);
        }

        /// <summary>
        /// Prints at the column's left edge, then moves the position by the width for the next
        /// column.
        /// </summary>
        public void PrintTextCol(string txt, string font, ref int currPos, int columnIndex)
        {
            TextPrint(txt, currPos, font, ReportTypesUnit.TTabAlignment.TA_LEFT);
            currPos += columnIndex;
        }

        /// <summary>
        /// Moves to the column's right edge first and prints there, so headings align with numbers
        /// printed by PrintNumCol.
        /// </summary>
        public void PrintTextCol_RightAligned(string txt, string font, ref int currPos, int columnIndex)
        {
            currPos += columnIndex;
            TextPrint(txt, currPos, font, ReportTypesUnit.TTabAlignment.TA_CENTER);            
        }

        /// <summary>
        /// Landscape is set on the report and on the shared printer device. Preview shows the
        /// report once; otherwise the same report instance is printed numberOfPrintOuts times, and
        /// zero or less prints nothing.
        /// </summary>
        public static void PrintReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool preView, int numberOfPrintOuts = 1)
        {
            var auditStorageUnit = AppStorageUnit as TAuditStorageUnit;
            var accountsManager = auditStorageUnit.AccountsManager;

            var dataProvider = auditStorageUnit.GetDataProvider();
            var report = new UnknownLedgerEntriesReport(auditStorageUnit.GetDataProvider(), Resources.UnknownLedgerEntriesReport_Title, "", AppStorageUnit);
            report.DefaultPageOrientation = Elrevia.Vcl.TPrinterOrientation.poLandscape;
            var reportGeneratorManager = ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance();
            
            reportGeneratorManager.PrinterDevice.SetPaperOrientation(Elrevia.Vcl.TPrinterOrientation.poLandscape);

            if (preView)
                reportGeneratorManager.Preview(report);
            else
                for(var i = 0; i < numberOfPrintOuts; i++)
                    reportGeneratorManager.Print(report, null);
        }

        /// <summary>
        /// One printed row. FinacialYear holds the preformatted period text, and the closing and
        /// opening balances are stored but Body does not print them.
        /// </summary>
        public class UnknownLedgersObj
        {
            public string AccountName { get; private set; }
            public string Account { get; private set; }
            public decimal ClosingBalanceAmount { get; private set; }
            public decimal OpeningBalanceAmount { get; private set; }
            public string FinacialYear { get; private set; }
            public decimal UnknownAmount { get; private set; }
            public decimal YearChangeAmount { get; private set; }

            public UnknownLedgersObj(string accountName, string account, decimal closingBalanceAmount, decimal openingBalanceAmount, string finacialYear, decimal unknownAmount, decimal yearChangeAmount)
            {
                AccountName = accountName;
                Account = account;
                ClosingBalanceAmount = closingBalanceAmount;
                OpeningBalanceAmount = openingBalanceAmount;
                FinacialYear = finacialYear;
                UnknownAmount = unknownAmount;
                YearChangeAmount = yearChangeAmount;
            }
        }

    }
}
