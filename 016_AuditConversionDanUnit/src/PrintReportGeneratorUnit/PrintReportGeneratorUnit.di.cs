/*
 * Prints one report section by section onto the printout inherited from TAuditPrintout, using
 * labels read from a text file and memo values looked up in the model tree held by the app
 * storage's ModelManager. Each section builds a lower-cased model address, looks the node up, and
 * prints a headline, bold labels and long memo text, usually skipping blocks whose node is missing
 * or whose text is empty. Six date values live in locals for the whole method: each SetupInitDates
 * call starts from the values the previous call left and feeds them to the next PrintHeadline.
 * Near the end, TBuildReport.Build fills FList twice with different settings, and
 * PrintLetterToBoardAndPM is called after each build.
 */
namespace PrintReportGeneratorUnit {
    public partial class TPrintReportGenerator : AuditPrint.TAuditPrintout {
        /// <summary>
        /// Labels are fetched by index from the loaded text list: indices 0 to 4, 6 to 29 and 35 to
        /// 37 are read here. Inserting or removing a line in the text file therefore shifts the
        /// label printed at every later index. Sections print in the fixed order below, separated
        /// by custom 14-unit gaps.
        /// </summary>
        internal void PrintSRMReport() {
            MvModelUnit.TModelManager modelManager;
            MvModelUnit.ModelNode model;
            Elrevia.Vcl.TStringList texts;
            AuditReportGeneratorUnit.TReportGeneratorSettings settings;
            string text;
            bool isChecked;
            // The cast goes through object to TAuditStorageUnit, so a storage of any other type
            // throws InvalidCastException before anything prints. The same storage supplies the
            // model manager, the letter-to-board metadata and the input to both TBuildReport.Build
            // calls.
            AuditStorageUnit.TAuditStorageUnit storage = (AuditStorageUnit.TAuditStorageUnit)(object)AppStorageUnit;
            modelManager = storage.ModelManager;
            // The list is created before the try, so the finally at the end always frees it, even
            // when loading the file or printing throws.
            texts = new Elrevia.Vcl.TStringList();
            // initValue1 to initValue6 start as null and are never reset. Each SetupInitDates call
            // receives whatever the previous call left, so a section reuses earlier values
            // wherever that call leaves them unchanged.
            string address, initValue1 = null, initValue2 = null, initValue3 = null, initValue4 = null, initValue5 = null, initValue6 = null;
            // SetupInitDates takes its first, third and fifth ref parameters as object. C#
            // requires a ref argument to match the parameter type exactly, so those strings are
            // copied into these object locals before each call. Afterwards they are cast back with
            // as, which turns any non-string result into null.
            object initRef1, initRef3, initRef5;
            // The try/finally guarantees the text list is freed whether or not any of the printing
            // below throws.
            try {
                // Fills the label list from ReportGeneratorSRM.txt. Every get_Strings index below
                // refers to a line of this file.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(texts, "ReportGeneratorSRM.txt");
                PrintHeadline(texts.get_Strings(0));
                text = texts.get_Strings(1);
                base.TextPrint(text, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                // Every address in this method goes through AnsiLowerCase before lookup, including
                // those built with a form id. A new section should build its address the same way.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-judgement/summary-judgement");
                model = modelManager.GetModelWithAddress(address);
                // GetModelWithAddress returning null means the summary-judgement node is absent,
                // and the whole block is skipped.
                if (model != null) {
                    // The checkbox child is looked up and cast to TBoolMd without a null check, so
                    // it is assumed to exist whenever its parent node does.
                    isChecked = ((MvModelUnit.TBoolMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-judgement/summary-judgement") + "/" + "bottomlist-endless" + "/" + "YNchkbox" + "[1]")).Value;
                    if (isChecked) text = texts.get_Strings(2); else text = texts.get_Strings(3);
                    // WStrCmp against "" is non-zero only for a non-empty string. Leaving the
                    // chosen line blank in the text file therefore suppresses the headline and
                    // body of this block.
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // The object-typed copies are refreshed from the string values right
                        // before every SetupInitDates call, so the call always sees the latest
                        // values.
                        initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                        SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                        initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                        // The headline has an empty title and shows only the date values, with
                        // both trailing flags false.
                        PrintHeadline("", initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, false, false);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        // Long text runs from column 0 to the position returned by
                        // GlueToRightMargin, in the normal font. The custom 14-unit row that
                        // follows separates it from the next block.
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // The data-evaluation block prints headline 4 and the conclusion memo only when
                // the node exists and the memo is non-empty. Otherwise SetupInitDates is not
                // called, and the date values stay as the previous section left them.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]//data-evaluation");
                model = modelManager.GetModelWithAddress(address);
                if (model != null) {
                    // The conclusion child is cast to TStrMd without a null check, so it must
                    // exist whenever the data-evaluation node does.
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(address + "/" + "conclusion")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                        SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                        initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                        PrintHeadline(texts.get_Strings(4), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, false, false);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14);
                    }
                }
                // The summary-review address ends in the form id from the SummaryReviewOneKind
                // singleton. The same form is read again further down for the summation,
                // conclusion-of-risk, minutes, summary and conclusion memos.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId());
                model = modelManager.GetModelWithAddress(address);
                // Inside this block, headline 35 and the bold labels 6 to 9 always print. Only the
                // three memo bodies depend on their text being non-empty.
                if (model != null) {
                    initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                    SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                    initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                    PrintHeadline(texts.get_Strings(35), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, false, false);
                    base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    // Label 6 prints before its memo is checked, so an empty affirmation memo
                    // still leaves its bold label with nothing under it.
                    text = texts.get_Strings(6);
                    base.TextPrint(text, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(address + "/" + "affirmation-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    // Label 7 introduces the update memo and likewise prints whether or not the
                    // memo has text.
                    text = texts.get_Strings(7);
                    base.TextPrint(text, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(address + "/" + "update-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    // Labels 8 and 9 print on two consecutive bold rows, and both precede the
                    // single changes memo.
                    text = texts.get_Strings(8);
                    base.TextPrint(text, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    text = texts.get_Strings(9);
                    base.TextPrint(text, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                    base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(address + "/" + "changes-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // This gap is unconditional, so it appears even when the summary-review block
                // above was skipped.
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                // For the key-ratio summary, dates are set up and headline 10 is printed before
                // the node is checked. The headline therefore appears even when the form is
                // absent. The true flag distinguishes this call from the section headlines that
                // pass false.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]//summary-review/" + MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance.HardCodedFormId());
                initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                PrintHeadline(texts.get_Strings(10), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, true, false);
                model = modelManager.GetModelWithAddress(address);
                if (model != null) {
                    // This rebuilds the same lower-cased address held in the address variable and
                    // appends the annotations child.
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]//summary-review/" + MvKeyRatioSummaryReviewUnit.TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance.HardCodedFormId()) + "/" + "annotations")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        // Annotations here end with a single row rather than the 14-unit gap. The
                        // unconditional gap that follows supplies the spacing.
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    }
                }
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                // Headline 11 has no dates and opens the group that starts with the
                // bookkeeping-principles form.
                PrintHeadline(texts.get_Strings(11));
                // Dates and headline 36 print before the node check, so this headline also appears
                // when the bookkeeping-principles form is missing.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId());
                initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                PrintHeadline(texts.get_Strings(36), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, false, false);
                base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                model = modelManager.GetModelWithAddress(address);
                if (model != null) {
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "accounting-and-valuation-principles")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 12 goes with the accounting and valuation principles memo.
                        base.TextPrint(texts.get_Strings(12), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "accounting-issues")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 13 goes with the accounting-issues memo.
                        base.TextPrint(texts.get_Strings(13), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "related-parties")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 14 goes with the related-parties memo.
                        base.TextPrint(texts.get_Strings(14), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "accounting-estimates")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 15 goes with the accounting-estimates memo.
                        base.TextPrint(texts.get_Strings(15), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "unusual-transactions")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 16 goes with the unusual-transactions memo.
                        base.TextPrint(texts.get_Strings(16), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "tax-issues")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 17 goes with the tax-issues memo.
                        base.TextPrint(texts.get_Strings(17), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "charge-issues")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 18 goes with the charge-issues memo.
                        base.TextPrint(texts.get_Strings(18), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "audit-related-challenges")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 19 goes with the audit-related-challenges memo.
                        base.TextPrint(texts.get_Strings(19), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/company-description/" + MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.Instance.HardCodedFormId()) + "/" + "conclusion")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        // Label 20 goes with the conclusion memo of this form.
                        base.TextPrint(texts.get_Strings(20), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // For the planning summary, dates and headline 37 are produced only when the
                // annotations text is non-empty. An empty memo therefore prints nothing for this
                // form.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
                model = modelManager.GetModelWithAddress(address);
                if (model != null) {
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId()) + "/" + "annotations")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                        SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                        initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                        PrintHeadline(texts.get_Strings(37), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, false, false);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // The irregularity-and-errors conclusion memo prints with no headline or dates of
                // its own. It appears directly after whatever the planning block printed.
                model = modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance.HardCodedFormId()));
                if (model != null) {
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/planning/" + MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.Instance.HardCodedFormId()) + "/" + "conclusion-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // The summation memo of the summary-review form also prints without a headline,
                // continuing the same run of text.
                model = modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()));
                if (model != null) {
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()) + "/" + "summation-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // The error-notation summary gets dates and headline 21, printed unconditionally.
                // PrintErrorSummary then prints the body of this section.
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]//summary-review/" + MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance.HardCodedFormId());
                initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                PrintHeadline(texts.get_Strings(21), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, true, false);
                PrintErrorSummary();
                // Two consecutive 14-unit gaps give a double-height gap before the follow-up
                // section.
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                // This address uses the form id from the follow-up checklist factory singleton.
                // Headline 22 prints whether or not that form exists.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]//summary-review/" + MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
                initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                PrintHeadline(texts.get_Strings(22), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, true, false);
                base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                model = modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/followup/numbered-letter"));
                if (model != null) {
                    isChecked = model.ValueAsBoolean();
                    if (isChecked) text = texts.get_Strings(23); else text = texts.get_Strings(24);
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.TextPrint(text, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 10, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // The first build pass uses letter-to-board settings. The index comes from storage
                // metadata, and StrToInt needs that metadata string to hold an integer.
                settings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
                settings.Statuses = AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsLetterToBoard;
                settings.LetterToBoardReport = true;
                settings.LetterToBoardIndex = Elrevia.Vcl.Units.SysUtils.StrToInt(storage.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdLetterToBoardIndex));
                // FList is replaced by the freshly built list, then label 25 and
                // PrintLetterToBoardAndPM follow. The build must therefore come before the print
                // call.
                FList = TBuildReport.Build(TBuildReport.BuildReportClassRef.Instance, storage, settings);
                base.TextPrint(texts.get_Strings(25), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                PrintLetterToBoardAndPM();
                settings = new AuditReportGeneratorUnit.TReportGeneratorSettings();
                settings.Statuses = AuditReportGeneratorUnit.TReportGeneratorStatuses.rgsToPM;
                settings.ReportHeader = texts.get_Strings(26);
                // The second build overwrites FList, so the following PrintLetterToBoardAndPM call
                // works from the rgsToPM build under label 27.
                FList = TBuildReport.Build(TBuildReport.BuildReportClassRef.Instance, storage, settings);
                base.TextPrint(texts.get_Strings(27), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                PrintLetterToBoardAndPM();
                // The address is reset to the summary-review form. It stays unchanged until the
                // final conclusion-memo lookup, which reuses it.
                address = Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId());
                initRef1 = initValue1; initRef3 = initValue3; initRef5 = initValue5;
                SetupInitDates(modelManager, address, ref initRef1, ref initValue2, ref initRef3, ref initValue4, ref initRef5, ref initValue6);
                initValue1 = initRef1 as string; initValue3 = initRef3 as string; initValue5 = initRef5 as string;
                // Headline 28 with fresh dates prints unconditionally, and the three memos below
                // print only if the form exists.
                PrintHeadline(texts.get_Strings(28), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, true, false);
                // The conclusion-of-risk, minutes and summary memos each end with a single row, so
                // they sit closer together than the 14-unit blocks elsewhere.
                model = modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()));
                if (model != null) {
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()) + "/" + "conclusionofrisk-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()) + "/" + "minutes-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    }
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(Elrevia.Vcl.Units.SysUtils.AnsiLowerCase("/root/years[1]/summary-review/" + MvSummaryReviewUnit.TMvSummaryReviewOneModel.SummaryReviewOneKind.Instance.HardCodedFormId()) + "/" + "summary-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    }
                }
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                // Headline 29 reuses the date values left by the SetupInitDates call just above
                // without calling it again. Both print the same dates.
                PrintHeadline(texts.get_Strings(29), initValue1, initValue2, initValue3, initValue4, initValue5, initValue6, true, false);
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                // The address still names the summary-review form from above, so this reads that
                // form's conclusion memo.
                model = modelManager.GetModelWithAddress(address);
                if (model != null) {
                    text = ((MvModelUnit.TStrMd)(object)modelManager.GetModelWithAddress(address + "/" + "conclusion-memo")).Value;
                    if (Elrevia.Delphi.Units.System.WStrCmp(text, "") != 0) {
                        base.LongTextPrint(text, 0, GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal));
                        base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    }
                }
                // A final 10-unit row closes the report before the text list is freed.
                base.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 10, default(CyveviaRowFrameUnit.TCyveviaRowFrame));
            } finally {
                ((Elrevia.Vcl.TStrings)texts).Free();
            }
        }
    }
}
