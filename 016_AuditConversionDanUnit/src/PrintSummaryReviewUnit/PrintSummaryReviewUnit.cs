/*
 * Prints two summary-review forms into audit reports. The Head report loads SummaryReviewHead.txt,
 * prints a checklist titled with the first label, then the form's conclusion memo if it has text.
 * The OneDoc report loads its own label file and may print a block of texts gathered from planning
 * and company-description models. It then prints memos read from child addresses under the form's
 * base address, with two formatted lists, the inherent specific risks and the "when" list, placed
 * between them. Each heading is chosen by index into the loaded label list, mostly guarded by a
 * Count check. Both overrides forward to static methods with a prototype, free the label list in a
 * finally block, and end with the attachment list.
 */
#nullable disable

using Elrevia.Vcl;
using System.Runtime.InteropServices;

namespace PrintSummaryReviewUnit
{
    public partial class TPrintSummaryReviewHead : AuditPrint.TAuditMvPrintout
    {
        public TPrintSummaryReviewHead(
          string ReportName,
          BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          string FormAddress)
          : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public override void PrintBodyContent(
          string BasicAddress,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report)
        {
            // Forwards to the static routine with the shared summaryReviewHeadPrototype as Self;
            // Self is not read there.
            TPrintSummaryReviewHead.PrintBodyContentToReport(TPrintSummaryReviewHead.SummaryReviewHeadContext.summaryReviewHeadPrototype, BasicAddress, MvFormItemMd, Report);
        }

        public static void PrintBodyContentToReport(
          TPrintSummaryReviewHead.SummaryReviewHeadContext Self,
          string BasicAddress,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report)
        {
            TStringList Strings = new TStringList();
            string aText = "";
            try
            {
                // The success result is ignored; the Count checks below cover a failed or short
                // read.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(Strings, "SummaryReviewHead.txt");
                // The checklist prints only when the first label line exists to serve as its
                // title.
                if (Strings.Count > 0)
                    Report.PrintCheckList(Strings.get_Strings(0), MvFormItemMd);
                // The conclusion model's value is read even when the label file is empty, so a
                // memo needs both a second label line and non-empty text.
                aText = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion")).Value;
                if (Strings.Count > 1 && !string.IsNullOrEmpty(aText))
                    Report.PrintMemo(Strings.get_Strings(1), aText);
            }
            finally
            {
                Strings.Free();
            }
            // Runs after the finally, so attachments are listed even when nothing else printed.
            Report.PrintAttachmentList(MvFormItemMd);
        }
    }
}

namespace PrintSummaryReviewUnit
{
    // SummaryReviewPrintState (holds the report for PrintTextIfNotEmpty, which receives it by
    // reference) is declared once, in MvNavigationTreeUnit/UNavigationTreeUnit.cs.

    public partial class TPrintSummaryReviewOneDoc : AuditPrint.TAuditMvPrintout
    {
        public TPrintSummaryReviewOneDoc(
          string ReportName,
          BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          string FormAddress)
          : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public override void PrintBodyContent(
          string BasicAddress,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report)
        {
            // Forwards to the static routine with the shared summaryReviewOneDocPrototype as Self;
            // Self is not read there.
            TPrintSummaryReviewOneDoc.PrintBodyContentToReport(TPrintSummaryReviewOneDoc.SummaryReviewOneDocContext.summaryReviewOneDocPrototype, BasicAddress, MvFormItemMd, Report);
        }

