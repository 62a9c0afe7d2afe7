/*
 * Account import error that holds an account's closing and opening balances, both dates as text,
 * and the difference between the balances. Read and Write round-trip it through XML, handling five
 * child elements after the base class's own. PrintRow writes one report row at five positions
 * supplied by the caller.
 */
using AuditErrorList;
using System;
using System.Xml;
using WeltaTix.Classes;
using CyveviaReportUnit;
using System.Collections.Generic;
using FormatListUnit;
using CyveviaFormattingUnit;
using ReportTypesUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    public class SieOpeningDiffFinacialYearError : SieAccountImportError
    {
        private decimal closingBalanceAmount;
        private decimal openingBalanceAmount;
        private string closingBalanceDate;
        private string openingBalanceDate;
        private decimal diff;

        /// <summary>
        /// Leaves the amounts at zero and the dates empty until Read fills them.
        /// </summary>
        public SieOpeningDiffFinacialYearError()
        {
            ClosingBalanceAmount = 0;
            ClosingBalanceDate = "";
            OpeningBalanceAmount = 0;
            OpeningBalanceDate = "";
            Diff = 0;
        }

        public SieOpeningDiffFinacialYearError(String accountName, string account,
            decimal closingBalanceAmount, decimal openingBalanceAmount, string closingBalanceDate, string openingBalanceDate) :
            base(accountName, account)
        {
            this.ClosingBalanceAmount = closingBalanceAmount;
            this.ClosingBalanceDate = closingBalanceDate;
            this.OpeningBalanceAmount = openingBalanceAmount;
            this.OpeningBalanceDate = openingBalanceDate;
            // Diff is opening minus closing, so a higher opening balance gives a positive value;
            // for example, closing 1000.00 and opening 1250.50 give 250.50.
            this.Diff = openingBalanceAmount - closingBalanceAmount;
        }

        /// <summary>
        /// Diff is read from its own element rather than recomputed, so it keeps whatever value was
        /// written.
        /// </summary>
        public override void Read(XmlNode element)
        {
            base.Read(element);
            ClosingBalanceAmount = XmlHelper.GetDecimalElement(element, "closing-balance-amount");
            OpeningBalanceAmount = XmlHelper.GetDecimalElement(element, "opening-balance-amount");
            ClosingBalanceDate = XmlHelper.GetTextElement(element, "closing-balance-date");
            OpeningBalanceDate = XmlHelper.GetTextElement(element, "opening-balance-date");
            Diff = XmlHelper.GetDecimalElement(element, "diff");
        }

        /// <summary>
        /// The element names must match those in Read for each value to survive a write followed by
        /// a read.
        /// </summary>
        public override void Write(XmlNode element)
        {
            base.Write(element);
            XmlHelper.AddDecimalElement(element, "closing-balance-amount", ClosingBalanceAmount);
            XmlHelper.AddDecimalElement(element, "opening-balance-amount", OpeningBalanceAmount);
            XmlHelper.AddTextElement(element, "closing-balance-date", ClosingBalanceDate);
            XmlHelper.AddTextElement(element, "opening-balance-date", OpeningBalanceDate);
            XmlHelper.AddDecimalElement(element, "diff", Diff);
        }

        public override void PrintRow(TCyveviaReport report, List<double> posList)
        {
            // Two fixed decimals with a point separator; thousands grouping and zero display are
            // both left on auto.
            TFormatFloat FormatIntNot0Blank = new TFormatFloat("");
            FormatIntNot0Blank.ShowZero = TShowZero.szAuto;
            FormatIntNot0Blank.ShowThousandOptions = TShowThousandOptions.stAuto;
            FormatIntNot0Blank.ShowThousandCustom = "";
            FormatIntNot0Blank.ChangeSign = false;
            FormatIntNot0Blank.DecSeparator = TDecimalSeparator.dsPoint;
            FormatIntNot0Blank.MinDec = 2;
            FormatIntNot0Blank.MaxDec = 2;

            // posList must hold at least five positions, in this order: account, account name,
            // closing amount, opening amount and difference.
            report.TextPrint(this.Account, posList[0], "NM", TTabAlignment.taLeftJustify);
            report.TextPrint(this.AccountName, posList[1], "NM", TTabAlignment.taLeftJustify);
            // The decimal amounts are converted to double for NumberPrint, so digits beyond double
            // precision are not kept.
            report.NumberPrint((double)this.ClosingBalanceAmount, posList[2], "NM", TTabAlignment.taRightJustify, FormatIntNot0Blank);
            report.NumberPrint((double)this.OpeningBalanceAmount, posList[3], "NM", TTabAlignment.taRightJustify, FormatIntNot0Blank);
            report.NumberPrint((double)this.Diff, posList[4], "NM", TTabAlignment.taRightJustify, FormatIntNot0Blank);
            report.NewRow();
        }

        /// <summary>
        /// The properties wrap the backing fields without validation. Setting an amount does not
        /// update Diff, which is computed only by the full constructor.
        /// </summary>
        public decimal ClosingBalanceAmount
        {
            get
            {
                return closingBalanceAmount;
            }
            set
            {
                closingBalanceAmount = value;
            }
        }


        public decimal OpeningBalanceAmount
        {
            get
            {
                return openingBalanceAmount;
            }
            set
            {
                openingBalanceAmount = value;
            }
        }

        public string ClosingBalanceDate
        {
            get
            {
                return closingBalanceDate;
            }
            set
            {
                closingBalanceDate = value;
            }
        }

        public string OpeningBalanceDate
        {
            get
            {
                return openingBalanceDate;
            }
            set
            {
                openingBalanceDate = value;
            }
        }


        public decimal Diff
        {
            get
            {
                return diff;
            }
            set
            {
                diff = value;
            }
        }
    }
}
