/*
 * Builds a specified accounting report from a tree of visual rows and prints it through the audit
 * printout base class. PrintRow walks the tree from the first row of a TVisualRowManager and turns
 * each marked row into a TSRegnskapReportItem in FLineList. FindReportItem collects the accounts
 * and split rows under that row into the item, and crosses each one it meets off the sorted id
 * list AllAccounts. Body then prints every line, a control-sum row and the accounts left in
 * AllAccounts that still carry a balance; Header and Footer add the page furniture. FShowUB
 * switches both Body and Header between a per-year closing-balance layout and a layout with a
 * supplementary-postings column. AllAccounts must be filled by StoreAccountList before the tree
 * walk removes ids from it, and Body frees it at the end.
 */
namespace ReSRegnskap
{
    [global::Elrevia.Delphi.TUnitName("ReSRegnskap")]
    public partial class TSRegnskapReport: global::AuditPrint.TAuditPrintout
    {
        /// <summary>
        /// Report lines in print order, one per marked row that PrintRow accepts. Body casts every
        /// entry to TSRegnskapReportItem and calls DoReport on it, so no other type may be added
        /// here.
        /// </summary>
        internal global::Elrevia.Vcl.TList FLineList;
        /// <summary>
        /// Ids of every account known to AM, filled and sorted by StoreAccountList. FindReportItem
        /// deletes each id it meets in the row tree, so at Body time the list holds only accounts
        /// not reached by any report line. Body frees it.
        /// </summary>
        internal global::Elrevia.Vcl.TStringList AllAccounts;
        /// <summary>
        /// Position in FLineList of the line that FindReportItem appends accounts to. PrintRow
        /// increments it right after each Add, so it has to equal FLineList.Count - 1 at that
        /// moment. Otherwise accounts go under the wrong line or the index runs past the list.
        /// </summary>
        internal int CurrentParentIndex;
        /// <summary>
        /// Number of earlier years shown beside the current one in the FShowUB layout. Per-account
        /// year arrays get FNumOfYears + 1 slots. FindReportItem fills slots up to index 5 from the
        /// shared balance sets, and any higher slot stays 0.
        /// </summary>
        internal int FNumOfYears;
        /// <summary>
        /// Newest year label in the FShowUB header; the older columns count down from it.
        /// </summary>
        internal int FThisYear;
        /// <summary>
        /// True selects the per-year closing-balance layout. False selects the layout with the
        /// supplementary-postings and change columns and adds the suffix to the title.
        /// </summary>
        internal bool FShowUB;
        internal string FRef;
        /// <summary>
        /// Set from AppStorageUnit at the start of Body. Header casts it to TAuditStorageUnit, and
        /// FindReportItem hands it to the account reference model.
        /// </summary>
        internal global::BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal global::AuditAppUnit.TAuditApp AuditApp;
        internal global::AccountVisualRows.TVisualRowManager FRowManager;

