/*
 * Prints the fundamental-data page of an audit report: company details, signatories, share data,
 * ownership tables, business data, agency contacts and file-import details, each as labelled rows.
 * PrintBodyContent hands the report to PrintBodyContentToReport, which loads its labels from
 * FundamentalData.txt into a string list and gates each block on how many label lines were loaded.
 * The four table printers share that list, the number formatter and the report through a
 * FundamentalDataPrintState passed by reference. Labels go at position 0 and values at 85, and a
 * section is printed only when its source value is non-empty or non-zero. The string list and both
 * formatters are freed in a finally block before the attachment list is printed.
 */
#region type PrintFundamentalDataUnit.TPrintFundamentalData.*
namespace PrintFundamentalDataUnit
{
    public partial class TPrintFundamentalData : AuditPrint.TAuditMvPrintout
    {
        /// <summary>
        /// Prints the body top to bottom in fixed order: company block, registration and share
        /// block, agency block, then file-import block. Each label is read by index from the text
        /// file, so the order of lines in FundamentalData.txt decides which caption appears beside
        /// which value. The first three blocks are skipped when the file has too few lines. The
        /// import block depends only on whether an import file name is stored.
        /// </summary>
        [Elrevia.Delphi.TMethod(4)]
        internal static void PrintBodyContentToReport(PrintFundamentalDataFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            // Shared state handed by reference to the table printers, so they use the same report,
            // label list and zero-decimal formatter as this method.
            FundamentalDataPrintState state = default;
            state.Report = Report;
            int lineIndex;
            MemoTextSplitUnit.TMemoLines lines;
            // Holds each share figure in turn, so the duplicate test below can compare it with the
            // last printed one.
            double amount = 0;
            FormatListUnit.TFormatFloat twoDecimalFormat;
            int yearIndex;
            MvModelUnit.TGridMd establishGrid;
            int rowIndex;
            MvModelUnit.TColMd labelColumn, checkColumn;
            string text;
            // Starts at 0, so the first non-zero share figure is never suppressed as a duplicate.
            double lastAmount = 0;


            // Filled from the label file and freed in the finally block; each later get_Strings
            // call indexes into it.
            state.StringList = new Elrevia.Vcl.TStringList();

                // The two formatters are built with the same arguments except the two digit
                // counts, 0 here and 2 below. This one, stored in state, is also used by the stock
                // table for whole share and vote counts.
                state.FD_0Dec = new FormatListUnit.TFormatFloat((CyveviaFormattingUnit.TShowZero)(0), (CyveviaFormattingUnit.TShowThousandOptions)(2), "", false, (CyveviaFormattingUnit.TDecimalSeparator)(0), 0, 0, (FormatListUnit.TFormatFloat.FloatFormatKind)(0));
                // Two-digit formatter, used only for the participation and nominal values, which
                // are monetary amounts.
                twoDecimalFormat = new FormatListUnit.TFormatFloat((CyveviaFormattingUnit.TShowZero)(0), (CyveviaFormattingUnit.TShowThousandOptions)(2), "", false, (CyveviaFormattingUnit.TDecimalSeparator)(0), 2, 2, (FormatListUnit.TFormatFloat.FloatFormatKind)(0));
                try
                {
                    // Label text comes from this file, one caption per line, and is addressed by
                    // index everywhere below.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(state.StringList, "FundamentalData.txt");
                    // The company block runs only when more than 15 label lines were loaded. Each
                    // row inside prints only when its stored value is non-empty, so missing data
                    // leaves no empty captions.
                    if (((Elrevia.Vcl.TStrings)(state.StringList)).Count > 15)
                    {
                        // Section title, using font alias 3 like the other section titles,
                        // followed by a row break.
                        state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(3)), (ReportTypesUnit.TTabAlignment)(0));
                        state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        // Each field follows the same pattern: read the value, and if it is
                        // non-empty print its caption at 0, the value at 85, then start a new row.
                        text = CompDataUnit.TCompData.GetFirmName(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(1), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            // The firm name may be long, so it is printed with LongTextPrint from
                            // position 85 up to the right margin instead of a single TextPrint.
                            state.Report.LongTextPrint(text, 85, (double)(state.Report.GlueToRightMargin()), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TRowSpacing)(0), 0);
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetCompanyIdNo(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(2), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetClientNo(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(3), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // The company type is fetched a second time for printing rather than
                        // reusing text; both reads come from the same storage unit.
                        text = CompDataUnit.TCompData.GetCompanyType(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(4), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(CompDataUnit.TCompData.GetCompanyType(state.Report.AppStorageUnit), 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // The year block is shown only when financial year 1 has text. Every year
                        // from 1 to the stored year count is then listed, one per row, beside a
                        // single caption.
                        text = CompDataUnit.TCompData.GetWholeFinancialYear(state.Report.AppStorageUnit, 1);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(5), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            // Inclusive loop from 1 to yearEnd. For example, a count of 3 becomes
                            // an end marker of 4 and prints years 1, 2 and 3; a count of 0 prints
                            // no year lines, but the caption and trailing gap still appear.
                            int firstYear = 1;
                            int yearEnd = CompDataUnit.TCompData.GetFinancialYearCount(state.Report.AppStorageUnit);
                            yearIndex = firstYear;
                            if (yearEnd >= yearIndex)
                            {
                                // Turns the inclusive upper bound into an exclusive marker for the
                                // != test in the do-while.
                                yearEnd += 1;
                                do
                                {
                                    state.Report.TextPrint(CompDataUnit.TCompData.GetWholeFinancialYear(state.Report.AppStorageUnit, yearIndex), 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                    state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                                    yearIndex += 1;
                                }
                                while (yearIndex != yearEnd);
                            }

                            // Spacing 3 with 6 separates groups inside a section; spacing 3 with
                            // 23 is used after whole sections.
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6);
                        }

                        // Contact person and address fields repeat the label-then-value pattern;
                        // the second street line uses label index 46 rather than the next number
                        // in sequence.
                        text = CompDataUnit.TCompData.GetContactPerson(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(6), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetFirmAddress_Street(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(7), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // Second address line, shown under its own caption only when stored.
                        text = CompDataUnit.TCompData.GetFirmAddress_2_Street(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(46), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // Zip code and town are printed as separate rows with their own captions.
                        text = CompDataUnit.TCompData.GetFirmAddress_ZipCode(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(8), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetFirmAddress_Town(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(9), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // The country row closes the address group with a 6-unit gap, but only
                        // when a country is stored.
                        text = CompDataUnit.TCompData.GetFirmAddress_Country(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(10), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6);
                        }

                        // Email and web rows; the web row also closes its group with a 6-unit gap.
                        text = CompDataUnit.TCompData.GetEmailAddr(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(11), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetWebAddr(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(12), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6);
                        }

                        // Telephone, cellphone and fax rows use the whole-number getters and the
                        // same two-column layout.
                        text = CompDataUnit.TCompData.GetWholeFirmTelephone(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(13), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetWholeFirmCellphone(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(14), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetWholeFirmFax(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(15), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // Closes the company block with the larger section gap.
                        state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 23);
                    }

                    // The registration and share block runs only when more than 32 label lines
                    // were loaded. It starts with the signatory table, which prints its own
                    // caption.
                    if (((Elrevia.Vcl.TStrings)(state.StringList)).Count > 32)
                    {
                        state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(16), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(3)), (ReportTypesUnit.TTabAlignment)(0));
                        state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        // Prints the signatory table, if the grid has rows, before the signing
                        // terms text.
                        PrintAuthorizedSignatories(ref state);
                        // Signing terms are stored as free text that may contain line breaks.
                        text = CompDataUnit.TCompData.GetTermsAuthorizedsignatory(state.Report.AppStorageUnit);
                        // Replaces each CRLF with a space so the text becomes one paragraph, which
                        // LongTextSplit then wraps again between positions 1 and 180.
                        text = Elrevia.Vcl.Units.SysUtils.StringReplace(text, "\r\n", " ", (Elrevia.Vcl.TReplaceFlags)((Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase)));
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(47), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            // Splits the terms into report lines that fit between positions 1 and
                            // 180, using font alias 0.
                            lines = state.Report.LongTextSplit(text, 1, 180, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), false);

                            lineIndex = 0;
                            for (; (lines.Count > lineIndex); lineIndex += 1)
                            {
                                state.Report.TextPrint(lines.get_Items(lineIndex).JustGetText(), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                if (lineIndex < lines.Count - 1)
                                    state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            }

                            // Ends the final wrapped line of the terms.
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // The registration date is formatted with DateToStr before the check, so
                        // the zero-date test below is what hides an unset date.
                        text = Elrevia.Vcl.Units.SysUtils.DateToStr(CompDataUnit.TCompData.GetParentRegDate(state.Report.AppStorageUnit));
                        // A zero TDateTime counts as no date, even though DateToStr returns
                        // non-empty text for it.
                        if (!string.IsNullOrEmpty(text) && CompDataUnit.TCompData.GetParentRegDate(state.Report.AppStorageUnit) != (Elrevia.Delphi.TDateTime)0)
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(18), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // This section gap is printed whether or not a registration date was
                        // shown.
                        state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 23);
                        text = CompDataUnit.TCompData.GetParentDomicile(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(19), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // The parent ID row closes its group with a 6-unit gap when present.
                        text = CompDataUnit.TCompData.GetParentIdNo(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(20), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6);
                        }

                        // Share figures print only when non-zero. A figure equal to the last one
                        // printed is skipped, and lastAmount changes only when a figure is
                        // printed.
                        amount = CompDataUnit.TCompData.GetShares_SharesParticipationValue(state.Report.AppStorageUnit);
                        if (amount != 0)
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(21), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NumberPrint(amount, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0), twoDecimalFormat);
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            // Remembers the printed figure for the duplicate test on the next
                            // share field.
                            lastAmount = amount;
                        }

                        // Example: participation value 100 and nominal value 100 prints only the
                        // participation row. A nominal value of 50 would print and become the new
                        // lastAmount.
                        amount = CompDataUnit.TCompData.GetShares_NominalValue(state.Report.AppStorageUnit);
                        if (amount != 0 && amount != lastAmount)
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(22), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NumberPrint(amount, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0), twoDecimalFormat);
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            lastAmount = amount;
                        }

                        // Counts of A and B shares and votes use the zero-decimal formatter. The
                        // duplicate test applies across all six figures, so an A vote count equal
                        // to the A share count is not shown.
                        amount = CompDataUnit.TCompData.GetShares_NoOfAShares(state.Report.AppStorageUnit);
                        if (amount != 0 && amount != lastAmount)
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(23), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NumberPrint(amount, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0), state.FD_0Dec);
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            lastAmount = amount;
                        }

                        amount = CompDataUnit.TCompData.GetShares_NoOfAVotes(state.Report.AppStorageUnit);
                        if (amount != 0 && amount != lastAmount)
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(24), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NumberPrint(amount, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0), state.FD_0Dec);
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            lastAmount = amount;
                        }

