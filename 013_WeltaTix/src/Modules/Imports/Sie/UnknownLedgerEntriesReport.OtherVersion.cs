/*
 * Builds a landscape printout of accounts whose balances carry unknown ledger entries in the first
 * few financial years. The constructor gathers the rows at once. It walks financial-year indexes
 * from 0 up to a limit and skips any index with no unique id or no journal entries. It keeps every
 * account whose unknown-ledger amount is nonzero, then sorts the rows by account id. Header prints
 * three description lines and a two-row column heading, and Body prints one row per entry through
 * column helpers that move a running horizontal position. A static check tells whether such
 * entries exist without building the report, and PrintReport builds the report and previews or
 * prints it.
 */
using AuditStorageUnit;
using ReportGeneratorManagerUnit;
using AccountsManagerInterfaceUnit;
using FinancialYearsManagerUnit;
using ReportTypesUnit;
using DataProviderInterfaceUnit;
using AuditPrint;
using System.Collections.Generic;
using CyveviaRowFrameUnit;
using CyveviaFormattingUnit;
using FormatListUnit;
using Elrevia.Vcl;
using BaseAppStorageUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    public class UnknownLedgerEntriesReport : TAuditPrintout
    {
        /// <summary>
        /// Column widths added up along a row. Text columns print at their left edge, while
        /// right-aligned and number columns print at their right edge, so for example the account
        /// name starts at 15 and the unknown amount ends at 185.
        /// </summary>
        private const int AccountColWidth = 15;
        private const int AccountNameColWidth = 105;
        private const int FinacialYearColWidth = 25;
        private const int UnknownAmountColWidth = 40;
        private const int YearChangeAmountColWidth = 40;
        /// <summary>
        /// Year indexes 0 and 1 are examined by the constructor, and by CheckIfUnknownLedgersExist
        /// unless the caller passes another limit.
        /// </summary>
        private const int DefaultNumberOfYears = 2;
        /// <summary>
        /// Set through an "as" cast, so the constructor needs a TAuditStorageUnit; with any other
        /// storage unit this stays null and the first member access in GetUnknownLedgerEntries
        /// throws.
        /// </summary>
        private TAuditStorageUnit auditStorageUnit;
        private string caption;

        /// <summary>
        /// Filled once by the constructor and only read afterwards by Body.
        /// </summary>
        private List<UnknownLedgersObj> unknownLedgerList;

        public UnknownLedgerEntriesReport(DataProviderInterfaceUnit.IDataProvider DataProvider, string ReportName, string HeaderGroupText, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
            : base(DataProvider, ReportName, HeaderGroupText, AppStorageUnit)
        {
            auditStorageUnit = AppStorageUnit as TAuditStorageUnit;
            unknownLedgerList = new List<UnknownLedgersObj>();
            // Rows must exist before any Header or Body call; the returned flag is not used here.
            GetUnknownLedgerEntries(DefaultNumberOfYears);
        }

        /// <summary>
        /// Immutable row for one account in one financial year; FinacialYear holds the year's start
        /// and end dates as display text.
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

            public UnknownLedgersObj(string accountName, string account,
                                     decimal closingBalanceAmount, decimal openingBalanceAmount,
                                     string finacialYear, decimal unknownAmount, decimal yearChangeAmount)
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

        /// <summary>
        /// The dots are literal in a custom format, so the day, month and four-digit year always
        /// come out dot-separated, whatever the culture.
        /// </summary>
        private string DateAsString(System.DateTime d)
        {
            return d.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Appends to unknownLedgerList and returns true only if at least one row was added for
        /// year indexes below maxYear.
        /// </summary>
        private bool GetUnknownLedgerEntries(int maxYear)
        {
            bool isReadyToPrint = false;
            int iYearIter = 0;

            IAccountsManager accountsManager = auditStorageUnit.AccountsManager;
            TFinancialYearsManager financialYearsManager = auditStorageUnit.FinancialYears;

            while (iYearIter < maxYear)
            {
                // A result of -1 means the storage unit has no financial year at this index.
                int financialYearUniqId = auditStorageUnit.GetFinancialYearUniqueId(iYearIter);
                if (financialYearUniqId == -1)
                {
                    iYearIter++;
                    continue;
                }

                if (!accountsManager.AnyJournalEntriesExist(financialYearUniqId))
                {
                    iYearIter++;
                    continue;
                }

                IAccountQuery query = accountsManager.NewAccountQuery();
                query.SetFinancialYearUniqueId(financialYearUniqId);
                IAccountList overviewAccountList = accountsManager.GetAccountList(query);

                for (int i = 0; i < overviewAccountList.GetCount(); i++)
                {
                    string account = overviewAccountList.GetAccount(i).AccountId;

                    IBalance balance = overviewAccountList.GetAccount(i).GetFinancialYearBalance(financialYearUniqId);
                    // The balance getters return floating values, which are converted to decimal
                    // for the row; an exact zero excludes the account.
                    if (balance.GetUnknownLedgerEntries() != 0.0)
                    {
                        // Movement over the year without the unknown entries: opening 1000,
                        // closing 1500 and unknown 200 give 1500 - 1000 - 200 = 300.
                        decimal yearChangeAmount = (decimal)(balance.GetClosing() - balance.GetOpening() - balance.GetUnknownLedgerEntries());
                        // The year text uses the same index iYearIter as the unique-id lookup,
                        // joining the formatted start and end dates with a slash.
                        unknownLedgerList.Add(new UnknownLedgersObj(overviewAccountList.GetAccount(i).GetAccountName(), account, (decimal)balance.GetClosing(), (decimal)balance.GetOpening(), DateAsString(financialYearsManager.get_FinancialYears(iYearIter).GetStartDate()) + '/' + DateAsString(financialYearsManager.get_FinancialYears(iYearIter).GetEndDate()), (decimal)balance.GetUnknownLedgerEntries(), yearChangeAmount));
                        isReadyToPrint = true;
                    }
                }

                iYearIter++;
            }

            // Culture-sensitive string comparison, so "1000" sorts before "200". List.Sort is not
            // stable, so rows for the same account from different years may come in either order.
            if (unknownLedgerList.Count > 1)
                unknownLedgerList.Sort((UnknownLedgersObj p, UnknownLedgersObj q) => p.Account.CompareTo(q.Account));

            return isReadyToPrint;
        }

        /// <summary>
        /// The heading has two rows so that the year-change caption can be split over two lines.
        /// Each row ends with a row frame whose first cell is given a gray background of 10.
        /// </summary>
        public override void Header(int aPage)
        {
            base.Header(aPage);

            TextPrint(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_Description1, 0.0, "BM", TTabAlignment.taLeftJustify);
            NewRow();
            TextPrint(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_Description2, 0.0, "BM", TTabAlignment.taLeftJustify);
            NewRow();
            TextPrint(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_Description3, 0.0, "BM", TTabAlignment.taLeftJustify);
            NewRow();
            NewRow();

            int pos = 0;
            PrintTextCol(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_AccountNo, "BM", ref pos, AccountColWidth);
            PrintTextCol(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_AccountName, "BM", ref pos, AccountNameColWidth);
            PrintTextCol(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_FinancialYear, "BM", ref pos, FinacialYearColWidth);
            PrintTextCol_RightAligned(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_UnknownLedgers, "BM", ref pos, UnknownAmountColWidth);
            PrintTextCol_RightAligned(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers1, "BM", ref pos, YearChangeAmountColWidth);
            TCyveviaRowFrame cyveviaRowFrame_AfterHeader1 = new TCyveviaRowFrame();
            cyveviaRowFrame_AfterHeader1.get_Cells(0).GrayBackground = 10;
            NewRow(cyveviaRowFrame_AfterHeader1);

            // Reset so that the second heading row uses the same column positions as the first,
            // with blank text keeping the other columns aligned.
            pos = 0;
            PrintTextCol("", "BM", ref pos, AccountColWidth);
            PrintTextCol("", "BM", ref pos, AccountNameColWidth);
            PrintTextCol("", "BM", ref pos, FinacialYearColWidth);
            PrintTextCol_RightAligned("", "BM", ref pos, UnknownAmountColWidth);
            PrintTextCol_RightAligned(WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_YearChangeExcludeUnknownLedgers2, "BM", ref pos, YearChangeAmountColWidth);
            TCyveviaRowFrame cyveviaRowFrame_AfterHeader2 = new TCyveviaRowFrame();
            cyveviaRowFrame_AfterHeader2.get_Cells(0).GrayBackground = 10;
            NewRow(cyveviaRowFrame_AfterHeader2);
        }

        /// <summary>
        /// Prints the collected rows in the "NM" font, in the sorted order, with columns matching
        /// the header widths.
        /// </summary>
        public override void Body()
        {
            for (int i = 0; i < unknownLedgerList.Count; i++)
            {
                int pos = 0;

                PrintTextCol(unknownLedgerList[i].Account, "NM", ref pos, AccountColWidth);
                PrintTextCol(unknownLedgerList[i].AccountName, "NM", ref pos, AccountNameColWidth);
                PrintTextCol(unknownLedgerList[i].FinacialYear, "NM", ref pos, FinacialYearColWidth);
                PrintNumCol(unknownLedgerList[i].UnknownAmount, "NM", ref pos, UnknownAmountColWidth);
                PrintNumCol(unknownLedgerList[i].YearChangeAmount, "NM", ref pos, YearChangeAmountColWidth);

                NewRow();
            }
        }

        /// <summary>
        /// Answers the same question as the constructor, but stops at the first qualifying year. It
        /// uses the accounts manager's own existence checks instead of walking accounts, and the
        /// &amp;&amp; skips the journal check when no unknown balances exist.
        /// </summary>
        public static
        bool CheckIfUnknownLedgersExist(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, int maxYear = DefaultNumberOfYears)
        {
            TAuditStorageUnit auditStorageUnit = appStorageUnit as TAuditStorageUnit;
            IAccountsManager accountsManager = auditStorageUnit.AccountsManager;
            int iYearIter = 0;

            while (iYearIter < maxYear)
            {
                int financialYearUniqId = auditStorageUnit.GetFinancialYearUniqueId(iYearIter);
                if (financialYearUniqId == -1)
                {
                    iYearIter++;
                    continue;
                }

                bool isReadyToPrint = accountsManager.AnyUnknownLedgerEntriesBalancesExist(financialYearUniqId) &&
                                      accountsManager.AnyJournalEntriesExist(financialYearUniqId);

                if (isReadyToPrint)
                    return true;

                iYearIter++;
            }

            return false;
        }

        public int GetWidth()
        {
            return 0;
        }

        /// <summary>
        /// Moves the position to the column's right edge first, then prints the value
        /// right-justified there, with a TFormatFloat built on each call. The last argument is
        /// added to the position as the column width.
        /// </summary>
        public void PrintNumCol(decimal value, string font, ref int currPos, int columnIndex)
        {
            TFormatFloat formatFloat = new TFormatFloat(TShowZero.szFloat, TShowThousandOptions.stoThousands, "", false, TDecimalSeparator.dsDotAndComma, 2, 2);

            currPos = currPos + columnIndex;
            NumberPrint((double)value, currPos, font, TTabAlignment.taRightJustify, formatFloat);
        } // PrintNumCol

        /// <summary>
        /// Prints at the column's left edge, then moves the position past the column, which is the
        /// reverse order from the right-aligned helpers.
        /// </summary>
        public void PrintTextCol(string txt, string font, ref int currPos, int columnIndex)
        {
            TextPrint(txt, currPos, font, TTabAlignment.taLeftJustify);
            currPos = currPos + columnIndex;
        } // PrintTextCol

        /// <summary>
        /// Moves to the right edge first so that the text ends where a number in the same column
        /// ends.
        /// </summary>
        public void PrintTextCol_RightAligned(string txt, string font, ref int currPos, int columnIndex)
        {
            currPos = currPos + columnIndex;
            TextPrint(txt, currPos, font, TTabAlignment.taRightJustify);
        } // PrintTextCol_RightAligned

        /// <summary>
        /// Builds one report instance, and its constructor has already gathered all rows before
        /// preview or printing.
        /// </summary>
        public static
        void PrintReport(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, bool preView, int numberOfPrintOuts = 1)
        {
            TAuditStorageUnit auditStorageUnit = AppStorageUnit as TAuditStorageUnit;
            IAccountsManager accountsManager = auditStorageUnit.AccountsManager;
            DataProviderInterfaceUnit.IDataProvider DataProvider = auditStorageUnit.GetDataProvider();

            UnknownLedgerEntriesReport unknownLedgerEntriesReport = new UnknownLedgerEntriesReport(auditStorageUnit.GetDataProvider(), WeltaTix.Properties.Resources.UnknownLedgerEntriesReport_Title, "", AppStorageUnit);

            // Landscape is set both on the report and on the shared printer device, so the page
            // layout and the paper agree.
            unknownLedgerEntriesReport.DefaultPageOrientation = TPrinterOrientation.poLandscape;
            ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().PrinterDevice.SetPaperOrientation(TPrinterOrientation.poLandscape);

            if (preView)
                ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Preview(unknownLedgerEntriesReport);
            else
            {
                // The same report instance is sent to the printer numberOfPrintOuts times; zero or
                // a negative count prints nothing.
                for (int i = 0; i < numberOfPrintOuts; ++i)
                    ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Print(unknownLedgerEntriesReport, null);
            }
        }
    }
}
