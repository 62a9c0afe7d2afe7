/*
 * Prints the body of one audit work paper into a report, section by section, and only when the
 * work paper model reports that it has data. PrintBodyContent forwards to
 * PrintBodyContentToReport. That method loads a positional label list from WorkPapers.txt and
 * passes it, with the report, to AccountCompilation, WorkProgramList and IntermediateGoal in a
 * fixed order, between its own risk, evaluation, conclusion and summary sections. The helpers
 * share no state with each other: each builds its own data model and row frame, prints through the
 * common report, and frees what it created in finally blocks. Every label is read by index behind
 * a count check, so a shorter label file drops the affected headings while the rest still prints.
 */
namespace RePrintWorkPaperUnit
{
    using AccountRowModelCollectUnit;
    using AuditAppRes.Properties;
    using AuditPrint;
    using AuditStorageUnit;
    using BaseAppStorageUnit;
    using BasicFunctionsUnit;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using CompDataUnit;
    using FormatListUnit;
    using CYVEVIASettingsUnit;
    using MemoTextSplitUnit;
    using CyveviaFormattingUnit;
    using CyveviaRowFrameUnit;
    using MvAuditStepModelsUnit;
    using MvCompanyDescriptionUnit;
    using MvErrorOnPostUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvUtilsUnit;
    using MvWorkPaperUnit;
    using PostConnectionUnit;
    using ReportTypesUnit;
    using ReTypes;
    using RiskFrameUnit;

    public partial class TPrintWorkPaper : AuditPrint.TAuditMvPrintout
    {
        internal TModelManager FAccountEndlessModelManager;