                        // B shares follow the same non-zero and duplicate rule as the rows above.
                        amount = CompDataUnit.TCompData.GetShares_NoOfBShares(state.Report.AppStorageUnit);
                        if (amount != 0 && amount != lastAmount)
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(25), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NumberPrint(amount, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0), state.FD_0Dec);
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            lastAmount = amount;
                        }


                        // The B vote row also closes the share group with a 6-unit gap, but only
                        // when it is printed.
                        amount = CompDataUnit.TCompData.GetShares_NoOfBVotes(state.Report.AppStorageUnit);
                        if (amount != 0 && amount != lastAmount)
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(26), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NumberPrint(amount, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0), state.FD_0Dec);
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6);
                            lastAmount = amount;
                        }

                        // The stock, real-owner and owner tables print in this order. Each one is
                        // skipped when its grid is missing or has no rows.
                        PrintStockAndShareholders(ref state);
                        PrintRealOwners(ref state);
                        PrintOwners(ref state);

                        // Sales and employee intervals are stored as text and printed as is.
                        text = CompDataUnit.TCompData.GetBusinessData_SalesInterval(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(30), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        text = CompDataUnit.TCompData.GetBusinessData_EmployeeInterval(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(31), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(text, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // The business code may be long, so it is printed with LongTextPrint from
                        // 85 to the right margin. No NewRow follows, and the section gap comes
                        // straight after.
                        text = CompDataUnit.TCompData.GetBusinessCode(state.Report.AppStorageUnit);
                        if (!string.IsNullOrEmpty(text))
                        {
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(32), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.LongTextPrint(CompDataUnit.TCompData.GetBusinessCode(state.Report.AppStorageUnit), 85, (double)(state.Report.GlueToRightMargin()), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TRowSpacing)(0), 0);
                        }

                        state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 23);
                    }

                    // The agency block needs more than 36 label lines. It reads three text fields
                    // under BasicAddress and a checkbox grid from the first year's fundamental
                    // model.
                    if (((Elrevia.Vcl.TStrings)(state.StringList)).Count > 36)
                    {
                        // Paths are the caller's BasicAddress plus a fixed child name. Each result
                        // is cast to TStrMd before Value is read, and the values are kept in
                        // TempText1 to TempText3.
                        state.TempText1 = ((MvModelUnit.TStrMd)(state.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "bookkeeping-agency-edit"))).Value;
                        state.TempText2 = ((MvModelUnit.TStrMd)(state.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "consult-edit"))).Value;
                        state.TempText3 = ((MvModelUnit.TStrMd)(state.Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "Telephone-edit"))).Value;
                        // Uses an as cast, so a missing or non-grid model yields null, and the
                        // null checks below handle that case.
                        establishGrid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, state.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("establishlist-endless") as MvModelUnit.TGridMd;
                        // The block title prints if any of the three texts is non-empty or the
                        // grid has at least one ticked row, so an empty block prints nothing at
                        // all.
                        if (!string.IsNullOrEmpty(state.TempText1) || !string.IsNullOrEmpty(state.TempText2) || !string.IsNullOrEmpty(state.TempText3) || establishGrid != null && HasCheckedRows(establishGrid))
                        {
                            // Heading uses label 33 with the section-title font. The first text
                            // row below also uses label 33 as its caption.
                            state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(33), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(3)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            // Each text field gets its own caption and value row. The third also
                            // adds a 6-unit gap.
                            if (!string.IsNullOrEmpty(state.TempText1))
                            {
                                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(33), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.TextPrint(state.TempText1, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            }

                            if (!string.IsNullOrEmpty(state.TempText2))
                            {
                                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(34), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.TextPrint(state.TempText2, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                            }

                            if (!string.IsNullOrEmpty(state.TempText3))
                            {
                                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(35), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.TextPrint(state.TempText3, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 6);
                            }

                            // Lists the label of every ticked row under caption 36, one per row at
                            // position 85.
                            if (establishGrid != null && HasCheckedRows(establishGrid))
                            {
                                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(36), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                // Looks up the label and checkbox columns by name within the grid;
                                // the per-row values are read from these columns.
                                labelColumn = (MvModelUnit.TColMd)(((MvModelUnit.ModelNode)(establishGrid)).GetModelWithAddress("labeltext"));
                                checkColumn = (MvModelUnit.TColMd)(((MvModelUnit.ModelNode)(establishGrid)).GetModelWithAddress("chkbox"));
                                int firstRow = 0;
                                // This grid is walked from row 0 to RowCount()-1, the same range
                                // HasCheckedRows uses, unlike the table printers, which go from 1
                                // to RowCount().
                                int rowEnd = establishGrid.RowCount() - 1;
                                rowIndex = firstRow;
                                if (rowEnd >= rowIndex)
                                {
                                    rowEnd += 1;
                                    do
                                    {
                                        // Unticked rows are skipped without output. The cell value
                                        // is cast to TBoolMd for the tick and to TStrMd for the
                                        // label.
                                        if (((MvModelUnit.TBoolMd)(checkColumn.get_Value(rowIndex))).Value)
                                        {
                                            state.Report.TextPrint(((MvModelUnit.TStrMd)(labelColumn.get_Value(rowIndex))).Value, 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                                        }

                                        rowIndex += 1;
                                    }
                                    while (rowIndex != rowEnd);
                                }
                            }

                            // Section gap after the agency block, printed only when the block
                            // title was printed.
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 23);
                        }
                    }

                    // The import block is driven only by a stored import file name and does not
                    // depend on how many label lines were loaded.
                    if (!string.IsNullOrEmpty(CompDataUnit.TCompData.GetFileImport_FileName(state.Report.AppStorageUnit)))
                    {
                        state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(42), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(3)), (ReportTypesUnit.TTabAlignment)(0));
                        state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        // Import date, application name and file name are each wrapped between 85
                        // and 150. The caption is printed only beside the first wrapped line.
                        text = Elrevia.Vcl.Units.SysUtils.DateToStr(CompDataUnit.TCompData.GetFileImport_DateOfFileImport(state.Report.AppStorageUnit));
                        lines = state.Report.LongTextSplit(text, 85, 150, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                        lineIndex = 0;
                        for (; lines.Count > lineIndex; lineIndex += 1)
                        {
                            // The caption sits at position 0 on the first line, and later wrapped
                            // lines carry only the continuation at 85.
                            if (lineIndex == 0)
                                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(43), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(lines.get_Items(lineIndex).JustGetText(), 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // Same layout for the application name, with caption 44.
                        text = CompDataUnit.TCompData.GetFileImport_ApplicationName(state.Report.AppStorageUnit);
                        lines = state.Report.LongTextSplit(text, 85, 150, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                        lineIndex = 0;
                        for (; lines.Count > lineIndex; lineIndex += 1)
                        {
                            if (lineIndex == 0)
                                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(44), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(lines.get_Items(lineIndex).JustGetText(), 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // The file name is fetched again and wrapped the same way, with caption
                        // 45.
                        text = CompDataUnit.TCompData.GetFileImport_FileName(state.Report.AppStorageUnit);
                        lines = state.Report.LongTextSplit(text, 85, 150, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                        lineIndex = 0;
                        for (; lines.Count > lineIndex; lineIndex += 1)
                        {
                            if (lineIndex == 0)
                                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(45), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.TextPrint(lines.get_Items(lineIndex).JustGetText(), 85, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                        }

                        // Section gap, then the line list from the last split is released.
                        state.Report.NewRow((ReportTypesUnit.TRowSpacing)(3), 23);
                        // FreeLines accepts null. Here it releases the list built for the file
                        // name.
                        FreeLines(lines);
                    }
                }
                finally
                {
                    ((Elrevia.Vcl.TStrings)(state.StringList)).Free();
                    ((FormatListUnit.TFormatFieldData)(state.FD_0Dec)).Free();
                    ((FormatListUnit.TFormatFieldData)(twoDecimalFormat)).Free();
                }

            // Runs after the finally block, once the label list and formatters are freed, and
            // prints the attachment list for the form item.
            state.Report.PrintAttachmentList(MvFormItemMd);
        }

        /// <summary>
        /// Override called by the report framework. It delegates to the static method, passing the
        /// factory value cjv as Self.
        /// </summary>
        public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            // All printing logic lives in the static method; this call adds nothing of its own.
            PrintBodyContentToReport(TPrintFundamentalData.PrintFundamentalDataFactory.cjv, BasicAddress, MvFormItemMd, Report);
        }

        /// <summary>
        /// RunClassConstructor forces the static initializer of
        /// PrintFundamentalDataUnit.Units.PrintFundamentalDataUnit to run before this class is
        /// first used.
        /// </summary>
        static TPrintFundamentalData()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintFundamentalDataUnit.Units.PrintFundamentalDataUnit).TypeHandle);
        }

        /// <summary>
        /// Passes all arguments straight to the base printout; this class adds no instance state.
        /// </summary>
        public TPrintFundamentalData(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// Returns true if any row in the grid's chkbox column is ticked, and false for an empty
        /// grid or one with no ticked rows.
        /// </summary>
        private static bool HasCheckedRows(MvModelUnit.TGridMd GridModel)
        {
            bool target = true;
            int rowEnd;
            bool isChecked = false;
            int row;
            // Assumes the grid has a chkbox column whose cells are TBoolMd; the hard casts depend
            // on that.
            MvModelUnit.TColMd checkColumn = (MvModelUnit.TColMd)(((MvModelUnit.ModelNode)(GridModel)).GetModelWithAddress("chkbox"));
            int firstRow = 0;
            rowEnd = GridModel.RowCount() - 1;
            row = firstRow;
            if (rowEnd >= row)
            {
                // Rows 0 to RowCount()-1 inclusive. For example, RowCount 3 gives an end marker of
                // 3 and checks rows 0, 1 and 2.
                rowEnd += 1;
                do
                {
                    isChecked = ((MvModelUnit.TBoolMd)(checkColumn.get_Value(row))).Value;
                    // Stops at the first ticked row, so isChecked is true. If no row is ticked,
                    // the loop ends with isChecked false from the last row.
                    if (isChecked == (target))
                        break;
                    row += 1;
                }
                while (row != rowEnd);
            }

            // For an empty grid the loop body never runs, and the initial false is returned.
            return isChecked;
        }

        /// <summary>
        /// Null-safe release of a wrapped-line list; the table printers call it on lists that may
        /// never have been assigned.
        /// </summary>
        private static void FreeLines(MemoTextSplitUnit.TMemoLines StringList)
        {
            StringList?.Free();
        }

        /// <summary>
        /// Prints the signatory table with name, function, start date and end date columns, taken
        /// from the authorizedsignatory grid of the first year's model. Names and functions are
        /// wrapped into their columns. A record takes as many report rows as its longer wrapped
        /// cell.
        /// </summary>
        private static void PrintAuthorizedSignatories([System.Runtime.InteropServices.In] ref FundamentalDataPrintState state)
        {
            int lineIndex;
            MemoTextSplitUnit.TMemoLines nameLines = default, functionLines = default;
            // The grid is looked up under the first year's path; the as cast gives null when no
            // grid exists, and the table is then skipped.
            MvModelUnit.TGridMd grid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, state.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("authorizedsignatory") as MvModelUnit.TGridMd;
            int row;
            CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = default;
            // A missing or empty grid prints nothing, not even the caption.
            if (grid != null && grid.RowCount() > 0)
            {
                // NoPgBreakBegin opens a section that NoPgBreakEnd closes at the end of the
                // method.
                state.Report.NoPgBreakBegin();
                int rowEnd;
                // Column widths for name, function, start and end; the last column stretches to
                // the right margin. SetRowFrameTableWidth turns these into cell end positions used
                // for every x coordinate below.
                int[] widths = new int[4];
                {
                    widths[0] = 60;
                    widths[1] = 20;
                    widths[2] = 20;
                    widths[3] = (state.Report.GlueToRightMargin());
                }

                // Builds the cell layout once; each column starts one unit after the previous
                // cell's EndPosition.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref rowFrame, widths);
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(17), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                // Column titles here are fixed literals rather than entries from the label file.
                state.Report.TextPrint("Navn", 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint("Funktion", (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint("Startdato", (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint("Slutdato", (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                // The header row is drawn with top and bottom borders.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                // Data rows run from 1 to RowCount() inclusive. For example, RowCount 2 gives an
                // end marker of 3 and visits rows 1 and 2.
                int firstRow = 1;
                rowEnd = grid.RowCount();
                row = firstRow;
                if (rowEnd >= row)
                {
                    rowEnd += 1;
                    do
                    {
                        // The first row with an empty name ends the table, and any rows after it
                        // are not printed.
                        if (string.IsNullOrEmpty(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(row))))
                            break;
                        // Each text column is wrapped to fit between one unit inside its left and
                        // right cell edges.
                        nameLines = state.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(row)), 1, (double)(rowFrame.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                        functionLines = state.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "function", (int)(row)), (double)(rowFrame.get_Cells(0).EndPosition + 1), (double)(rowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                        state.Data = false;
                        lineIndex = 0;
                        PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                        // Prints as many report rows as the longer of the two wrapped cells. For
                        // example, a name on 2 lines and a function on 1 gives 2 rows, with the
                        // function only on the first.
                        for (; nameLines.Count > lineIndex || functionLines.Count > lineIndex; lineIndex += 1)
                        {
                            state.Data = true;
                            if (nameLines.Count > lineIndex)
                                state.Report.TextPrint(nameLines.get_Items(lineIndex).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            if (functionLines.Count > lineIndex)
                                state.Report.TextPrint(functionLines.get_Items(lineIndex).JustGetText(), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            // Dates are single values, so they appear only on a record's first
                            // row.
                            if (lineIndex == 0)
                            {
                                state.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.gk.bos, grid, "startdate", (int)(row)), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.gk.bos, grid, "enddate", (int)(row)), (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            }

                            // The first row of each record uses top and bottom borders. After it,
                            // later rows of the same record are drawn with a top border only.
                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsTop));
                        }

                        row += 1;
                    }
                    while (row != rowEnd);
                }

                // A closing row with only a bottom border finishes the table.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsBottom));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
            }

            // Releases the lists from the last record; both may still be default if no record was
            // printed.
            FreeLines(nameLines);
            FreeLines(functionLines);
            // Closes the no-page-break section. This call sits outside the grid check, so it also
            // runs when the table was skipped.
            state.Report.NoPgBreakEnd();
        }

        /// <summary>
        /// Prints the shareholder table: first name, last or company name, SSN, and A and B share
        /// and vote counts. Column captions come from label lines, wrapped to their columns, and
        /// the header is printed line by line. Each record with any name or SSN is printed, and its
        /// counts appear only on its first row.
        /// </summary>
        private static void PrintStockAndShareholders([System.Runtime.InteropServices.In] ref FundamentalDataPrintState state)
        {
            int lineIndex, headerLine;
            MemoTextSplitUnit.TMemoLines firstNameLines = default, lastNameLines = default;
            // Grid of shareholders under the first year's path; null or empty skips the whole
            // table.
            MvModelUnit.TGridMd grid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, state.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("stock-and-shareholders") as MvModelUnit.TGridMd;
            int row;
            CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = default;
            MemoTextSplitUnit.TMemoLines ssnLines = default, aSharesLines = default, aVotesLines = default, bSharesLines = default, bVotesLines = default;
            // The heading block, layout and no-page-break section are all inside this check, so an
            // empty grid prints nothing.
            if (grid != null && grid.RowCount() > 0)
            {
                state.Report.NoPgBreakBegin();
                // The caption is printed only when label 37 exists, but the row break after it
                // runs either way.
                if (((Elrevia.Vcl.TStrings)(state.StringList)).Count > 37)
                    state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(37), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                int rowEnd;
                // Seven columns: three text columns, four number columns, and a last one that
                // reaches the right margin.
                int[] widths = new int[7];
                {
                    widths[0] = 35;
                    widths[1] = 25;
                    widths[2] = 20;
                    widths[3] = 20;
                    widths[4] = 20;
                    widths[5] = 20;
                    widths[6] = (state.Report.GlueToRightMargin());
                }

                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref rowFrame, widths);
                // Header captions reuse labels 23–26, the same ones used for the share rows in the
                // main body. Each caption is wrapped to its column so long captions take several
                // header lines.
                firstNameLines = state.Report.LongTextSplit(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(27), 1, (double)(rowFrame.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                lastNameLines = state.Report.LongTextSplit(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(28), (double)(rowFrame.get_Cells(0).EndPosition + 1), (double)(rowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                ssnLines = state.Report.LongTextSplit(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(29), (double)(rowFrame.get_Cells(1).EndPosition + 1), (double)(rowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                aSharesLines = state.Report.LongTextSplit(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(23), (double)(rowFrame.get_Cells(2).EndPosition + 1), (double)(rowFrame.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                aVotesLines = state.Report.LongTextSplit(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(24), (double)(rowFrame.get_Cells(3).EndPosition + 1), (double)(rowFrame.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                bSharesLines = state.Report.LongTextSplit(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(25), (double)(rowFrame.get_Cells(4).EndPosition + 1), (double)(rowFrame.get_Cells(5).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                bVotesLines = state.Report.LongTextSplit(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(26), (double)(rowFrame.get_Cells(5).EndPosition + 1), (double)(rowFrame.get_Cells(6).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                headerLine = 0;
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                // Prints header lines until every wrapped caption is used up. For example,
                // captions of 1, 2 and 3 lines give 3 header rows, each caption filling only the
                // rows it has.
                for (; firstNameLines.Count > headerLine || lastNameLines.Count > headerLine || ssnLines.Count > headerLine || aSharesLines.Count > headerLine || aVotesLines.Count > headerLine || bSharesLines.Count > headerLine || bVotesLines.Count > headerLine; headerLine += 1)
                {
                    if (firstNameLines.Count > headerLine)
                        state.Report.TextPrint(firstNameLines.get_Items(headerLine).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                    if (lastNameLines.Count > headerLine)
                        state.Report.TextPrint(lastNameLines.get_Items(headerLine).JustGetText(), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                    if (ssnLines.Count > headerLine)
                        state.Report.TextPrint(ssnLines.get_Items(headerLine).JustGetText(), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                    if (aSharesLines.Count > headerLine)
                        state.Report.TextPrint(aSharesLines.get_Items(headerLine).JustGetText(), (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                    if (aVotesLines.Count > headerLine)
                        state.Report.TextPrint(aVotesLines.get_Items(headerLine).JustGetText(), (double)(rowFrame.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                    if (bSharesLines.Count > headerLine)
                        state.Report.TextPrint(bSharesLines.get_Items(headerLine).JustGetText(), (double)(rowFrame.get_Cells(4).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                    if (bVotesLines.Count > headerLine)
                        state.Report.TextPrint(bVotesLines.get_Items(headerLine).JustGetText(), (double)(rowFrame.get_Cells(5).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                    state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                    // After the first header line, later header rows use a top border only.
                    PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsTop));
                }

                // The borders are reset to top and bottom so the first data record opens with a
                // full frame.
                state.Data = false;
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom));
                // Data rows run from 1 to RowCount() inclusive.
                int firstRow = 1;
                rowEnd = grid.RowCount();
                row = firstRow;
                if (rowEnd >= row)
                {
                    rowEnd += 1;
                    do
                    {
                        // Names and SSN are kept in state.TempText1–3. These fields were also used
                        // by the agency block, but that block runs later and reads them again.
                        state.TempText1 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "firstname", (int)(row));
                        state.TempText2 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "last_companyname", (int)(row));
                        state.TempText3 = MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "ssn", (int)(row));
                        // A row is printed if any one of first name, last name or SSN is present.
                        // Unlike the owner tables, an empty row is skipped rather than ending the
                        // loop.
                        if (!string.IsNullOrEmpty(state.TempText1) || !string.IsNullOrEmpty(state.TempText2) || !string.IsNullOrEmpty(state.TempText3))
                        {
                            state.Data = true;
                            // Only the three text columns are wrapped; the four counts are printed
                            // once.
                            firstNameLines = state.Report.LongTextSplit(state.TempText1, 1, (double)(rowFrame.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                            lastNameLines = state.Report.LongTextSplit(state.TempText2, (double)(rowFrame.get_Cells(0).EndPosition + 1), (double)(rowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                            ssnLines = state.Report.LongTextSplit(state.TempText3, (double)(rowFrame.get_Cells(1).EndPosition + 1), (double)(rowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), false);
                            lineIndex = 0;
                            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                            // The row count per record is the longest of the three wrapped cells.
                            for (; firstNameLines.Count > lineIndex || lastNameLines.Count > lineIndex || ssnLines.Count > lineIndex; lineIndex += 1)
                            {
                                if (lineIndex < firstNameLines.Count)
                                    state.Report.TextPrint(firstNameLines.get_Items(lineIndex).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                if (lineIndex < lastNameLines.Count)
                                    state.Report.TextPrint(lastNameLines.get_Items(lineIndex).JustGetText(), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                if (lineIndex < ssnLines.Count)
                                    state.Report.TextPrint(ssnLines.get_Items(lineIndex).JustGetText(), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                if (lineIndex == 0)
                                {
                                    // Counts are printed at one unit inside each cell's right edge
                                    // with alignment 2, unlike the text columns, which start at
                                    // the left edge. Each value is read as an integer and
                                    // formatted with no decimals.
                                    state.Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, "a-share-amount", (int)(row))), (double)(rowFrame.get_Cells(3).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(2), state.FD_0Dec);
                                    state.Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, "a-share-votes", (int)(row))), (double)(rowFrame.get_Cells(4).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(2), state.FD_0Dec);
                                    state.Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, "b-share-amount", (int)(row))), (double)(rowFrame.get_Cells(5).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(2), state.FD_0Dec);
                                    state.Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, "b-share-votes", (int)(row))), (double)(rowFrame.get_Cells(6).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(2), state.FD_0Dec);
                                }

                                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsTop));
                            }
                        }

                        row += 1;
                    }
                    while (row != rowEnd);
                }

                // A closing row with a bottom border, then the no-page-break section ends.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsBottom));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                state.Report.NoPgBreakEnd();
            }

            // Releases the last lists built for each column. The four share-caption lists hold the
            // header split only.
            FreeLines(firstNameLines);
            FreeLines(lastNameLines);
            FreeLines(ssnLines);
            FreeLines(aSharesLines);
            FreeLines(aVotesLines);
            FreeLines(bSharesLines);
            FreeLines(bVotesLines);
        }

        /// <summary>
        /// Prints the real-owner table: name, ownership, voting rights, start date and end date
        /// from the realowners grid. The caption and header row print whenever the grid has rows.
        /// Data rows print only if row 1 has a name, and after that any row without a name is
        /// skipped.
        /// </summary>
        private static void PrintRealOwners([System.Runtime.InteropServices.In] ref FundamentalDataPrintState state)
        {
            int lineIndex;
            MvModelUnit.TGridMd grid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, state.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("realowners") as MvModelUnit.TGridMd;
            int row;
            MemoTextSplitUnit.TMemoLines nameLines = default;
            CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = default;
            MemoTextSplitUnit.TMemoLines ownershipLines = default, votingLines = default;
            if (grid != null && grid.RowCount() > 0)
            {
                int rowEnd;
                // Five columns; the last one stretches to the right margin.
                int[] widths = new int[5];
                {
                    widths[0] = 40;
                    widths[1] = 40;
                    widths[2] = 20;
                    widths[3] = 20;
                    widths[4] = (state.Report.GlueToRightMargin());
                }

                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref rowFrame, widths);
                // Here the no-page-break section starts after the layout is built, but before
                // anything is printed.
                state.Report.NoPgBreakBegin();
                if (((Elrevia.Vcl.TStrings)(state.StringList)).Count > 52)
                    state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(52), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                // The name column caption is label 39, which the owners table also uses; the date
                // captions 53 and 54 are shared with it as well.
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(39), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(48), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(49), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(53), (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(54), (double)(rowFrame.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                state.Data = false;
                // When row 1 has no name, no data rows are printed, even if later rows have names,
                // and only the header and closing border appear.
                if (!string.IsNullOrEmpty(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(1))))
                {
                    lineIndex = 0;
                    int firstRow = 1;
                    rowEnd = grid.RowCount();
                    row = firstRow;
                    if (rowEnd >= row)
                    {
                        rowEnd += 1;
                        do
                        {
                            // Rows with an empty name are skipped and scanning goes on to the next
                            // row.
                            if (!string.IsNullOrEmpty(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(row))))
                            {
                                state.Data = true;
                                nameLines = state.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(row)), 1, (double)(rowFrame.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), false);
                                ownershipLines = state.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "ownership", (int)(row)), (double)(rowFrame.get_Cells(0).EndPosition + 1), (double)(rowFrame.get_Cells(1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), false);
                                votingLines = state.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "votingrights", (int)(row)), (double)(rowFrame.get_Cells(1).EndPosition + 1), (double)(rowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), false);
                                lineIndex = 0;
                                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                                for (; nameLines.Count > lineIndex || ownershipLines.Count > lineIndex || votingLines.Count > lineIndex; lineIndex += 1)
                                {
                                    // The name is checked again for each wrapped line. It has
                                    // already been checked, so the loop runs over all wrapped
                                    // lines.
                                    if (string.IsNullOrEmpty(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(row))))
                                        break;
                                    if (nameLines.Count > lineIndex)
                                        state.Report.TextPrint(nameLines.get_Items(lineIndex).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                    if (ownershipLines.Count > lineIndex)
                                        state.Report.TextPrint(ownershipLines.get_Items(lineIndex).JustGetText(), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                    if (votingLines.Count > lineIndex)
                                        state.Report.TextPrint(votingLines.get_Items(lineIndex).JustGetText(), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                    // Start and end dates appear only on a record's first row.
                                    if (lineIndex == 0)
                                    {
                                        state.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.gk.bos, grid, "startdate", (int)(row)), (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                        state.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.gk.bos, grid, "enddate", (int)(row)), (double)(rowFrame.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                    }

                                    state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                                    PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsTop));
                                }
                            }

                            row += 1;
                        }
                        while (row != rowEnd);
                    }
                }

                // A closing row with a bottom border, then the no-page-break section ends.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsBottom));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                state.Report.NoPgBreakEnd();
            }

            // Releases the lists from the last record printed; they stay default when no record
            // was printed.
            FreeLines(nameLines);
            FreeLines(ownershipLines);
            FreeLines(votingLines);
        }

        /// <summary>
        /// Prints the owner table: name, SSN, function, start date and end date from the owners
        /// grid. Names and functions wrap; SSN and dates print once, on each record's first row.
        /// The first row without a name ends the table.
        /// </summary>
        private static void PrintOwners([System.Runtime.InteropServices.In] ref FundamentalDataPrintState state)
        {
            int lineIndex;
            MemoTextSplitUnit.TMemoLines nameLines = default, functionLines = default;
            MvModelUnit.TGridMd grid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, state.Report.AppStorageUnit, "/root/years[1]/").GetModelWithAddress("owners") as MvModelUnit.TGridMd;
            int row;
            CyveviaRowFrameUnit.TCyveviaRowFrame rowFrame = default;
            if (grid != null && grid.RowCount() > 0)
            {
                int rowEnd;
                // Five columns; the last one stretches to the right margin.
                int[] widths = new int[5];
                {
                    widths[0] = 30;
                    widths[1] = 40;
                    widths[2] = 20;
                    widths[3] = 20;
                    widths[4] = (state.Report.GlueToRightMargin());
                }

                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableWidth(ref rowFrame, widths);
                state.Data = false;
                // The no-page-break section wraps the caption, header and all data rows.
                state.Report.NoPgBreakBegin();
                if (((Elrevia.Vcl.TStrings)(state.StringList)).Count > 38)
                    state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(38), 0, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0));
                // Captions 39–41, 53 and 54 label the five columns, all with the table-heading
                // font.
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(39), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(40), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(41), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(53), (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                state.Report.TextPrint(((Elrevia.Vcl.TStrings)(state.StringList)).get_Strings(54), (double)(rowFrame.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(8)), (ReportTypesUnit.TTabAlignment)(0));
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                // Rows 1 to RowCount() inclusive.
                lineIndex = 0;
                int firstRow = 1;
                rowEnd = grid.RowCount();
                row = firstRow;
                if (rowEnd >= row)
                {
                    rowEnd += 1;
                    do
                    {
                        // Stops at the first row without a name, like the signatory table and
                        // unlike the real-owner table.
                        if (string.IsNullOrEmpty(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(row))))
                            break;
                        state.Data = true;
                        nameLines = state.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "name", (int)(row)), 1, (double)(rowFrame.get_Cells(0).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), false);
                        // The function text is wrapped to the third column. The SSN sits unwrapped
                        // in the second column.
                        functionLines = state.Report.LongTextSplit(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "function", (int)(row)), (double)(rowFrame.get_Cells(1).EndPosition + 1), (double)(rowFrame.get_Cells(2).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), false);
                        lineIndex = 0;
                        PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)((FrameTypesUnit.TBorderSet.bsTop | FrameTypesUnit.TBorderSet.bsBottom)));
                        for (; nameLines.Count > lineIndex || functionLines.Count > lineIndex; lineIndex += 1)
                        {
                            if (nameLines.Count > lineIndex)
                                state.Report.TextPrint(nameLines.get_Items(lineIndex).JustGetText(), 1, AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            // SSN is printed once, beside the first name line.
                            if (lineIndex == 0)
                                state.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, "ssn", (int)(row)), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            if (functionLines.Count > lineIndex)
                                state.Report.TextPrint(functionLines.get_Items(lineIndex).JustGetText(), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            // Dates are printed only on the first row of each owner.
                            if (lineIndex == 0)
                            {
                                state.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.gk.bos, grid, "startdate", (int)(row)), (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                                state.Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellDateValue(MvUtilsUnit.TMvUtil.gk.bos, grid, "enddate", (int)(row)), (double)(rowFrame.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)(0)), (ReportTypesUnit.TTabAlignment)(0));
                            }

                            state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                            PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsTop));
                        }

                        row += 1;
                    }
                    while (row != rowEnd);
                }

                // A closing row with a bottom border finishes the table before the no-page-break
                // section ends.
                PrintGeneralUnit.Units.PrintGeneralUnit.SetRowFrameTableBorders(ref rowFrame, (FrameTypesUnit.TBorderSet)(FrameTypesUnit.TBorderSet.bsBottom));
                state.Report.NewRow((ReportTypesUnit.TRowSpacing)(0), rowFrame);
                state.Report.NoPgBreakEnd();
            }

            // Releases the lists from the last owner printed; FreeLines accepts null when no owner
            // was printed.
            FreeLines(nameLines);
            FreeLines(functionLines);
        }
    }
}
#endregion