        public static void PrintBodyContentToReport(
          TPrintSummaryReviewOneDoc.SummaryReviewOneDocContext Self,
          string BasicAddress,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report)
        {
            TStringList Strings = new TStringList();
            // The cast assumes the report's storage is a TAuditStorageUnit; the
            // company-description, planning, risk and review lookups below all take this storage.
            AuditStorageUnit.TAuditStorageUnit Storage = (AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit;
            try
            {
                AuditPrint.Units.AuditPrint.FillStringListFromFile(Strings, "SummeryReviewOneDoc.txt");
                string str;
                ReTypes.TCaptionValueBox CaptionValue;
                // The block runs when at least one of three texts is non-null and non-empty:
                // bookkeeping principles, the irregularity-and-errors conclusion, or the
                // summary-planning text. Each is fetched twice, once for the null check and once
                // for StrValue. The planning description is not part of this test, so it prints
                // only alongside one of the other three.
                if (MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.GetAllBookKText(MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.BookkeepingPrinciplesModelId, Storage) != null && !string.IsNullOrEmpty(MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.GetAllBookKText(MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.BookkeepingPrinciplesModelId, Storage).StrValue) || MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetConclusionText(Storage, MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.IrregularityAndErrorsModelId.HardCodedFormId(), "") != null && !string.IsNullOrEmpty(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetConclusionText(Storage, MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.IrregularityAndErrorsModelId.HardCodedFormId(), "").StrValue) || MvPlanningUnit.TMvPlanningModel.GetSummaryText(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, Storage, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.SummaryPlanningModelId.HardCodedFormId(), "") != null && !string.IsNullOrEmpty(MvPlanningUnit.TMvPlanningModel.GetSummaryText(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, Storage, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.SummaryPlanningModelId.HardCodedFormId(), "").StrValue))
                {
                    // Label index 9 is the block heading, followed by two single rows before the
                    // memos.
                    Report.TextPrint(Strings.get_Strings(9), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormSubHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                    // Each of the four texts below prints as a caption-plus-memo only when its
                    // value is non-empty, so a block can show anywhere from one to four memos.
                    CaptionValue = MvPlanningUnit.TMvPlanningModel.GetDescriptionText(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, Storage);
                    if (CaptionValue != null && !string.IsNullOrEmpty(CaptionValue.StrValue))
                        Report.PrintMemo(CaptionValue.Caption, CaptionValue.StrValue);
                    CaptionValue = MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.GetAllBookKText(MvCompanyDescriptionUnit.TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.BookkeepingPrinciplesModelId, Storage);
                    if (CaptionValue != null && !string.IsNullOrEmpty(CaptionValue.StrValue))
                        Report.PrintMemo(CaptionValue.Caption, CaptionValue.StrValue);
                    // The last argument here differs from the empty string passed in the condition
                    // above; the value is passed through as written.
                    CaptionValue = MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetConclusionText(Storage, MvCompanyDescriptionUnit.TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.IrregularityAndErrorsModelId.HardCodedFormId(), "Vurdering af risiko for besvigelse");
                    if (CaptionValue != null && !string.IsNullOrEmpty(CaptionValue.StrValue))
                        Report.PrintMemo(CaptionValue.Caption, CaptionValue.StrValue);
                    CaptionValue = MvPlanningUnit.TMvPlanningModel.GetSummaryText(MvPlanningUnit.TMvPlanningModel.PlanningKind.PlanningModelId, Storage, MvPlanningUnit.TMvSummaryPlanningModel.SummaryPlanningKind.SummaryPlanningModelId.HardCodedFormId(), "Revisionsstrategi/sammenfatning");
                    if (CaptionValue != null && !string.IsNullOrEmpty(CaptionValue.StrValue))
                        Report.PrintMemo(CaptionValue.Caption, CaptionValue.StrValue);
                }
                // Label indices do not follow print order. Summation uses 0, affirmation 1,
                // changes 8, risk conclusion 2, minutes 3, update 4, meeting notes 7, summary 5
                // and conclusion 6. Each memo needs Count above its index and non-empty text.
                str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "summation-memo"))).Value;
                if (Strings.Count > 0 && !string.IsNullOrEmpty(str))
                    Report.PrintMemo(Strings.get_Strings(0), str);
                str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "affirmation-memo"))).Value;
                if (Strings.Count > 1 && !string.IsNullOrEmpty(str))
                    Report.PrintMemo(Strings.get_Strings(1), str);
                // The changes memo, like the meeting notes below, is read only after confirming
                // the model exists. The other memos cast and read Value directly.
                if (Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "changes-memo") != null)
                {
                    str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "changes-memo"))).Value;
                    if (Strings.Count > 8 && !string.IsNullOrEmpty(str))
                        Report.PrintMemo(Strings.get_Strings(8), str);
                }
                TStringList Strings1;
                Strings1 = new TStringList();
                try
                {
                    // Fills Strings1 with inherent specific risks across the group-sorted form
                    // list. Lines starting with "** " act as sub-headers in the printing loop
                    // below.
                    RiskFrameUnit.TRisk_Frame.GetRisksByRiskTypeStrList(Storage, ReTypes.TRiskTypes.rtInherentSpecRisk, MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(Storage), "", true, "").FillControl(Storage, Strings1, false, true, true, false, true);
                    if (Strings1.Count > 0)
                    {
                        // Label index 11 heads the risk list.
                        Report.TextPrint(Strings.get_Strings(11), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        int NumInt = Strings1.Count - 1;
                        int i = 0;
                        if (NumInt >= i)
                        {
                            int toInclusive = NumInt + 1;
                            do
                            {
                                // Pos returns 1 only when the line starts with "** ". A 6-unit gap
                                // goes before every sub-header except the first, and Substring(3)
                                // strips the prefix, so "** Sales" prints as "Sales".
                                if (Elrevia.Delphi.Units.System.Pos("** ", Strings1.get_Strings(i)) == 1)
                                {
                                    if (i != 0)
                                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, null);
                                    str = Strings1.get_Strings(i);
                                    str = str.Substring(3);
                                    Report.TextPrint(str, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormSubHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                                }
                                else
                                    Report.LongTextPrint(Strings1.get_Strings(i), 0.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), ReportTypesUnit.TRowSpacing.rsSingle, 0);
                                ++i;
                            }
                            while (i != toInclusive);
                        }
                        // A custom 23-unit gap closes the list; the empty branch ends with the
                        // same gap after reprinting empty lines.
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, null);
                    }
                    else
                    {
                        Report.RePrintEmptyLines();
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, null);
                    }
                }
                finally
                {
                    Strings1.Free();
                }
                // A fresh list is needed because the previous one was freed in the finally above.
                Strings1 = new TStringList();
                try
                {
                    // Fills the list for the "when" section, which is printed with the same
                    // sub-header and wrapping rules under label index 12.
                    MvSummaryReviewUnit.TMvSummaryReviewModel.GetWhenList_SR_StrList(MvSummaryReviewUnit.TMvSummaryReviewModel.ReviewLookup.SummaryReviewModelId, Storage, Strings1, false, false);
                    if (Strings1.Count > 0)
                    {
                        Report.TextPrint(Strings.get_Strings(12), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        int NumInt = Strings1.Count - 1;
                        int i = 0;
                        if (NumInt >= i)
                        {
                            int toInclusive = NumInt + 1;
                            do
                            {
                                if (Elrevia.Delphi.Units.System.Pos("** ", Strings1.get_Strings(i)) == 1)
                                {
                                    if (i != 0)
                                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, null);
                                    str = Strings1.get_Strings(i);
                                    str = str.Substring(3);
                                    Report.TextPrint(str, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormSubHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                                }
                                else
                                    Report.LongTextPrint(Strings1.get_Strings(i), 0.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), ReportTypesUnit.TRowSpacing.rsSingle, 0);
                                ++i;
                            }
                            while (i != toInclusive);
                        }
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, null);
                    }
                    else
                    {
                        Report.RePrintEmptyLines();
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, null);
                    }
                }
                finally
                {
                    Strings1.Free();
                }
                str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusionofrisk-memo"))).Value;
                if (Strings.Count > 2 && !string.IsNullOrEmpty(str))
                    Report.PrintMemo(Strings.get_Strings(2), str);
                str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "minutes-memo"))).Value;
                if (Strings.Count > 3 && !string.IsNullOrEmpty(str))
                    Report.PrintMemo(Strings.get_Strings(3), str);
                str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "update-memo"))).Value;
                if (Strings.Count > 4 && !string.IsNullOrEmpty(str))
                    Report.PrintMemo(Strings.get_Strings(4), str);
                if (Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "meeting-notes") != null)
                {
                    str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "meeting-notes"))).Value;
                    if (Strings.Count > 7 && !string.IsNullOrEmpty(str))
                        Report.PrintMemo(Strings.get_Strings(7), str);
                }
                str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "summary-memo"))).Value;
                if (Strings.Count > 5 && !string.IsNullOrEmpty(str))
                    Report.PrintMemo(Strings.get_Strings(5), str);
                str = ((MvModelUnit.TStrMd)(Storage.ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion-memo"))).Value;
                if (Strings.Count > 6 && !string.IsNullOrEmpty(str))
                    Report.PrintMemo(Strings.get_Strings(6), str);
            }
            finally
            {
                Strings.Free();
            }
            // Attachments print after the label list is freed, whatever sections were printed.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        /// <summary>
        /// Prints wrapped text from 0 to the right margin only when it is non-empty, then adds a
        /// 6-unit gap unless NewRow is false. Empty text prints nothing and adds no gap. The report
        /// comes from the state passed by reference.
        /// </summary>
        private static void PrintTextIfNotEmpty([In] ref SummaryReviewPrintState a, string aText, [DefaultParameterValue(true)] bool NewRow)
        {
            if (!string.IsNullOrEmpty(aText))
            {
                a.Report.LongTextPrint(aText, 0.0, a.Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow));
                if (NewRow)
                    a.Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, null);
            }
        }
    }
}