        /// <summary>
        /// Prints the report body from FLineList and AllAccounts. Each line item adds its amounts
        /// into three running sums passed by ref, and those sums make up the control-sum row. Then
        /// follows a block of accounts never reached by a report line but still carrying an opening
        /// or closing balance.
        /// </summary>
        public override void Body()
        {
            double sumUB = 0;
            double sumUB_Prev = 0;
            double sumDiff = 0;
            int i;
            global::AccountsManagerInterfaceUnit.IAccount lAccount;
            double lMyOpening;
            global::FormatListUnit.TFormatFloat lFormat;
            string lFont;
            base.Body();
            // Number format used for every amount below: zeros are left blank, thousands are
            // grouped, the decimal separator is a comma and there are exactly two decimals.
            lFormat = new global::FormatListUnit.TFormatFloat(global::CyveviaFormattingUnit.TShowZero.fsNoShowZero, global::CyveviaFormattingUnit.TShowThousandOptions.fsShowThousand, "", false, global::CyveviaFormattingUnit.TDecimalSeparator.fsComma, 2, 2, default(global::FormatListUnit.TFormatFloat.FloatFormatKind));
            lFont = global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsParagraphFont);
            this.FAppStorageUnit = this.AppStorageUnit;
            TSRegnskapReport _with1 = this;
            // With no financial year loaded, everything below is skipped. That includes freeing
            // AllAccounts and popping the screen cursor.
            if (global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetCount() > 0)
            {
                // Each item prints its own rows and adds into sumDiff, sumUB_Prev and sumUB, so
                // the control sums reflect FLineList in order.
                for (i = 0; i <=  this.FLineList.Count - 1; i ++ )
                {
                    (this.FLineList[i] as TSRegnskapReportItem).DoReport(_with1, ref sumDiff, ref sumUB_Prev, ref sumUB, this.FShowUB, this.FNumOfYears);
                }
                base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
                base.TextPrint(" ", 0.0, lFont, global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("Kontrollsum:", 12.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                // In the FShowUB layout the two sums sit under the two newest year columns. With
                // FNumOfYears = 2, sumUB is printed at 165 - 40 = 125 and sumUB_Prev at 165 - 20 =
                // 145. The header places those years at 123 and 144. With FNumOfYears = 0 only
                // sumUB is printed, at 165.
                if (this.FShowUB)
                {
                    base.NumberPrint(sumUB, 165 - this.FNumOfYears * 20, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                    if (this.FNumOfYears > 0)
                    {
                        base.NumberPrint(sumUB_Prev, 165 - (this.FNumOfYears - 1) * 20, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                    }
                }
                else
                {
                    // The five sums follow the header columns at 75, 102, 115, 142 and 162; the
                    // percentage column at 182 gets no total. For example, sumUB = 1000, sumDiff =
                    // 200 and sumUB_Prev = 700 print 800, 200, 1000, 700 and 300.
                    base.NumberPrint(sumUB - sumDiff, 75.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                    base.NumberPrint(sumDiff, 102.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                    base.NumberPrint(sumUB, 115.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                    base.NumberPrint(sumUB_Prev, 142.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                    base.NumberPrint(sumUB - sumUB_Prev, 162.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                }
                base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
                string unlinkedAccountsCaption = "Ikke tilføjet konto med saldo er ikke koblet i linjeinndelingen:";
                int addAccountsCount = 0;
                for (i = 0; i <=  this.AllAccounts.Count - 1; i ++ )
                {
                    lAccount = global::ReSRegnskap.Units.ReSRegnskap.AM.GetAccount(this.AllAccounts[i]);
                    global::ReSRegnskap.Units.ReSRegnskap.Balance0 = global::ReSRegnskap.Units.ReSRegnskap.Balances0.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(0).GetUniqueId());
                    if (global::ReSRegnskap.Units.ReSRegnskap.Balance0 != null)
                    {
                        lMyOpening = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance0.GetOpening();
                        if ((lAccount.GetAccountType() == global::AccountsManagerInterfaceUnit.TAccountType.fsBalance) && ( global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetCount() > 1 ))
                        {
                            global::ReSRegnskap.Units.ReSRegnskap.Balance1 = global::ReSRegnskap.Units.ReSRegnskap.Balances1.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(1).GetUniqueId());
                            if (global::ReSRegnskap.Units.ReSRegnskap.Balance1 != null)
                            {
                                lMyOpening = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance1.GetClosing();
                            }
                        }

                    }
                }
                // Nothing in this method raises addAccountsCount above 0, so the caption block
                // prints whenever any id is left in AllAccounts. This holds even if none of those
                // accounts turns out to have a balance below.
                if (this.AllAccounts.Count > addAccountsCount)
                {
                    base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
                    base.TextPrint(unlinkedAccountsCaption, 12.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                    base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
                    base.TextPrint("", 12.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                    base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
                }
                // Lists the accounts still in AllAccounts, in sorted id order. It uses the first
                // financial year's balance and overwrites the shared Balance0 and Balance1 fields
                // on the unit as it goes.
                for (i = 0; i <=  this.AllAccounts.Count - 1; i ++ )
                {
                    lAccount = global::ReSRegnskap.Units.ReSRegnskap.AM.GetAccount(this.AllAccounts[i]);
                    global::ReSRegnskap.Units.ReSRegnskap.Balance0 = global::ReSRegnskap.Units.ReSRegnskap.Balances0.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(0).GetUniqueId());
                    if (global::ReSRegnskap.Units.ReSRegnskap.Balance0 != null)
                    {
                        // The opening amount defaults to the year-0 opening balance. For balance
                        // accounts with at least two financial years, it is replaced by the
                        // closing balance of year 1 when that year has a balance for the account.
                        lMyOpening = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance0.GetOpening();
                        if ((lAccount.GetAccountType() == global::AccountsManagerInterfaceUnit.TAccountType.fsBalance) && ( global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetCount() > 1 ))
                        {
                            global::ReSRegnskap.Units.ReSRegnskap.Balance1 = global::ReSRegnskap.Units.ReSRegnskap.Balances1.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(1).GetUniqueId());
                            if (global::ReSRegnskap.Units.ReSRegnskap.Balance1 != null)
                            {
                                lMyOpening = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance1.GetClosing();
                            }
                        }
                        // Accounts whose chosen opening and year-0 closing are both zero are left
                        // out. An account without a year-0 balance is never listed.
                        if ((lMyOpening != 0) || ( global::ReSRegnskap.Units.ReSRegnskap.Balance0.GetClosing() != 0 ))
                        {
                            base.TextPrint(lAccount.AccountId, 12.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                            // Names longer than 40 characters are cut with Copy before printing at
                            // 27. A null name takes the else branch, because the null-conditional
                            // length comparison is false.
                            if (lAccount.GetAccountName()?.Length > 40)
                            {
                                base.TextPrint(global::Elrevia.Delphi.Units.System.Copy(lAccount.GetAccountName(), 0, 39), 27.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                            }
                            else
                            {
                                base.TextPrint(lAccount.GetAccountName(), 27.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                            }
                            // Columns: ledger entries at 102, year-0 closing at 145 and the chosen
                            // opening at 172, each right-aligned. A 14-unit row follows every
                            // listed account.
                            base.NumberPrint((double)global::ReSRegnskap.Units.ReSRegnskap.Balance0.GetLedgerEntries(), 102.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                            base.NumberPrint((double)global::ReSRegnskap.Units.ReSRegnskap.Balance0.GetClosing(), 145.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                            base.NumberPrint(lMyOpening, 172.0, lFont, global::ReportTypesUnit.TTabAlignment.RightAligned, lFormat, null);
                            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 14, null);
                        }
                    }
                }
                // AllAccounts is released here. Body cannot run a second time on the same instance
                // without a new StoreAccountList.
                this.AllAccounts.Free();
                global::ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
            }
            ;
        }
        /// <summary>
        /// Creates a report for the given storage and row manager and sends it to preview or print
        /// through the report generator manager singleton.
        /// </summary>
        public static void Print(TSRegnskapReport.ReportContext Self, global::BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, global::AccountVisualRows.TVisualRowManager RowManager, global::CyveviaSystemTypes.TReportBehaviour ReportBehaviour, bool CallInitPrint, bool ShowUB, int NumOfYears, [global::System.Runtime.InteropServices.DefaultParameterValue(1)] int NoOfCopies)
        {
            // A hard cast: a storage unit that is not a TAuditStorageUnit throws
            // InvalidCastException before any report is built.
            global::AuditStorageUnit.TAuditStorageUnit lAuditStorage = (global::AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
            global::ReportTypesUnit.IRendableReportData newReport = new TSRegnskapReport(lAuditStorage, RowManager, CallInitPrint, false, ShowUB, NumOfYears);
            // Only preview and print are handled. Any other ReportBehaviour value builds the
            // report and then does nothing with it.
            switch (ReportBehaviour)
            {
                case global::CyveviaSystemTypes.TReportBehaviour.fsPreview:
                    global::ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Preview(newReport);
                    break;
                case global::CyveviaSystemTypes.TReportBehaviour.fsPrint:
                    global::ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance().Print(newReport, null);
                    break;
            }
        }
        /// <summary>
        /// Prints the page header: firm name, optional year-end date, title and the column captions
        /// for the current layout, framed by two underline rows.
        /// </summary>
        public override void Header(int aPage)
        {
            global::MvFundamentalDataUnit.TMvFundamentalDataModel lFundamental;
            int i;
            global::AuditStorageUnit.TAuditStorageUnit lAuditStorage = (global::AuditStorageUnit.TAuditStorageUnit)this.FAppStorageUnit;
            // Firm data comes from the fundamental booking model at the first years node of the
            // audit storage.
            lFundamental = global::MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(global::MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.FUNDAMENTAL_BOOKING_MODUL, lAuditStorage, "/root/years[1]/");
            base.TextPrint(global::MvUtilsUnit.TMvUtil.GetStrModelValue(lFundamental, "firmname-edit"), 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 14, null);
            string stringValue = global::MvUtilsUnit.TMvUtil.GetStrModelValue(lFundamental, "financial-year-end-edit");
            // The year-end line and its 9-unit row appear only when the model value is not empty.
            if (global::Elrevia.Delphi.Units.System.CompareString(stringValue, "") != 0)
            {
                base.TextPrint("Avslutningsdato " + stringValue, 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 9, null);
            }
            ;
            stringValue = "Specificeret regnskab";
            // The title gets the suffix only in the non-FShowUB layout, which is the one that
            // prints the supplementary-postings column.
            if (!this.FShowUB)
            {
                stringValue = stringValue + " (inklusiv tilleggsposteringer)";
            }
            ;
            base.TextPrint(stringValue, 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
            base.TextPrint("________________________________________________________________________________________________________________", 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
            string referenceCaption = "Reference";
            if (this.FShowUB)
            {
                base.TextPrint("Konto", 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("Kontonavn", 15.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint(referenceCaption, 75.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("Kommentar", 97.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                // The year labels go from i = FNumOfYears down to 0, at x = 165 - 21i with label
                // FThisYear - FNumOfYears + i. So the newest year is leftmost. With FThisYear =
                // 2020 and FNumOfYears = 2, 2020 is printed at 123, 2019 at 144 and 2018 at 165.
                for (i = this.FNumOfYears; i >= 0; i -- )
                {
                    base.TextPrint(global::Elrevia.Vcl.Units.SysUtils.IntToStr(this.FThisYear - this.FNumOfYears + i), (165.0 - i * 21.0), global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                }
            }
            else
            {
                // These captions use the table font and line up with the control-sum positions
                // Body prints at 75, 102, 115, 142 and 162. There is an extra percentage caption
                // at 182.
                base.TextPrint("Konto", 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("Foreløpig i år", 75.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("Tilleggspost.", 102.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("I år", 115.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("I fjor", 142.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("Endring i kr", 162.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
                base.TextPrint("Endring i %", 182.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            }
            ;
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
            base.TextPrint("________________________________________________________________________________________________________________", 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
        }
        /// <summary>
        /// Prints the page footer: an underline, then the current date and time on separate rows,
        /// with the page number at the right of the time row.
        /// </summary>
        public override void Footer(int aPage)
        {
            string strTime;
            string lDateText;
            global::CYVEVIADateUnit.TCyveviaDate lCyveviaDate;
            base.TextPrint("________________________________________________________________________________________________________________", 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsTableFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 14, null);
            strTime = global::AuditBasicUnit.TAuditBasic.TimeStr();
            // The time string from TimeStr is padded with "0": once when Pos finds the first "."
            // at position 2, and again by Insert at position 4 when the result is four characters
            // long.
            if (global::Elrevia.Delphi.Units.System.Pos(".", strTime) == 2)
            {
                strTime = "0" + strTime;
            }
            ;
            if (strTime?.Length == 4)
            {
                global::Elrevia.Delphi.Units.System.Insert("0", ref strTime, 4);
            }
            ;
            // The date object is freed in finally, so a failing CurrentDate or MonthName still
            // releases it. The date text is built as day, month name and year.
            lCyveviaDate = new global::CYVEVIADateUnit.TCyveviaDate();
            try
            {
                lCyveviaDate.CurrentDate();
                lDateText = global::Elrevia.Vcl.Units.SysUtils.IntToStr(lCyveviaDate.Day) + " " + lCyveviaDate.MonthName() + " " + global::Elrevia.Vcl.Units.SysUtils.IntToStr(lCyveviaDate.Year);
            }
            finally
            {
                lCyveviaDate.Free();
            }
            base.TextPrint(lDateText, 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 14, null);
            base.TextPrint(strTime, 0.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsBoldFont), global::ReportTypesUnit.TTabAlignment.LeftAligned);
            // The placeholder in the mask is left for PageNumberPrint to fill per page.
            base.PageNumberPrint("Side %P", 180.0, global::AuditPrint.Units.AuditPrint.CnvFontAlias(global::AuditPrint.TAuditFontAlias.fsParagraphFont), global::ReportTypesUnit.TTabAlignment.RightAligned, null);
            base.NewRow(global::ReportTypesUnit.TRowSpacing.fsSingleLine, 6, null);
        }

        /// <summary>
        /// Entry point of the tree walk. It takes the first row the manager returns for a null
        /// predecessor and hands it to PrintRow with a fresh default RegnskapChildState. An empty
        /// manager adds no lines.
        /// </summary>
        private static void FindRowForReport(TSRegnskapReport Self, global::AccountVisualRows.TVisualRowManager Manager)
        {
            RegnskapChildState aSReportCheck = default(RegnskapChildState);
            global::CustomVisualRows.TCustomVisualRow lRow;
            bool aContinue = DoNeedToPerformReport();
            lRow = (global::CustomVisualRows.TCustomVisualRow)Manager.GetNextRow(null);
            if (lRow != null)
            {
                PrintRow(Self, ref aSReportCheck, lRow);
            }
            ;
        }

        /// <summary>
        /// True only when the year-0 balance set has entries, the first financial year has a real
        /// id and the first balance has a real period id, with -1 meaning none. With no balances it
        /// returns false without reading FinancialYears.
        /// </summary>
        private static bool DoNeedToPerformReport()
        {
            bool result;
            result = false;
            if (global::ReSRegnskap.Units.ReSRegnskap.Balances0.GetCount() > 0 )
            {
                result = (global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(0).GetUniqueId() != -1) && (global::ReSRegnskap.Units.ReSRegnskap.Balances0.GetBalance(0).GetPeriodUniqueId() != -1);
            }
            return result;
        }

        /// <summary>
        /// Decides whether an account-holding row has anything to show. It returns true at the
        /// first child that is an account row, split-account row or split row with a nonzero
        /// Values[0] or Values[1]. Other child types are ignored, and a row with no children gives
        /// false.
        /// </summary>
        private static bool IsRowForReport(ref RegnskapChildState a, global::CustomVisualRows.TCustomVisualRow Row)
        {
            bool result;
            int i;
            double SubAccounts_HR_572_DTA;
            global::SplitAccountRowAttributeUnit.TSplitAccountRow lSplitData;
            result = false;
            for (i = 0; i <=  Row.ChildCount - 1; i ++ )
            {
                SubAccounts_HR_572_DTA = 0.0;
                if (Row.get_Children(i) is global::AccountVisualRows.TVisualAccountRow)
                {
                    // a.Child is written through the ref state for every account child checked.
                    // After the call it holds the last account row examined.
                    a.Child = (global::AccountVisualRows.TVisualAccountRow)Row.get_Children(i);
                    string AccountId = a.Child.RowAccount.AccountId;
                    var Account = global::ReSRegnskap.Units.ReSRegnskap.AM.GetAccount(AccountId);
                    if (a.Child.Values[0] != 0 || a.Child.Values[1] != 0 || ( SubAccounts_HR_572_DTA != 0 ))
                    {
                        result = true;
                        break;
                    }
                }
                else if (Row.get_Children(i) is global::SplitAccountRowAttributeUnit.TSplitAccountRow)
                {
                    lSplitData = Row.get_Children(i) as global::SplitAccountRowAttributeUnit.TSplitAccountRow;
                    string AccountId = lSplitData.GetAccountId();
                    var Account = global::ReSRegnskap.Units.ReSRegnskap.AM.GetAccount(AccountId);
                    if (lSplitData.Values[0] != 0 || lSplitData.Values[1] != 0 || ( SubAccounts_HR_572_DTA != 0 ))
                    {
                        result = true;
                        break;
                    }
                }
                else if (Row.get_Children(i) is global::SplitRowAttributeUnit.TSplitRow)
                {
                    if ((Row.get_Children(i) as global::SplitRowAttributeUnit.TSplitRow).Values[0] != 0 || (Row.get_Children(i) as global::SplitRowAttributeUnit.TSplitRow).Values[1] != 0)
                    {
                        result = true;
                        break;
                    }
                }
            }
            ;
            return result;
        }

        /// <summary>
        /// Decides whether a row, or something under it, should reach the report. The row must
        /// exist, be visible, have attributes and have a DataRowId without "SUM", compared
        /// case-sensitively. If the row takes accounts, its children decide. If it does not, a
        /// nonzero own value is enough, and a zero row qualifies only through a qualifying
        /// descendant.
        /// </summary>
        private static bool IsTopLevelRow(ref RegnskapChildState a, global::CustomVisualRows.TCustomVisualRow Row)
        {
            bool result = false;
            if (( Row != null ) && ( Row.Visible == true ) && ( Row.RowAttributes != null ) && ( !Row.DataRowId.Contains("SUM") ))
            {
                if ((Row as global::AccountVisualRows.TVisualRow).DataRow.AccountsAllowed())
                {
                    result = IsRowForReport(ref a, Row);
                }
                else if (Row.Values[0] == 0 && ( Row.Values[1] == 0 ))
                {
                    // Depth-first search that stops at the first child row for which the same test
                    // holds. For example, a 0/0 grouping row holding an account row with Values[1]
                    // = 50 returns true through this loop.
                    for (var I = 0; I <=  Row.ChildCount - 1; I ++ )
                    {
                        if (Row.get_Children(I) is global::CustomVisualRows.TCustomVisualRow)
                        {
                            result = IsTopLevelRow(ref a, Row.get_Children(I) as global::CustomVisualRows.TCustomVisualRow);
                            if (result)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                    result = true;
            }
            ;
            return result;
        }

        /// <summary>
        /// Returns true when the row's sum row carries the report-item attribute id. A row without
        /// a sum row gives false. The row is cast directly, so it must be a TVisualRow.
        /// </summary>
        private static bool ContainsReportItem(global::CustomVisualRows.TCustomVisualRow Row)
        {
            bool result;
            result = false;
            if (((global::AccountVisualRows.TVisualRow)Row).SumRow != null)
            {
                global::RowAttributeUnit.IRowAttribute lRowAttribute =  ((AccountVisualRows.TVisualRow)Row).SumRow .RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
                if (lRowAttribute != null)
                {
                    global::RowAttributeUnit.IRowAttributeMetaData lSRegnskapReportItemRowAttribute = (global::RowAttributeUnit.IRowAttributeMetaData)lRowAttribute.GetInstance();
                    result = true;
                }
            }
            ;
            return result;
        }

        /// <summary>
        /// True when any direct child row with a non-empty DataRowId carries the report-item
        /// attribute id. PrintRow uses this to descend past a marked parent so that the innermost
        /// marked rows become the report lines. A null row or a row without children gives false.
        /// </summary>
        private static bool IsSRegnskapReportItem(global::CustomVisualRows.TCustomVisualRow Row)
        {
            bool result;
            result = false;
            if (Row != null)
            {
                for (var I = 0; I <=  Row.ChildCount - 1; I ++ )
                {
                    if (Row.get_Children(I) is global::CustomVisualRows.TCustomVisualRow)
                    {
                        var ChildRow = Row.get_Children(I) as global::CustomVisualRows.TCustomVisualRow;
                        if (global::Elrevia.Delphi.Units.System.CompareString(ChildRow.DataRowId, "") != 0)
                        {
                            var lSRegnskapReportItemRowAttribute = ChildRow.RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
                            if (lSRegnskapReportItemRowAttribute != null)
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                }
                ;
            }
            ;
            return result;
        }

        /// <summary>
        /// Turns every child of an account-holding row into report data for the current line
        /// FLineList[CurrentParentIndex]. Account rows, split-account rows and split rows are
        /// handled, and other child types are ignored. Each handled child's id is also removed from
        /// AllAccounts, whether or not an item was added for it.
        /// </summary>
        private static void FindReportItem(TSRegnskapReport Self, ref RegnskapChildState a, global::CustomVisualRows.TCustomVisualRow Row)
        {
            int I;
            double lMyOpening;
            double lMyClosing;
            bool lShowYears;
            bool lDoThis;
            bool lAccountWithUBValues;
            string lAccountName = null;
            global::AccountsManagerInterfaceUnit.IAccount lAccount;
            global::SplitAccountRowAttributeUnit.TSplitAccountRow lSplitData;
            global::SplitRowAttributeUnit.TSplitRow lSplitMainRowData;
            TAccountItem lAccountItem = null;
            TSRegnskapReportItem lItem;
            string lConto = null;
            double lCommentLedger;
            global::MvAccountReferenceModelUnit.TMvAccountReferenceModel lModel;
            string lRef;
            double[] lUBList;
            for (I = 0; I <=  Row.ChildCount - 1; I ++ )
            {
                // Per-child values are reset so a skipped child type cannot reuse the previous
                // child's amounts.
                lMyOpening = 0;
                lMyClosing = 0;
                lDoThis = false;
                lShowYears = false;
                lAccountWithUBValues = false;
                if (Row.get_Children(I) is global::AccountVisualRows.TVisualAccountRow)
                {
                    a.Child = (global::AccountVisualRows.TVisualAccountRow)Row.get_Children(I);
                    lConto = a.Child.RowAccount.AccountId;
                    lAccount = global::ReSRegnskap.Units.ReSRegnskap.AM.GetAccount(lConto);
                    lAccountName = lAccount.GetAccountName();
                    lMyOpening = (double)a.Child.Values[0];
                    lMyClosing = (double)a.Child.Values[1];
                    // The account reference model is fetched for every account child and gives the
                    // reference text stored on the item in the FShowUB layout.
                    lModel = global::MvAccountReferenceModelUnit.TMvAccountReferenceModel.GetReferenceModel(global::MvAccountReferenceModelUnit.TMvAccountReferenceModel.MvAccountReferenceModelFactory.Default, Self.FAppStorageUnit);
                    lRef = lModel.GetReference(lConto);
                    if (Self.FShowUB)
                    {
                        lAccountItem = new TAccountItem();
                        lAccountItem.Id = lConto;
                        lAccountItem.Name = lAccountName;
                        lAccountItem.Ref = lRef;
                        lUBList = lAccountItem.UBList;
                        // The year array gets FNumOfYears + 1 slots, new slots being 0. With
                        // FNumOfYears = 3, slot 0 is Values[0], slot 1 Values[1], and slots 2 and
                        // 3 are the closing balances of financial years 2 and 3. The shared
                        // Balance2 to Balance5 fields on the unit are overwritten in the process.
                        global::System.Array.Resize(ref lUBList, Self.FNumOfYears + 1);
                        lAccountItem.UBList = lUBList;
                        lAccountItem.UBList[0] = lMyOpening;
                        if (Self.FNumOfYears > 0)
                            lAccountItem.UBList[1] = lMyClosing;
                        if (Self.FNumOfYears > 1)
                        {
                            // An account with no balance row for that year keeps 0 in its
                            // slot.
                            global::ReSRegnskap.Units.ReSRegnskap.Balance2 = global::ReSRegnskap.Units.ReSRegnskap.Balances2.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(2).GetUniqueId());
                            if (global::ReSRegnskap.Units.ReSRegnskap.Balance2 != null)
                                lAccountItem.UBList[2] = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance2.GetClosing();
                        }
                        if (Self.FNumOfYears > 2)
                        {
                            global::ReSRegnskap.Units.ReSRegnskap.Balance3 = global::ReSRegnskap.Units.ReSRegnskap.Balances3.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(3).GetUniqueId());
                            if (global::ReSRegnskap.Units.ReSRegnskap.Balance3 != null)
                                lAccountItem.UBList[3] = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance3.GetClosing();
                        }
                        if (Self.FNumOfYears > 3)
                        {
                            global::ReSRegnskap.Units.ReSRegnskap.Balance4 = global::ReSRegnskap.Units.ReSRegnskap.Balances4.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(4).GetUniqueId());
                            if (global::ReSRegnskap.Units.ReSRegnskap.Balance4 != null)
                                lAccountItem.UBList[4] = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance4.GetClosing();
                        }
                        if (Self.FNumOfYears > 4)
                        {
                            global::ReSRegnskap.Units.ReSRegnskap.Balance5 = global::ReSRegnskap.Units.ReSRegnskap.Balances5.GetFinancialYearBalance(lAccount.GetUniqueId(), global::ReSRegnskap.Units.ReSRegnskap.FinancialYears.GetFinancialYear(5).GetUniqueId());
                            if (global::ReSRegnskap.Units.ReSRegnskap.Balance5 != null)
                                lAccountItem.UBList[5] = (double)global::ReSRegnskap.Units.ReSRegnskap.Balance5.GetClosing();
                        }
                        // The account is shown in the FShowUB layout only if at least one year
                        // slot is nonzero.
                        for (int K = 0; K <=  lAccountItem.UBList?.Length - 1; K ++ )
                        {
                            if (lAccountItem.UBList[K] != 0)
                            {
                                lShowYears = true;
                                break;
                            }
                        }
                    }
                    // Only real account rows set lAccountWithUBValues. Split rows therefore go
                    // through the amount test below even in the FShowUB layout.
                    lDoThis = true;
                    lAccountWithUBValues = true;
                }
                else if (Row.get_Children(I) is global::SplitAccountRowAttributeUnit.TSplitAccountRow)
                {
                    lSplitData = Row.get_Children(I) as global::SplitAccountRowAttributeUnit.TSplitAccountRow;
                    lConto = lSplitData.GetAccountId();
                    lAccountName = lSplitData.Caption;
                    lMyOpening = (double)lSplitData.Values[0];
                    lMyClosing = (double)lSplitData.Values[1];
                    lDoThis = true;
                }
                else if (Row.get_Children(I) is global::SplitRowAttributeUnit.TSplitRow)
                {
                    lSplitMainRowData = Row.get_Children(I) as global::SplitRowAttributeUnit.TSplitRow;
                    // Split rows have no account of their own; "0" only matters for the
                    // AllAccounts removal below.
                    lConto = "0";
                    lAccountName = lSplitMainRowData.Caption;
                    lMyOpening = (double)lSplitMainRowData.Values[0];
                    lMyClosing = (double)lSplitMainRowData.Values[1];
                    lDoThis = true;
                }
                if (lDoThis)
                {
                    lCommentLedger = 0;
                    // The FShowUB layout with an account row uses the item built above: it is
                    // added to the current line when a year is nonzero and released otherwise. All
                    // other cases build a new item, but only when an amount is nonzero.
                    if (Self.FShowUB && lAccountWithUBValues)
                        if (lShowYears)
                        {
                            // The cast assumes CurrentParentIndex points at an item PrintRow
                            // already added.
                            lItem = (TSRegnskapReportItem)Self.FLineList[Self.CurrentParentIndex];
                            lItem.Accounts.Add(lAccountItem);
                        }
                        else
                        {
                            // The year array is shrunk to empty before the unused item is freed.
                            lUBList = lAccountItem.UBList;
                            global::System.Array.Resize(ref lUBList, 0);
                            lAccountItem.UBList = lUBList;
                            lAccountItem.Free();
                        }

                    else if (( lMyClosing != 0 ) || ( lMyOpening != 0 ) || ( lCommentLedger != 0 ))
                    {
                        lItem = (TSRegnskapReportItem)Self.FLineList[Self.CurrentParentIndex];
                        lAccountItem = new TAccountItem();
                        lAccountItem.OpeningBalance = lMyClosing;
                        lAccountItem.ClosingBalance = lMyOpening;
                        lAccountItem.Movement = lCommentLedger;
                        lAccountItem.Id = lConto;
                        lAccountItem.Name = lAccountName;
                        // Reached in the FShowUB layout only for split rows. They get the same
                        // year array shape as accounts, with their two values in slots 0 and 1 and
                        // zeros in every older slot.
                        if (Self.FShowUB && lAccountWithUBValues == false)
                        {
                            lUBList = lAccountItem.UBList;
                            global::System.Array.Resize(ref lUBList, Self.FNumOfYears + 1);
                            lAccountItem.UBList = lUBList;
                            lAccountItem.UBList[0] = lMyOpening;
                            if (Self.FNumOfYears > 0)
                            {
                                lAccountItem.UBList[1] = lMyClosing;
                            }
                            ;
                            for (int K = 2; K <=  Self.FNumOfYears; K ++ )
                            {
                                lAccountItem.UBList[K] = 0;
                            }
                            ;
                        }
                        ;
                        lItem.Accounts.Add(lAccountItem);
                    }
                    ;
                    // Deleting the id keeps it out of the unlinked-accounts block in Body. An
                    // empty id and an id not in the list are skipped, as is a second child with
                    // the same id after the first deletion.
                    a.Index = Self.AllAccounts.IndexOf(lConto);
                    if (global::Elrevia.Delphi.Units.System.CompareString(lConto, "") != 0 && ( a.Index > -1 ))
                        Self.AllAccounts.Delete(a.Index);
                }
                ;
            }
            ;
        }

        /// <summary>
        /// Collects accounts for the current line from a marked row. If the row takes accounts, its
        /// own children are used. Otherwise its descendants are walked, and every account-holding
        /// row found adds to the same current line.
        /// </summary>
        private static void FindChildReportItem(ref RegnskapChildState a, TSRegnskapReport Self, global::CustomVisualRows.TCustomVisualRow Row)
        {
            if ((Row as global::AccountVisualRows.TVisualRow).DataRow.AccountsAllowed())
                FindReportItem(Self, ref a, Row);
            else
            {
                for (var I = 0; I <=  Row.ChildCount - 1; I ++ )
                {
                    if (Row.get_Children(I) is global::CustomVisualRows.TCustomVisualRow)
                    {
                        var ChildRow = Row.get_Children(I) as global::CustomVisualRows.TCustomVisualRow;
                        // Sum rows and rounding rows are skipped, so totals are not collected as
                        // accounts.
                        if (!(ChildRow is global::CustomVisualRows.TVisualSumRow) && !(ChildRow is global::AccountVisualRows.TVisualRoundRow))
                            if ((ChildRow as global::AccountVisualRows.TVisualRow).DataRow.AccountsAllowed())
                                FindReportItem(Self, ref a, ChildRow);
                            else
                                FindChildReportItem(ref a, Self, ChildRow);
                    }
                }
            }
            ;
        }

        /// <summary>
        /// Walks the children of Parent and creates one report line per marked row that passes
        /// IsTopLevelRow. Rows that fail that test are skipped together with their whole subtree.
        /// </summary>
        private static void PrintRow(TSRegnskapReport Self, ref RegnskapChildState a, global::CustomVisualRows.TCustomVisualRow Parent)
        {
            for (var I = 0; I <=  Parent.ChildCount - 1; I ++ )
            {
                if (Parent.get_Children(I) is global::CustomVisualRows.TCustomVisualRow)
                {
                    var lRow = Parent.get_Children(I) as global::CustomVisualRows.TCustomVisualRow;
                    if (lRow.Visible && ( lRow.RowAttributes != null ) && ( IsTopLevelRow(ref a, lRow) ))
                    {
                        // A row whose children carry the marker is not itself a line; the walk
                        // descends into it instead.
                        if (!IsSRegnskapReportItem(lRow))
                        {
                            var lReportItemRowAttribute = lRow.RowAttributes.ContainsId("{2E18B8B9-020A-41D6-9B21-E5068E55B934}");
                            if (lReportItemRowAttribute != null && ( lRow.Visible ))
                            {
                                // A new line takes the row caption, becomes the current line
                                // through CurrentParentIndex, and receives the accounts found
                                // below the row.
                                a.SRegnskapReportItem = new TSRegnskapReportItem();
                                a.SRegnskapReportItem.LineName = lRow.Caption;
                                Self.FLineList.Add(a.SRegnskapReportItem);
                                Self.CurrentParentIndex++;
                                FindChildReportItem(ref a, Self, lRow);
                            }
                            ;
                        }
                        else
                            PrintRow(Self, ref a, lRow);
                    }
                }
            }
            ;
        }

        /// <summary>
        /// Fills AllAccounts with the id of every account returned by a new default query on AM.
        /// This must happen before the tree walk, which deletes ids from the list.
        /// </summary>
        private static void StoreAccountList(TSRegnskapReport Self, global::AccountsManagerInterfaceUnit.IAccountsManager AccountsManager)
        {
            int J;
            global::AccountsManagerInterfaceUnit.IAccountList lAccountList;
            global::AccountsManagerInterfaceUnit.IAccount lAccount;
            Self.AllAccounts = new global::Elrevia.Vcl.TStringList();
            lAccountList = global::ReSRegnskap.Units.ReSRegnskap.AM.GetAccountList(global::ReSRegnskap.Units.ReSRegnskap.AM.NewAccountQuery());
            for (J = 0; J <=  lAccountList.GetCount() - 1; J ++ )
            {
                lAccount = lAccountList.GetAccount(J);
                Self.AllAccounts.Add(lAccount.AccountId);
            }
            ;
            // Sorting fixes the order in which Body lists the unlinked accounts.
            Self.AllAccounts.Sort();
        }
    }
}