        /// <summary>
        /// Prints the body in this order: account table, significance and risk summary, inherent
        /// risks, evaluation text, work program, intermediate goals, conclusion, summary and
        /// attachment list. Nothing is printed when GetHasData is false. The label list is created
        /// here and handed to the helpers, so it must stay alive until the last helper returns; it
        /// is freed before the attachment list, which does not use it.
        /// </summary>
        internal static void PrintBodyContentToReport(TPrintWorkPaper.PrintContext Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TRiskObj item;
            int FormIndex;
            int Index;
            bool Bold;
            TMvWorkPaperModel WPModel;
            TMvWorkPaperKind aWorkPaperKind;
            TStringList StringList;
            string MemoText;
            TPostMd PostRecord;
            TInherentRiskObj InherentRisk;
            IFormRiskList InherentRiskAndAccountRiskArray;
            string FormId = MvFormItemMd.FormId;
            // PostRecord can be null, and every later use checks it first, so a form without a
            // post model simply skips the risk table and the evaluation text.
            PostRecord = TAuditStepHandler.FindAuditPostModel(Report.AppStorageUnit, FormId, 1);
            // The form model behind MvFormItemMd is expected to be a TMvWorkPaperModel; the same
            // cast is repeated for each helper call further down.
            WPModel = (TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd());
            aWorkPaperKind = WPModel.Kind;
            if (WPModel.GetHasData(Report.AppStorageUnit))
            {
                StringList = new TStringList();
                try
                {
                    // Labels are read by position: 0-4 for the account table, 5-9 and 37 for the
                    // risk summary, 10-14 and 38 for the work program, 15-25 for the intermediate
                    // goals, 26-27 for the conclusion and summary, and 28-31 for step status and
                    // note labels.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "WorkPapers.txt");
                    // Only balance sheet and income statement papers get the account table, and
                    // only when the account-spec path setting is off. The balance sheet kinds are
                    // FR and SK (the kinds the work paper page shows its account grid for).
                    if ((aWorkPaperKind == TMvWorkPaperKind.pkFR) || (aWorkPaperKind == TMvWorkPaperKind.pkSK) || (aWorkPaperKind == TMvWorkPaperKind.pkRR))
                    {
                        if (!(RePaths.Units.RePaths.GetAccountSpec()))
                        {
                            AccountCompilation(Self, (TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd()), StringList, Report, BasicAddress);
                        }
                    }

                    string Text = "";
                    ISortedFormMdGroupList FormMdGroupList;
                    // When the account-spec setting is on, only heading 5 and the risk table are
                    // skipped; the inherent risks, evaluation, work program, goals and memos still
                    // print.
                    if (!(RePaths.Units.RePaths.GetAccountSpec()))
                    {
                        if (StringList.Count > 5)
                        {
                            Report.TextPrint(StringList.get_Strings(5), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaBoldItalicFont), TTabAlignment.taLeftAlignment);
                        }

                        // The row break happens even when label 5 is absent, so the risk table
                        // always starts on a fresh row.
                        Report.NewRow(TRowSpacing.rsNoExtraSpace);

                        // Print significance and risk table only if PostRecord assigned and more than 37 strings
                        // in StringList.
                        if ((StringList.Count > 37) && (PostRecord != null))
                        {
                            Report.TextPrint(StringList.get_Strings(6), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            // Materiality, inherent, control and combined risk are turned into
                            // text by static TPostMd converters that take the class-info instance
                            // as their first argument.
                            Report.TextPrint(TPostMd.MaterialityToStr(TPostMd.PostMdClassInfo.Instance, PostRecord.Materiality), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            Report.NewRow(TRowSpacing.rsNoExtraSpace);
                            Report.TextPrint(StringList.get_Strings(7), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            Report.TextPrint(TPostMd.InherentRiskToStr(TPostMd.PostMdClassInfo.Instance, PostRecord.InherentRisk), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            Report.NewRow(TRowSpacing.rsNoExtraSpace);
                            Report.TextPrint(StringList.get_Strings(8), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            Report.TextPrint(TPostMd.ControlRiskToStr(TPostMd.PostMdClassInfo.Instance, PostRecord.ControlRisk), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            Report.NewRow(TRowSpacing.rsNoExtraSpace);
                            Report.TextPrint(StringList.get_Strings(37), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            // The id for the special-risk lookup depends on the active storage's
                            // language. When LocalLanguage matches NOR case-insensitively, FormId
                            // goes through ConvertPostToCU; otherwise FormId is used unchanged.
                            Text = StrUtils.IfThen(SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.LocalLanguage, "NOR"), TBasicFunction.ConvertPostToCU(FormId, false), FormId);
                            FormMdGroupList = TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit);
                            // Prints "x" when the group-sorted form list holds an inherent special
                            // risk for this id, and "-" when it does not.
                            if (TRisk_Frame.HasWorkpaperInherentSpecRisk(FormMdGroupList, Text))
                            {
                                Report.TextPrint("x", 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            }
                            else
                            {
                                Report.TextPrint("-", 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            }

                            Report.NewRow(TRowSpacing.rsNoExtraSpace);
                            Report.TextPrint(StringList.get_Strings(9), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            Report.TextPrint(TPostMd.CombinedRiskToStr(TPostMd.PostMdClassInfo.Instance, PostRecord.CombinedRisk), 50.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                            Report.NewRow(TRowSpacing.rsSpace2, 23);
                        }
                    }

                    // Read the inherent risks that belong to this WP form.
                    Bold = false;
                    // Both inherent risk kinds are requested in one call by OR-ing the flags. The
                    // result is grouped per form, and each group has a caption and its own list of
                    // risks.
                    InherentRiskAndAccountRiskArray = TRisk_Frame.GetRisksByRiskTypeStrList(Report.AppStorageUnit, (TRiskTypes.rtInherentRisk | TRiskTypes.rtInherentSpecRisk), TMvCompanyDescriptionModel.GetGroupSortedFormList(Report.AppStorageUnit), FormId, false, "");
                    for (FormIndex = 0; FormIndex < InherentRiskAndAccountRiskArray.FormRiskCount; FormIndex++)
                    {
                        Report.TextPrint(InherentRiskAndAccountRiskArray[FormIndex].Caption, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                        Report.NewRow(TRowSpacing.rsNoExtraSpace);
                        for (Index = 0; Index < InherentRiskAndAccountRiskArray[FormIndex].RiskCount; Index++)
                        {
                            item = InherentRiskAndAccountRiskArray[FormIndex][Index];
                            // Risks that are not TInherentRiskObj fail the as-cast and are
                            // skipped, so a form caption can print with no risk lines under it.
                            InherentRisk = item as TInherentRiskObj;
                            if (InherentRisk != null)
                            {
                                Report.TextPrint(InherentRisk.TypeOfRisk, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                Report.LongTextPrint(InherentRisk.RiskNote, 0.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont));
                                Bold = true;
                            }
                        }

                        // A space row follows every form group, including groups where no risk was
                        // printed.
                        Report.NewRow(TRowSpacing.rsSpace2, 6);
                    }

                    // The evaluation string.
                    if ((PostRecord != null) && (!string.IsNullOrEmpty(SysUtils.Trim(PostRecord.EvaluationText))))
                    {
                        // This heading is fixed text, not a label from WorkPapers.txt. Evaluation
                        // text made only of whitespace counts as empty because it is trimmed
                        // before the test.
                        Report.TextPrint("Vurdering af væsentlighed og risiko", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                        Report.NewRow(TRowSpacing.rsNoExtraSpace);
                        Report.LongTextPrint(PostRecord.EvaluationText, 0.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont));
                        Bold = true;
                    }

                    if (Bold)
                    {
                        Report.NewRow(TRowSpacing.rsSpace2, 6);
                    }

                    // Print work program list.
                    WorkProgramList(Self, (TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd()), "", FormId, StringList, Report);
                    // Print intermediate goals.
                    IntermediateGoal(Self, (TMvWorkPaperModel)(MvFormItemMd.GetAuditFormMd()), StringList, FormId, Report);
                    // Print the conclusion.
                    MemoText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusiontext-memo")).Value;
                    // The conclusion memo is read as a TStrMd at BasicAddress followed by
                    // /conclusiontext-memo. It prints only when the memo is non-empty and label 26
                    // exists.
                    if ((StringList.Count > 26) && !string.IsNullOrEmpty(MemoText))
                    {
                        Report.PrintMemo(StringList.get_Strings(26), MemoText);
                    }

                    // Read and print the summary.
                    MemoText = ((TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "summarytext-memo")).Value;
                    // The summary works the same way: the model at /summarytext-memo under
                    // BasicAddress, label 27, printed only when non-empty.
                    if ((StringList.Count > 27) && !string.IsNullOrEmpty(MemoText))
                    {
                        Report.PrintMemo(StringList.get_Strings(27), MemoText);
                    }
                }
                finally
                {
                    // The label list is freed in finally, so it is released even if a section
                    // throws.
                    StringList.Free();
                }

                // Print attachment list if any.
                Report.PrintAttachmentList(MvFormItemMd);
            }
        }

        /// <summary>
        /// Prints the account compilation table: title, heading row, one shaded row per account
        /// from the grid model, a sum row and a split-account note. The account grid model is built
        /// here for the work paper's single post account type and freed in the outer finally.
        /// Amount and note columns are measured back from the right margin, so they stay
        /// right-anchored whatever the page width is.
        /// </summary>
        internal static void AccountCompilation(TPrintWorkPaper.PrintContext Self, TMvWorkPaperModel aWorkPaperDoc, TStringList aStringList, TAuditMvPrintout Report, string BasicAddress)
        {
            int DataCount;
            TMemoLines MemoLines;
            TMemoLines NoteLines;
            TGridMd GridMd;
            int row;
            double FloatVal;
            int GroupCounter;
            bool GroupIsLightGrey;
            int RowsInGroup;
            string StrVal;
            int DataRow;
            int ColIndex;
            TFormatFloat FormatRec;
            TCyveviaRowFrame RowFrame;
            // The post account type becomes a one-member set by shifting 1 by its ordinal; an
            // ordinal of 3 gives mask 8.
            TMd DataModel = (TMd)AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(TAccountRowModelCollect.AccountRowModelClassRef.AccountGrid, Report.AppStorageUnit, (TPostAccountTypeSet)(1 << (int)aWorkPaperDoc.GetPostAccountType()), aWorkPaperDoc.Id);
            try
            {
                // A null model skips the whole table, including the split-account note.
                if (DataModel != null)
                {
                    RowFrame = new TCyveviaRowFrame();
                    // Zeros are shown and thousands separators are always used, so an account with
                    // no movement still prints 0 in each amount column.
                    FormatRec = new TFormatFloat(TShowZero.taYes, TShowThousandOptions.taAlwaysShow, "");
                    try
                    {
                        RowFrame.Columns = 6;
                        for (ColIndex = 0; ColIndex < RowFrame.Columns; ColIndex++)
                        {
                            // All six cells start with shade 10, the background of the first row
                            // group.
                            RowFrame.get_Cells(ColIndex).GrayBackground = 10;
                        }

                        GroupIsLightGrey = true;
                        GroupCounter = 0;
                        // Cells 5 down to 1 are each derived from the cell to their right, so they
                        // must be set right to left; cell 0 is fixed. With the right margin at
                        // 180, the cells end at 13, 85, 110, 130, 155 and 180.
                        RowFrame.get_Cells(5).EndPosition = Report.GlueToRightMargin();
                        RowFrame.get_Cells(4).EndPosition = RowFrame.get_Cells(5).EndPosition - 25;
                        RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(4).EndPosition - 25;
                        RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(3).EndPosition - 20;
                        RowFrame.get_Cells(0).EndPosition = 13;
                        RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(2).EndPosition - 25;
                        // Read data rows count.
                        DataCount = ((TGridMd)DataModel.GetModelWithAddress("accountcompilation-model-endless")).RowCount();
                        // With no rows, the title, headings and a sum row still print if the
                        // print-empty-headlines option is set; otherwise only the split-account
                        // note follows.
                        if ((DataCount > 0) || ((Report.Settings.Options & AuditPrint.TAuditPrintOptions.apoPrintEmptyHeadlines) != 0))
                        {
                            // Print title.
                            if (aStringList.Count > 0)
                            {
                                Report.TextPrint(aStringList.get_Strings(0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaBoldItalicFont), TTabAlignment.taLeftAlignment);
                            }
                            {
                                Report.NewRow(TRowSpacing.rsNoExtraSpace, null);
                                // Print space rows.
                                Report.NewRow(TRowSpacing.rsSpace2, 6);
                                // Number of rows in each shaded group.
                                RowsInGroup = (DataCount > 6) ? 3 : 1;
                            }
                            {
                                // Write row headings.
                                if (aStringList.Count > 4)
                                {
                                    // Headings: label 1 over the number, label 2 over the name,
                                    // then GetEndFinancialYear with 1, label 3 and
                                    // GetEndFinancialYear with 2, right-aligned at the ends of
                                    // cells 2, 3 and 4, and label 4 over the note.
                                    Report.TextPrint(aStringList.get_Strings(1), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                    Report.TextPrint(aStringList.get_Strings(2), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                    Report.TextPrint(TCompData.GetEndFinancialYear(Report.AppStorageUnit, 1), RowFrame.get_Cells(2).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taRightAlignment);
                                    Report.TextPrint(aStringList.get_Strings(3), RowFrame.get_Cells(3).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taRightAlignment);
                                    Report.TextPrint(TCompData.GetEndFinancialYear(Report.AppStorageUnit, 2), RowFrame.get_Cells(4).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taRightAlignment);
                                    Report.TextPrint(aStringList.get_Strings(4), RowFrame.get_Cells(4).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                    Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                }

                                // Proceed with printing existing data rows.
                                for (DataRow = 0; DataRow < DataCount; DataRow++)
                                {
                                    // The grid is looked up by address again for each row; it is
                                    // the same model whose RowCount set DataCount.
                                    GridMd = (TGridMd)DataModel.GetModelWithAddress("accountcompilation-model-endless");
                                    StrVal = GridMd.GetCell(0, DataRow).ValueAsString();
                                    Report.TextPrint(StrVal, 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                    StrVal = GridMd.GetCell(1, DataRow).ValueAsString();
                                    // The name in grid column 1 is split to fit between 1 and cell
                                    // 0's end plus 51 (64 with cell 0 at 13). Only its first line
                                    // goes on the data row; the rest go on continuation rows.
                                    MemoLines = Report.LongTextSplit(StrVal, 1.0, RowFrame.get_Cells(0).EndPosition + 1 + 50, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), false);
                                    try
                                    {
                                        // An empty split still prints an empty string at the name
                                        // column, so the row gets an entry there either way.
                                        if (MemoLines.Count > 0)
                                        {
                                            Report.TextPrint(MemoLines.get_Items(0).JustGetText(), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                        }
                                        else
                                        {
                                            Report.TextPrint("", RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                        }
                                        // The three amounts from grid columns 2, 3 and 4 are
                                        // right-aligned one unit left of their cell ends, under
                                        // the matching headings.
                                        FloatVal = GridMd.GetCell(2, DataRow).ValueAsFloat();
                                        Report.NumberPrint(FloatVal, RowFrame.get_Cells(2).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taRightAlignment, FormatRec);
                                        FloatVal = GridMd.GetCell(3, DataRow).ValueAsFloat();
                                        Report.NumberPrint(FloatVal, RowFrame.get_Cells(3).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taRightAlignment, FormatRec);
                                        FloatVal = GridMd.GetCell(4, DataRow).ValueAsFloat();
                                        Report.NumberPrint(FloatVal, RowFrame.get_Cells(4).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taRightAlignment, FormatRec);
                                        StrVal = GridMd.GetCell(5, DataRow).ValueAsString();
                                        // The note in grid column 5 is split to run from just
                                        // after cell 4's end to the right margin, the same start
                                        // as label 4.
                                        NoteLines = Report.LongTextSplit(StrVal, RowFrame.get_Cells(4).EndPosition + 1, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), false);
                                        if (NoteLines.Count > 0)
                                        {
                                            Report.TextPrint(NoteLines.get_Items(0).JustGetText(), RowFrame.get_Cells(4).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                        }
                                        else
                                        {
                                            Report.TextPrint("", RowFrame.get_Cells(4).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                        }

                                        // Passing the frame ends the row with the current cell
                                        // shading, so all rows of a group share one background.
                                        Report.NewRow(TRowSpacing.rsNoExtraSpace, RowFrame);
                                        row = 1;
                                        // Name continuation lines print first, each on its own
                                        // framed row, and note continuation lines come after all
                                        // of them. For example, a 3-line name and a 2-line note
                                        // give the data row, two name rows, then one note row.
                                        while (row <= MemoLines.Count - 1)
                                        {
                                            // Print the remaining lines of the name.
                                            Report.TextPrint("", 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                            Report.TextPrint(MemoLines.get_Items(row).JustGetText(), RowFrame.get_Cells(0).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                            Report.NewRow(TRowSpacing.rsNoExtraSpace, RowFrame);
                                            row = row + 1;
                                        }

                                        row = 1;
                                        while (row <= NoteLines.Count - 1)
                                        {
                                            // Print the remaining lines of the last column.
                                            StrVal = NoteLines.get_Items(row).JustGetText();
                                            Report.TextPrint("", 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                            Report.TextPrint(StrVal, RowFrame.get_Cells(4).EndPosition + 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                            // An empty wrapped note line does not end a row, so
                                            // the next line prints on the same pending row.
                                            if (!string.IsNullOrEmpty(StrVal))
                                            {
                                                Report.NewRow(TRowSpacing.rsNoExtraSpace, RowFrame);
                                            }
                                            row = row + 1;
                                        }
                                        // Toggle the background shade after each group of rows.
                                        GroupCounter = GroupCounter + 1;
                                        if (GroupCounter == RowsInGroup)
                                        {
                                            GroupCounter = 0;
                                            GroupIsLightGrey = !(GroupIsLightGrey);
                                            for (ColIndex = 0; ColIndex < RowFrame.Columns; ColIndex++)
                                            {
                                                if (GroupIsLightGrey)
                                                {
                                                    RowFrame.get_Cells(ColIndex).GrayBackground = 10;
                                                }
                                                else
                                                {
                                                    RowFrame.get_Cells(ColIndex).GrayBackground = 0;
                                                }
                                            }
                                        }
                                    }
                                    finally
                                    {
                                        // FreeAndNil takes an object reference, so MemoLines is
                                        // passed through a local and read back, which leaves it
                                        // null after each row.
                                        object argObject = MemoLines;
                                        SysUtils.FreeAndNil(ref argObject);
                                        MemoLines = argObject as TMemoLines;
                                    }
                                }

                                Report.NewRow(TRowSpacing.rsSpace2, 6);
                                // Print summary amounts in the Sum row.
                                FloatVal = ((TFloatMd)DataModel.GetModelWithAddress("periodendsum-floatedit")).Value;
                                // The sums come from the same data model in the order period end,
                                // variation, period start, matching the three amount headings, and
                                // print in italic.
                                Report.NumberPrint(FloatVal, RowFrame.get_Cells(2).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taRightAlignment, FormatRec);
                                FloatVal = ((TFloatMd)DataModel.GetModelWithAddress("variationsum-floatedit")).Value;
                                Report.NumberPrint(FloatVal, RowFrame.get_Cells(3).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taRightAlignment, FormatRec);
                                FloatVal = ((TFloatMd)DataModel.GetModelWithAddress("periodstartsum-floatedit")).Value;
                                Report.NumberPrint(FloatVal, RowFrame.get_Cells(4).EndPosition - 1, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taRightAlignment, FormatRec);
                            }
                        }

                        // Print the split account note.
                        Report.NewRow(TRowSpacing.rsNoExtraSpace, RowFrame);
                        // The split-account note prints after the table whether or not it had
                        // rows, as long as the data model exists.
                        Report.TextPrint(Resources.AccountRowModelCollect_SplitAccMarkId + Resources.AccountRowModelCollect_SplitAccountStr, 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TFontAlias.faItalicFont), TTabAlignment.taLeftAlignment);
                        Report.NewRow(TRowSpacing.rsSpace2, 23);
                    }
                    finally
                    {
                        // The format record and the frame are freed together in finally, so both
                        // are released even if printing throws.
                        FormatRec.Free();
                        RowFrame.Free();
                    }
                }
            }
            finally
            {
                // DataModel is created before the try, so it is freed however the table ends.
                DataModel.Free();
            }
        }

        /// <summary>
        /// Prints the intermediate-goal table: title, eight column headings, and one row per goal
        /// with its risks, fulfillment, check date, sign and references. After the table come the
        /// SumDevError and SumClassError totals from the form's error notation. The goal model is
        /// built by the work paper and freed in finally. Title, table and totals sit between
        /// NoPgBreakBegin and NoPgBreakEnd, which must stay paired.
        /// </summary>
        internal static void IntermediateGoal(TPrintWorkPaper.PrintContext Self, TMvWorkPaperModel aWorkPaperDoc, TStringList aStringList, string aFormId, TAuditMvPrintout Report)
        {
            TCyveviaRowFrame CyveviaRowFrame;
            TMd DataModel;
            TColMd Goal;
            int idx, RowCount;
            TErrorOnPost ErrorOnPost;
            DataModel = (TMd)aWorkPaperDoc.CreateIntermediateGoalModel(Report.AppStorageUnit);
            try
            {
                Goal = (TColMd)DataModel.GetModelWithAddress("intermediategoal");
                // RowCount comes from the goal column and bounds the loop for every other column
                // model too.
                RowCount = Goal.RowCount();
                if ((DataModel != null) && (Goal != null))
                {
                    // The same rule as the account table applies: the section prints when there
                    // are rows, or when the print-empty-headlines option is set.
                    if ((RowCount > 0) || ((Report.Settings.Options & AuditPrint.TAuditPrintOptions.apoPrintEmptyHeadlines) != 0))
                    {
                        CyveviaRowFrame = new TCyveviaRowFrame();
                        TColMd CtrlRisk, InherRisk, CombRisk, Fulfill, CheckTime, Sign, Refs;
                        // Unlike the account table, this format uses TShowZero.taNo for the two
                        // error totals.
                        FormatListUnit.TFormatFloat FormatRec = new FormatListUnit.TFormatFloat(TShowZero.taNo, TShowThousandOptions.taAlwaysShow, "");
                        try
                        {
                            Goal = (TColMd)DataModel.GetModelWithAddress("intermediategoal");
                            // Each column model is read by address and indexed with the same idx
                            // as Goal.
                            CtrlRisk = (TColMd)DataModel.GetModelWithAddress("control-risk");
                            InherRisk = (TColMd)DataModel.GetModelWithAddress("inherent-risk");
                            CombRisk = (TColMd)DataModel.GetModelWithAddress("combined-risk");
                            Fulfill = (TColMd)DataModel.GetModelWithAddress("fulfillment");
                            CheckTime = (TColMd)DataModel.GetModelWithAddress("date");
                            Sign = (TColMd)DataModel.GetModelWithAddress("sign");
                            Refs = (TColMd)DataModel.GetModelWithAddress("ref");
                            Report.NoPgBreakBegin();
                            if (aStringList.Count > 15)
                            {
                                Report.TextPrint(aStringList.get_Strings(15), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaBoldItalicFont), TTabAlignment.taLeftAlignment);
                            }

                            Report.NewRow(TRowSpacing.rsNoExtraSpace, null);
                            Report.NewRow(TRowSpacing.rsSpace2, 6);
                            // Cells 0-4 are laid out from the left, and cells 6 and 5 back from
                            // cell 7 at the right margin. With the margin at 180, the cells end at
                            // 45, 60, 70, 93, 113, 145, 160 and 180.
                            CyveviaRowFrame.Columns = 8;
                            CyveviaRowFrame.get_Cells(7).EndPosition = Report.GlueToRightMargin();
                            CyveviaRowFrame.get_Cells(0).EndPosition = 45;
                            CyveviaRowFrame.get_Cells(1).EndPosition = CyveviaRowFrame.get_Cells(0).EndPosition + 15;
                            CyveviaRowFrame.get_Cells(2).EndPosition = CyveviaRowFrame.get_Cells(1).EndPosition + 10;
                            CyveviaRowFrame.get_Cells(3).EndPosition = CyveviaRowFrame.get_Cells(2).EndPosition + 23;
                            CyveviaRowFrame.get_Cells(4).EndPosition = CyveviaRowFrame.get_Cells(3).EndPosition + 20;
                            CyveviaRowFrame.get_Cells(6).EndPosition = CyveviaRowFrame.get_Cells(7).EndPosition - 20;
                            CyveviaRowFrame.get_Cells(5).EndPosition = CyveviaRowFrame.get_Cells(6).EndPosition - 15;
                            // Write heading rows.
                            if (aStringList.Count > 23)
                            {
                                Report.TextPrint(aStringList.get_Strings(16), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(17), CyveviaRowFrame.get_Cells(0).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(18), CyveviaRowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(19), CyveviaRowFrame.get_Cells(2).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(20), CyveviaRowFrame.get_Cells(3).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(21), CyveviaRowFrame.get_Cells(4).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(22), CyveviaRowFrame.get_Cells(5).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(23), CyveviaRowFrame.get_Cells(6).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.NewRow(TRowSpacing.rsNoExtraSpace, CyveviaRowFrame);
                            }

                            for (idx = 0; idx < RowCount; idx++)
                            {
                                // The goal text gets cell 0's end minus one (44) as an extra
                                // argument. The following columns, under headings 17 to 23, are
                                // inherent risk, control risk, combined risk, fulfillment, date,
                                // sign and references.
                                Report.TextPrint(((TStrMd)Goal.GetModel(idx)).Value, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment, CyveviaRowFrame.get_Cells(0).EndPosition - 1);
                                Report.TextPrint(((TStrMd)InherRisk.GetModel(idx)).Value, CyveviaRowFrame.get_Cells(0).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(((TStrMd)CtrlRisk.GetModel(idx)).Value, CyveviaRowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(((TStrMd)CombRisk.GetModel(idx)).Value, CyveviaRowFrame.get_Cells(2).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(((TStrMd)Fulfill.GetModel(idx)).Value, CyveviaRowFrame.get_Cells(3).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                // Print the check date if it is set.
                                if (((TDateMd)CheckTime.GetModel(idx)).Value != 0.0)
                                {
                                    Report.TextPrint(SysUtils.DateToStr(((TDateMd)CheckTime.GetModel(idx)).Value), CyveviaRowFrame.get_Cells(4).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                }
                                else
                                {
                                    Report.TextPrint(" ", CyveviaRowFrame.get_Cells(4).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                }

                                Report.TextPrint(((TStrMd)Sign.GetModel(idx)).Value, CyveviaRowFrame.get_Cells(5).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                // References print as long text from cell 6's end to the right
                                // margin. This is the last call for each goal row; the loop issues
                                // no NewRow of its own.
                                Report.LongTextPrint(((TStrMd)Refs.GetModel(idx)).Value, CyveviaRowFrame.get_Cells(6).EndPosition, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont));
                            }

                            Report.NewRow(TRowSpacing.rsSpace2, 6);
                            // The error notation model is looked up by form id and wrapped in a
                            // TErrorOnPost, which is freed right after the two totals print.
                            ErrorOnPost = new TErrorOnPost(TErrorOnPost.GetErrorNotationModel(Report.AppStorageUnit, aFormId, false));
                            try
                            {
                                if (aStringList.Count > 24)
                                {
                                    Report.TextPrint(aStringList.get_Strings(24), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                }

                                // Both totals are right-aligned at 70, which is cell 2's end in
                                // this layout.
                                Report.NumberPrint(ErrorOnPost.SumDevError.Value, 70.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taRightAlignment, FormatRec);
                                Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                if (aStringList.Count > 25)
                                {
                                    Report.TextPrint(aStringList.get_Strings(25), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                }

                                Report.NumberPrint(ErrorOnPost.SumClassError.Value, 70.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taRightAlignment, FormatRec);
                                Report.NewRow(TRowSpacing.rsNoExtraSpace);
                            }
                            finally
                            {
                                ErrorOnPost.Free();
                            }

                            // This ends the no-page-break span that began before the title.
                            Report.NoPgBreakEnd();
                        }
                        finally
                        {
                            FormatRec.Free();
                            CyveviaRowFrame.Free();
                        }

                        // This space row prints only when the table itself was printed.
                        Report.NewRow(TRowSpacing.rsSpace2, 6);
                    }
                }
            }
            finally
            {
                // The goal model is freed whether or not the table was printed.
                DataModel.Free();
            }
        }

        /// <summary>
        /// Prints the work program: title, column headings and, for each step item, either a header
        /// line or a step row. A step row carries the post type, special-risk mark, status and when
        /// text, followed by period, amount, status date, sign, reference, optional help text and
        /// note. The step list is built for aWhenRef and freed in finally. With a null
        /// aWorkPaperDoc nothing prints; with a null or empty list only one space row prints.
        /// </summary>
        internal static void WorkProgramList(TPrintWorkPaper.PrintContext Self, TMvWorkPaperModel aWorkPaperDoc, string aWhenRef, string aFormId, TStringList aStringList, TAuditMvPrintout Report)
        {
            if (aWorkPaperDoc != null)
            {
                TCyveviaRowFrame RowFrame = new TCyveviaRowFrame();
                try
                {
                    TMvWorkPaperStepItem Item;
                    TObjectList StepItemList;
                    int ItemIndex;
                    bool NoAuditColumns;
                    // ShowWhenColumn starts true and is not changed here, so the when heading and
                    // when texts are printed.
                    bool ShowWhenColumn = true;
                    // With the right margin at 180, cells 0-6 end at 10, 55, 75, 105, 135, 150 and
                    // 180; cell 7 is left unset. Cells 1 and 3 count forward from cell 0, cell 2
                    // back from cell 3, and cells 5 and 4 back from cell 6, so each cell must be
                    // set after the one it uses.
                    RowFrame.Columns = 8;
                    RowFrame.get_Cells(6).EndPosition = Report.GlueToRightMargin();
                    RowFrame.get_Cells(0).EndPosition = 10;
                    RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + 45;
                    RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(1).EndPosition + 50;
                    RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(3).EndPosition - 30;
                    RowFrame.get_Cells(5).EndPosition = RowFrame.get_Cells(6).EndPosition - 30;
                    RowFrame.get_Cells(4).EndPosition = RowFrame.get_Cells(5).EndPosition - 15;
                    // Proceed with extracting and ordering necessary strings and models.
                    StepItemList = aWorkPaperDoc.CreateWorkProgramList(Report.AppStorageUnit, TStepItemViewOption.sivoStep, aWhenRef, out NoAuditColumns);
                    try
                    {
                        // If something to print.
                        if ((StepItemList != null) && (StepItemList.Count > 0))
                        {
                            if (aStringList.Count > 10)
                            {
                                Report.TextPrint(aStringList.get_Strings(10), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaBoldItalicFont), TTabAlignment.taLeftAlignment);
                            }

                            Report.NewRow(TRowSpacing.rsNoExtraSpace);
                            // Print space rows before start of table headings.
                            Report.NewRow(TRowSpacing.rsSpace2, 6);
                            // The when list comes from the first year's audit template and is used
                            // only by the TypeOfActionIndex filter below; it may be null.
                            TMd WhenListModel = (TMd)TMvUtil.GetModel(Report.AppStorageUnit, "/root/years[1]/", "audit-template/when-list");
                            // Print work program column headings.
                            if (aStringList.Count > 38)
                            {
                                Report.TextPrint(aStringList.get_Strings(11), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(12), RowFrame.get_Cells(2).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(38), RowFrame.get_Cells(4).EndPosition - 15, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                Report.TextPrint(aStringList.get_Strings(13), RowFrame.get_Cells(4).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                if (ShowWhenColumn)
                                {
                                    Report.TextPrint(aStringList.get_Strings(14), RowFrame.get_Cells(5).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                }

                                Report.NewRow(TRowSpacing.rsNoExtraSpace);
                            }

                            // Proceed with printing the program steps.
                            for (ItemIndex = 0; ItemIndex < StepItemList.Count; ItemIndex++)
                            {
                                // Each item gets its own NoPgBreakBegin and NoPgBreakEnd pair, so
                                // a step and its details are kept together.
                                Report.NoPgBreakBegin();
                                Item = StepItemList.get_Items(ItemIndex) as TMvWorkPaperStepItem;
                                // A post-type row with a non-empty header prints only that header,
                                // as a plain line.
                                if (Item.IsPostTypeModelRow() && !string.IsNullOrEmpty(Item.StepRow.Header))
                                {
                                    // Write header row.
                                    Report.TextPrint(Item.StepRow.Header, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                    Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                }
                                else if (Item.IsStepRow() && TMEPSettings.GetInstance().ReadInteger("WorkPaperSetting", "TypeOfActionIndex", 0, false) == 0 || (WhenListModel != null) && ((Item.StepRow.WhenText ?? "") == (((TStrMd)WhenListModel.GetModel(TMEPSettings.GetInstance().ReadInteger("WorkPaperSetting", "TypeOfActionIndex", 0, false) - 1)).Value ?? "")))
                                {
                                    // Normal working program step row.
                                    Report.TextPrint(Item.StepRow.StepModel.Header, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment, RowFrame.get_Cells(2).EndPosition - 1);
                                    // The step header gets cell 2's end minus one as an extra
                                    // argument, and the post type starts at cell 2.
                                    Report.TextPrint(Item.StepRow.PostTypeStr, RowFrame.get_Cells(2).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                    if (Item.StepRow.When.SpecialRisk)
                                    {
                                        Report.TextPrint("X", RowFrame.get_Cells(4).EndPosition - 5, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taRightAlignment);
                                    }

                                    // The status set is converted to text through
                                    // TWhen.WhenStatusSetToStr for this storage unit and starts at
                                    // cell 4, under label 13.
                                    Report.TextPrint(TWhen.WhenStatusSetToStr(TWhen.MetaTWhen.Instance, Report.AppStorageUnit, Item.StepRow.When.Status), RowFrame.get_Cells(4).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                    if (ShowWhenColumn)
                                    {
                                        Report.TextPrint(Item.StepRow.WhenText, RowFrame.get_Cells(5).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                    }

                                    // This framed row ends the main step line; the lines below
                                    // print details from the step's When record.
                                    Report.NewRow(TRowSpacing.rsNoExtraSpace, RowFrame);
                                    if (Item.StepRow.When != null)
                                    {
                                        // Period number and amount.
                                        if (!string.IsNullOrEmpty(Item.StepRow.When.PeriodNumber) || !string.IsNullOrEmpty(Item.StepRow.When.Amount))
                                        {
                                            Report.TextPrint(Item.StepRow.When.PeriodNumber, RowFrame.get_Cells(0).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                            Report.TextPrint(Item.StepRow.When.Amount, RowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                        }

                                        Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                        // Print the data from the status record.
                                        string StatusDate;
                                        // A status date of 0.0 counts as unset and prints as an
                                        // empty value after its label.
                                        if (Item.StepRow.When.StatusDate != 0.0)
                                        {
                                            StatusDate = SysUtils.DateToStr((double)Item.StepRow.When.StatusDate);
                                        }
                                        else
                                        {
                                            StatusDate = "";
                                        }
                                        // A count above 30 covers labels 28 to 30. Each prints as
                                        // label, colon and value, at cells 0, 1 and 3.
                                        if (aStringList.Count > 30)
                                        {
                                            Report.TextPrint(aStringList.get_Strings(28) + ": " + StatusDate, RowFrame.get_Cells(0).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                            Report.TextPrint(aStringList.get_Strings(29) + ": " + Item.StepRow.When.StatusSign, RowFrame.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                            Report.TextPrint(aStringList.get_Strings(30) + ": " + Item.StepRow.When.Referens, RowFrame.get_Cells(3).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont), TTabAlignment.taLeftAlignment);
                                        }

                                        Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                        // Append the help text.
                                        if (!string.IsNullOrEmpty(Item.StepRow.StepModel.Text) && RePaths.Units.RePaths.GetIncludeHelpTextWorkpaper())
                                        {
                                            Report.NewRow(TRowSpacing.rsSpace2, 6);
                                            Report.LongTextPrint(Item.StepRow.StepModel.Text, RowFrame.get_Cells(0).EndPosition, RowFrame.get_Cells(5).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont));
                                            Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                        }

                                        // Print the note.
                                        if (!string.IsNullOrEmpty(Item.StepRow.When.Note) && (aStringList.Count > 31))
                                        {
                                            Report.NewRow(TRowSpacing.rsSpace2, 6);
                                            Report.TextPrint(aStringList.get_Strings(31), RowFrame.get_Cells(0).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaItalicFont), TTabAlignment.taLeftAlignment);
                                            Report.NewRow(TRowSpacing.rsSpace2, 14);
                                            Report.LongTextPrint(Item.StepRow.When.Note, RowFrame.get_Cells(0).EndPosition, RowFrame.get_Cells(5).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.aaPlainFont));
                                            Report.NewRow(TRowSpacing.rsNoExtraSpace);
                                        }

                                        // Every printed step row ends with this space row,
                                        // whatever details it had.
                                        Report.NewRow(TRowSpacing.rsSpace2, 6);
                                    }
                                }

                                // Closes the page-break span opened at the start of this item.
                                Report.NoPgBreakEnd();
                            }
                        }

                        // This space row prints after the list whether or not any step was
                        // printed.
                        Report.NewRow(TRowSpacing.rsSpace2, 6);
                    }
                    finally
                    {
                        // The step list is freed even if printing a step throws.
                        StepItemList.Free();
                    }
                }
                finally
                {
                    RowFrame.Free();
                }
            }
        }

        /// <summary>
        /// Forwards to the static printer with the workPaperPrototype context, so all output goes
        /// to the Report argument.
        /// </summary>
        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(TPrintWorkPaper.PrintContext.workPaperPrototype, BasicAddress, MvFormItemMd, Report);
        }

        /// <summary>
        /// Adds no state of its own; every argument goes to the TAuditMvPrintout base constructor.
        /// </summary>
        public TPrintWorkPaper(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
