/*
 * Prints the body of a test report: a header row of column captions, one block per test question,
 * two memos taken from the form's model, and finally the attachment list. All captions come from a
 * string list loaded from "AptaTest.txt" and are read by fixed index. That list and the target
 * report travel together in an AptaTestPrintState, which is passed by ref to the helpers. Header
 * rows and query rows share one layout: each cell's text is split to fit a fixed column span, then
 * the split lines are printed side by side, one report row per line index, until the tallest cell
 * runs out.
 */
namespace PrintMvAptaTestUnit {
    using AuditStorageUnit;
    using MemoTextSplitUnit;
    using CyveviaFormattingUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using ReportTypesUnit;
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitNameAttribute("PrintMvAptaTestUnit")]
    public partial class TPrintMvAptaTest : AuditPrint.TAuditMvPrintout
    {
        /// <summary>
        /// Class-level worker behind PrintBodyContent. It owns the caption list for the whole call:
        /// the list is created here and freed in the finally block even if printing throws.
        /// </summary>
        [TMethodAttribute(4u)]
        internal static void PrintBodyContentToReport(TPrintMvAptaTest.PrintClassRef Self, string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            AptaTestPrintState State = new AptaTestPrintState();
            State.Report = Report;
            State.LangStringList = new TStringList();
            ModelNode MemoModel = null;
            try {
                // The base model is fetched before the caption file is read; it is only needed
                // later, for the two memo lookups.
                ModelNode BasicModel = ((AuditStorageUnit.TAuditStorageUnit) State.Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress);
                // If the caption file cannot be loaded, the question table and both memos are
                // skipped. The blank row and attachment list after the try block are still
                // printed.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(State.LangStringList, "AptaTest.txt")) {
                    AptaTestTypesUnit.TAptaTestQueries TestQuestions = ((AuditStorageUnit.TAuditStorageUnit) State.Report.AppStorageUnit).AptaQueryManager.TestQuestions;
                    if (TestQuestions != null) {
                        // The header row is printed only when there is at least one question; a
                        // null list prints neither headers nor rows.
                        if (TestQuestions.Count > 0) {
                            PrintColumnHeaders(ref State);
                        }
                        // With Count 0, LastIndex is -1, so the loop body never runs.
                        int LastIndex = TestQuestions.Count - 1;
                        for (int I = 0; I <= LastIndex; I++) {
                            // Each query's rows and its trailing blank row sit between
                            // NoPgBreakBegin and NoPgBreakEnd, so any row added for a query
                            // belongs inside this pair.
                            State.Report.NoPgBreakBegin();
                            PrintQuery(ref State, TestQuestions.get_Items(I));
                            State.Report.NewRow(TRowSpacing.rsEmpty);
                            State.Report.NoPgBreakEnd();
                        }
                    }
                    State.Report.NewRow(TRowSpacing.rsEmpty);
                    State.Report.NewRow(TRowSpacing.rsEmpty);
                    // Caption indices 0 and 1 title the memos; the header row uses indices 3 to 10
                    // and 12. A caption is read even when its memo is not found.
                    string MemoCaption = State.LangStringList.get_Strings(0);
                    // MemoModel is reused for both lookups through ref. The found model is cast to
                    // TStrMd to read its text, so a model with this name must be of that type.
                    if (BasicModel.FindModel("conclusion-memo", ref MemoModel, false)) {
                        State.Report.PrintMemo(MemoCaption, ((TStrMd) MemoModel).Value);
                    }
                    MemoCaption = State.LangStringList.get_Strings(1);
                    if (BasicModel.FindModel("summary-memo", ref MemoModel, false)) {
                        State.Report.PrintMemo(MemoCaption, ((TStrMd) MemoModel).Value);
                    }
                }
            } finally {
                // FreeAndNil takes a ref object, so the list goes through an object local.
                // Assigning it back leaves State.LangStringList null, and nothing after this block
                // may use it.
                object LangList = State.LangStringList;
                SysUtils.FreeAndNil(ref LangList);
                State.LangStringList = LangList as TStringList;
            }
            State.Report.NewRow(TRowSpacing.rsEmpty);
            State.Report.PrintAttachmentList(MvFormItemMd);
        }

        // (*PUBLIC DECLARATIONS*)
        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            // Passes the shared class reference as Self, since the worker is static.
            PrintBodyContentToReport(TPrintMvAptaTest.PrintClassRef.Instance, BasicAddress, MvFormItemMd, Report);
        }

        public TPrintMvAptaTest(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        // (*Private/Protected Methods*)
        private static void PrintColumnHeaders(ref AptaTestPrintState _params)
        {
            // Header cells use the same column spans as the query cells in PrintQuery (0-22,
            // 25-34, 37-54, 57-64, 67-89, 92-99, 102-119, 122-137, 153-168), so headers line up
            // over their columns. Headers use font AuditS4, while query cells use AuditS3.
            MemoTextSplitUnit.TMemoLines StrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(3), 0.0D, 22.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines PerStrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(4), 25.0D, 34.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines DebitStrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(5), 37.0D, 54.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines JournalStrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(6), 57.0D, 64.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines ContraStrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(7), 67.0D, 89.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines DiffPerStrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(8), 92.0D, 99.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines DiffStrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(9), 102.0D, 119.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines YearStrLines = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(10), 122.0D, 137.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            MemoTextSplitUnit.TMemoLines Sampling = _params.Report.LongTextSplit(_params.LangStringList.get_Strings(12), 153.0D, 168.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), false);
            // A do-while loop always prints at least one row, even when every caption splits into
            // zero lines. If one caption splits into two lines and the rest into one, two rows are
            // printed, and the second row holds text only in that column.
            int I_5 = 0;
            bool TMP0;
            do {
                if (StrLines.Count > I_5) {
                    _params.Report.TextPrint(StrLines.get_Items(I_5).JustGetText(), 0.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (PerStrLines.Count > I_5) {
                    _params.Report.TextPrint(PerStrLines.get_Items(I_5).JustGetText(), 25.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (DebitStrLines.Count > I_5) {
                    _params.Report.TextPrint(DebitStrLines.get_Items(I_5).JustGetText(), 37.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (JournalStrLines.Count > I_5) {
                    _params.Report.TextPrint(JournalStrLines.get_Items(I_5).JustGetText(), 57.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (ContraStrLines.Count > I_5) {
                    _params.Report.TextPrint(ContraStrLines.get_Items(I_5).JustGetText(), 67.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (DiffPerStrLines.Count > I_5) {
                    _params.Report.TextPrint(DiffPerStrLines.get_Items(I_5).JustGetText(), 92.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (DiffStrLines.Count > I_5) {
                    _params.Report.TextPrint(DiffStrLines.get_Items(I_5).JustGetText(), 102.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (YearStrLines.Count > I_5) {
                    _params.Report.TextPrint(YearStrLines.get_Items(I_5).JustGetText(), 122.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                if (Sampling.Count > I_5) {
                    _params.Report.TextPrint(Sampling.get_Items(I_5).JustGetText(), 153.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4), TTabAlignment.AuditTabInCol);
                }
                _params.Report.NewRow(TRowSpacing.rsNormal);
                ++I_5;
                // The loop ends once the line index has reached every column's line count, i.e.
                // after as many rows as the tallest cell has lines.
                if (StrLines.Count <= I_5 && PerStrLines.Count <= I_5 && DebitStrLines.Count <= I_5 && JournalStrLines.Count <= I_5 && ContraStrLines.Count <= I_5 && DiffPerStrLines.Count <= I_5 && DiffStrLines.Count <= I_5 && YearStrLines.Count <= I_5 && Sampling.Count <= I_5) {
                    TMP0 = false;
                } else {
                    TMP0 = true;
                }
            } while (TMP0);
            // The split line lists are created by this method and freed here once all rows are
            // printed.
            StrLines.Free();
            PerStrLines.Free();
            DebitStrLines.Free();
            JournalStrLines.Free();
            ContraStrLines.Free();
            DiffPerStrLines.Free();
            DiffStrLines.Free();
            YearStrLines.Free();
            Sampling.Free();
        }

        /// <summary>
        /// Maps the debit/credit choice to the sign shown in the second column: "" for both, "+"
        /// for debit, "-" for credit. A value outside these three cases returns null.
        /// </summary>
        private static string DebitCreditSign(TaExpressionUnit.TBothDebitCreditChoice DebitOrCredit)
        {
            string Result = null;
            switch (DebitOrCredit) {
                case TaExpressionUnit.TBothDebitCreditChoice.bdcBoth:
                    Result = "";
                    break;
                case TaExpressionUnit.TBothDebitCreditChoice.bdcDebit:
                    Result = "+";
                    break;
                case TaExpressionUnit.TBothDebitCreditChoice.bdcCredit:
                    Result = "-";
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Returns "" when the value is empty. Otherwise the number comes from
        /// AmmountToUseInQuestion with the data provider and is formatted with two decimals. For a
        /// field-based value, CR LF plus the field caption in brackets is appended after the
        /// number, so the cell splits into a number line and a caption line.
        /// </summary>
        private static string FormatAmountValue(AmountExpressionUnit.TAmountValue Value, DataProviderInterfaceUnit.IDataProvider DataProvider)
        {
            string Result = "";
            if (!Value.IsNothing) {
                if (Value.IsField()) {
                    Result = "\r\n[" + Value.AmmountAddress.Caption + "]";
                }
                double Amount = (double) Value.AmmountToUseInQuestion(DataProvider);
                Result = TCyveviaFormatting.FormatNumber(Amount, !Value.IsNothing, 0, 2, true, false) + Result;
            }
            return Result;
        }

        /// <summary>
        /// Formats with the same options as FormatAmountValue, using two decimals.
        /// </summary>
        private static string FormatCurrency(Currency Value)
        {
            return TCyveviaFormatting.FormatNumber((double) Value, true, 0, 2, true, false);
        }

        /// <summary>
        /// Formats a whole count with zero decimals.
        /// </summary>
        private static string FormatCount(int Value)
        {
            return TCyveviaFormatting.FormatNumber(Value, true, 0, 0, true, false);
        }

        /// <summary>
        /// Prints one question: its caption and description at full width (0 to 160), then one
        /// table row whose nine cells are split and printed like the header row, using the same
        /// column spans.
        /// </summary>
        private static void PrintQuery(ref AptaTestPrintState _params, AptaTestTypesUnit.TAptaTestQuery Query)
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = (AuditStorageUnit.TAuditStorageUnit) _params.Report.AppStorageUnit;
            TaStatementUnit.ITaNotifyApp TaQueryManager = StorageUnit.TaQueryManager;
            string BaseAccount;
            // Which account texts are shown depends on the chart-of-accounts type currently active
            // in the query manager. Base and contra accounts each ask for it separately.
            if (StorageUnit.TaQueryManager.NewChartOfAccountsTypeActive()) {
                BaseAccount = Query.BaseAccountsNewCOAT.GetAsText();
            } else {
                BaseAccount = Query.BaseAccountsOldCOAT.GetAsText();
            }
            string ContraAccount;
            if (StorageUnit.TaQueryManager.NewChartOfAccountsTypeActive()) {
                ContraAccount = Query.ContraAccountsNewCOAT.GetAsText();
            } else {
                ContraAccount = Query.ContraAccountsOldCOAT.GetAsText();
            }
            string Percentage;
            // If ToPercentage is set, the text is "From - To" and uses From's amount whether or
            // not From is set. Otherwise From alone is shown, or "" if From is also unset.
            if (!Query.ToPercentage.IsNothing) {
                Percentage = FormatCurrency(Query.FromPercentage.Amount) + " - " + FormatCurrency(Query.ToPercentage.Amount);
            } else {
                if (!Query.FromPercentage.IsNothing) {
                    Percentage = FormatCurrency(Query.FromPercentage.Amount);
                } else {
                    Percentage = "";
                }
            }
            string Period;
            // Zero means no period. From 1 and To 12 give "1 - 12", and From 1 with To 0 gives
            // "1". If From is 0, the text is "" even when To is nonzero.
            if (Query.FromPeriod != 0 && Query.ToPeriod != 0) {
                Period = SysUtils.IntToStr(Query.FromPeriod) + " - " + SysUtils.IntToStr(Query.ToPeriod);
            } else {
                if (Query.FromPeriod != 0) {
                    Period = SysUtils.IntToStr(Query.FromPeriod);
                } else {
                    Period = "";
                }
            }
            _params.Report.LongTextPrint(Query.Caption, 0.0D, 160.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS4));
            _params.Report.LongTextPrint(Query.Description, 0.0D, 160.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3));
            MemoTextSplitUnit.TMemoLines BaseStrLines = _params.Report.LongTextSplit(BaseAccount, 0.0D, 22.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            MemoTextSplitUnit.TMemoLines CredDebStrLines = _params.Report.LongTextSplit(DebitCreditSign(Query.DebitOrCredit), 25.0D, 34.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            // The minimum base-account sum is resolved through the storage unit's data provider,
            // so field-based amounts show their current value.
            string VarString = FormatAmountValue(Query.SmallestSumBaseAccount, StorageUnit.GetDataProvider());
            MemoTextSplitUnit.TMemoLines DebitStrLines = _params.Report.LongTextSplit(VarString, 37.0D, 54.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            VarString = Query.JournalIdExpression.AsShortText(false, TaQueryManager);
            MemoTextSplitUnit.TMemoLines JournalStrLines = _params.Report.LongTextSplit(VarString, 57.0D, 64.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            MemoTextSplitUnit.TMemoLines ContraStrLines = _params.Report.LongTextSplit(ContraAccount, 67.0D, 89.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            MemoTextSplitUnit.TMemoLines PerStrLines = _params.Report.LongTextSplit(Percentage, 92.0D, 99.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            VarString = FormatAmountValue(Query.SmallestSumDifference, StorageUnit.GetDataProvider());
            MemoTextSplitUnit.TMemoLines DiffStrLines = _params.Report.LongTextSplit(VarString, 102.0D, 119.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            MemoTextSplitUnit.TMemoLines YearStrLines = _params.Report.LongTextSplit(Period, 122.0D, 137.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            // GetResult fills the struct by ref. If it returns false, an empty string is still
            // split so that AfterLines exists for the row loop and the Free call.
            AptaTestTypesUnit.TAptaTestQueryResult LastUsedAfterSampling = default(AptaTestTypesUnit.TAptaTestQueryResult);
            MemoTextSplitUnit.TMemoLines AfterLines;
            if (Query.GetResult(ref LastUsedAfterSampling)) {
                VarString = FormatCount(LastUsedAfterSampling.NumberOfJournalEntriesAfterSampling);
                AfterLines = _params.Report.LongTextSplit(VarString, 153.0D, 168.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            } else {
                AfterLines = _params.Report.LongTextSplit("", 153.0D, 168.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), false);
            }
            // Same row loop as the header: it runs at least once and continues until every cell's
            // lines are printed.
            int I = 0;
            bool TMP1;
            do {
                if (BaseStrLines.Count > I) {
                    _params.Report.TextPrint(BaseStrLines.get_Items(I).JustGetText(), 0.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (CredDebStrLines.Count > I) {
                    _params.Report.TextPrint(CredDebStrLines.get_Items(I).JustGetText(), 25.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (DebitStrLines.Count > I) {
                    _params.Report.TextPrint(DebitStrLines.get_Items(I).JustGetText(), 37.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (JournalStrLines.Count > I) {
                    _params.Report.TextPrint(JournalStrLines.get_Items(I).JustGetText(), 57.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (ContraStrLines.Count > I) {
                    _params.Report.TextPrint(ContraStrLines.get_Items(I).JustGetText(), 67.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (PerStrLines.Count > I) {
                    _params.Report.TextPrint(PerStrLines.get_Items(I).JustGetText(), 92.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (DiffStrLines.Count > I) {
                    _params.Report.TextPrint(DiffStrLines.get_Items(I).JustGetText(), 102.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (YearStrLines.Count > I) {
                    _params.Report.TextPrint(YearStrLines.get_Items(I).JustGetText(), 122.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                if (AfterLines.Count > I) {
                    _params.Report.TextPrint(AfterLines.get_Items(I).JustGetText(), 153.0D, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.AuditS3), TTabAlignment.AuditTabInCol);
                }
                _params.Report.NewRow(TRowSpacing.rsNormal);
                ++I;
                if (BaseStrLines.Count <= I && CredDebStrLines.Count <= I && DebitStrLines.Count <= I && JournalStrLines.Count <= I && ContraStrLines.Count <= I && PerStrLines.Count <= I && DiffStrLines.Count <= I && YearStrLines.Count <= I && AfterLines.Count <= I) {
                    TMP1 = false;
                } else {
                    TMP1 = true;
                }
            } while (TMP1);
            // Each split list belongs to this method and is freed after the row is printed.
            BaseStrLines.Free();
            CredDebStrLines.Free();
            DebitStrLines.Free();
            JournalStrLines.Free();
            ContraStrLines.Free();
            PerStrLines.Free();
            DiffStrLines.Free();
            YearStrLines.Free();
            AfterLines.Free();
        }
    }
}
