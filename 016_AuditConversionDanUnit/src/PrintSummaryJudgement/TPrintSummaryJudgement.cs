/*
 * Prints a summary-judgement form section into an audit report. PrintBodyContent hands off to
 * PrintBodyContentToReport, which reads label strings from a text file and uses them by position.
 * It prints the top-list grid with a yes/no answer per row, then the note memo and the description
 * memo when they have text, then the bottom list's answer, and finally the attachment list. Model
 * values are read through slash-separated addresses built from the form's base address, with grid
 * cells addressed by a 1-based "[n]" suffix.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using BaseUtilsUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using CyveviaRowFrameUnit;
using MvUtilsUnit;
using MemoTextSplitUnit;
using ReportTypesUnit;
using StorageUnit;
using AppLangUnit;
using AppStorageUnit;
using AuditStorageUnit;
using PrintSummaryJudgement.Units;
using AuditPrint;
using AuditPrint.Units;

namespace PrintSummaryJudgement
{
    [TUnitName("PrintSummaryJudgement")]
    public partial class TPrintSummaryJudgement : TAuditMvPrintout
    {
        internal static void PrintBodyContentToReport(TPrintSummaryJudgement.PrintSummaryJudgementFactory Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            // The string list is freed in the finally block. If the body throws, the exception
            // propagates and the attachment list is not printed.
            TStringList StringList = new TStringList();
            try
            {
                ModelNode FormMd = Report.ModelManager.GetModelWithAddress(BasicAddress);
                // The label list is read by index: 1 and 2 are the memo headings, 3 to 5 go to the
                // bottom list, and 6 and 7 are the grid's yes/no texts.
                AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "AI_SummaryJudgement.txt");
                PrintGrid(BasicAddress, FormMd, Report, StringList);
                string fNoteOnAssignmentAndPrecondition = ((TStrMd)((TAuditStorageUnit) Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/notetext-memo")).Value;
                // The note memo comes before the description memo and needs heading index 2. Each
                // memo is skipped when its text is empty and is followed by a 6 mm gap.
                if (StringList.Count > 2 && !string.IsNullOrEmpty(fNoteOnAssignmentAndPrecondition))
                {
                    Report.PrintMemo(StringList.Strings[2], fNoteOnAssignmentAndPrecondition);
                    Report.NewRow(TRowSpacing.RSmm, 6);
                }
                string fDescriptionText = ((TStrMd)((TAuditStorageUnit) Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/descriptiontext-memo")).Value;
                if (StringList.Count > 1 && !string.IsNullOrEmpty(fDescriptionText))
                {
                    Report.PrintMemo(StringList.Strings[1], fDescriptionText);
                    Report.NewRow(TRowSpacing.RSmm, 6);
                }
                // A start index of 3 makes the bottom list use labels 3, 4 and 5.
                PrintBottomListEndless(BasicAddress, StringList, 3, Report);
            }
            finally
            {
                StringList.Free();
            }
            Report.PrintAttachmentList(MvFormItemMd);
        }

        /// <summary>
        /// Prints one block per top-list row: the wrapped label text, with the yes/no label shown
        /// on the block's first line.
        /// </summary>
        protected internal static void PrintGrid(string aBasicAddress, ModelNode FormMd, TAuditMvPrintout Report, TStringList StringList)
        {
            // A single gray-backed cell frame marks the first line of rows whose "menu" column is
            // true.
            TCyveviaRowFrame Frame = new TCyveviaRowFrame();
            try
            {
                Frame.Columns = 1;
                Frame.Cells[0].GrayBackground = 15;
                Frame.Cells[0].EndPosition = 160;
                TGridMd TopListEndless = (TGridMd)(FormMd.FindModel("toplist-endless"));
                TColMd ShowOnReportMd = (TColMd)(TopListEndless.FindModel("menu"));
                TColMd LabelTextEditMd = (TColMd)(TopListEndless.FindModel("labeltext-edit"));
                TColMd YNchkboxMd = (TColMd)(TopListEndless.FindModel("YNchkbox"));
                Report.NewRow(TRowSpacing.RS0);
                for (int RowIndex = 0; RowIndex < TopListEndless.RowCount(); ++RowIndex)
                {
                    // Wraps the row's label text into lines that fit width 105 in the body-text
                    // font.
                    TMemoLines MemoLines = Report.LongTextSplit(((TStrMd)LabelTextEditMd[RowIndex]).Value, 0, 105, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faBodyText));
                    try
                    {
                        for (int TextRowIndex = 0; TextRowIndex < MemoLines.Count; ++TextRowIndex)
                        {
                            string fString = "";
                            if (TextRowIndex < MemoLines.Count)
                                fString = MemoLines[TextRowIndex].JustGetText();
                            Report.TextPrint(fString, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faBodyText), TTabAlignment.Left);
                            // Grid cells are addressed 1-based, so RowIndex 0 reads "YNchkbox[1]".
                            string iSuffix = "[" + SysUtils.IntToStr(RowIndex+1) + "]";
                            if(TextRowIndex == 0)
                            {
                                string iString;
                                // A true checkbox prints label 6 and a false one label 7, at
                                // position 125 on the row's first text line only.
                                if (((TBoolMd)((TAuditStorageUnit) Report.AppStorageUnit).ModelManager.GetModelWithAddress(aBasicAddress + "/" + "toplist-endless" + "/" + "YNchkbox" + iSuffix)).Value)
                                    iString = StringList.Strings[6];
                                else
                                    iString = StringList.Strings[7];
                                Report.TextPrint(iString,  125, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faBodyText), TTabAlignment.Left);
                            }
                            fString = "";
                            // Only the first line of a row can get the frame. Any continuation
                            // lines use a plain row break.
                            if (((TBoolMd)ShowOnReportMd[RowIndex]).Value && (TextRowIndex == 0))
                                Report.NewRow(TRowSpacing.RS0, Frame);
                            else
                                Report.NewRow(TRowSpacing.RS0);
                        }
                    }
                    finally
                    {
                        // FreeAndNil takes its argument by reference as object, so the lines are
                        // passed through an object variable and then cast back.
                        object TempObject2 = MemoLines;
                        SysUtils.FreeAndNil(ref TempObject2);
                        MemoLines = TempObject2 as TMemoLines;
                    }
                    // Adds an extra empty row after each grid row's block.
                    Report.NewRow(TRowSpacing.RS0);
                }
            }
            finally
            {
                Frame.Free();
            }

        }

        /// <summary>
        /// Takes two labels per grid row starting at aStartStringIndex: the yes text is at
        /// 2*row+start and the no text follows it. For example, with start 3, row 1 uses labels 5
        /// and 6. A row is skipped when its pair is incomplete. The list ends with a 23 mm gap.
        /// </summary>
        protected internal static void PrintTopListEndless(string aBasicAddress, TStringList aStringList, int aStartStringIndex, TAuditMvPrintout Report)
        {
            TGridMd GridMd = (TGridMd)((TAuditStorageUnit) Report.AppStorageUnit).ModelManager.GetModelWithAddress(aBasicAddress + "/" + "toplist-endless");
            for(int RowIndex = 0; RowIndex < GridMd.RowCount(); ++RowIndex)
            {
                // GetGridCellBoolValue is given RowIndex + 1, so the row index here is 1-based.
                bool YNValue = TMvUtil.GetGridCellBoolValue(GridMd, "YNchkbox", RowIndex + 1);
                if(aStringList.Count > ((RowIndex << 1) + aStartStringIndex + 1))
                {
                    if(YNValue)
                        Report.TextPrint(aStringList.Strings[(RowIndex << 1) + aStartStringIndex], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faBodyText),TTabAlignment.Left);
                    else
                        Report.TextPrint(aStringList.Strings[(RowIndex << 1) + aStartStringIndex + 1],0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faBodyText), TTabAlignment.Left);
                    Report.NewRow(TRowSpacing.RS0);
                }
            }

            Report.NewRow(TRowSpacing.RSmm, 23);
        }

        /// <summary>
        /// Needs three labels from aStartStringIndex: a subheading, then the yes and no answer
        /// texts for the first bottom-list row. With fewer labels, nothing is printed, not even the
        /// trailing gap.
        /// </summary>
        protected internal static void PrintBottomListEndless(string aBasicAddress, TStringList aStringList, int aStartStringIndex, TAuditMvPrintout Report)
        {
            if (aStringList.Count > (aStartStringIndex + 2))
            {
                Report.TextPrint(aStringList.Strings[aStartStringIndex], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faSubHeading2), TTabAlignment.Left);
                Report.NewRow(TRowSpacing.RS0);
                if(((TBoolMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(aBasicAddress + "/" + "bottomlist-endless" + "/" + "YNchkbox" + "[1]")).Value)
                    Report.TextPrint(aStringList.Strings[aStartStringIndex+1], 0,AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faBodyText), TTabAlignment.Left);
                else
                    Report.TextPrint(aStringList.Strings[aStartStringIndex+2],0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.faBodyText), TTabAlignment.Left);
                Report.NewRow(TRowSpacing.RS0);
                Report.NewRow(TRowSpacing.RSmm, 23);
            }
        }

        /// <summary>
        /// Passes the factory's shared Instance and the same arguments to the static printing
        /// routine.
        /// </summary>
        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(TPrintSummaryJudgement.PrintSummaryJudgementFactory.Instance, BasicAddress, MvFormItemMd, Report);
        }

        public TPrintSummaryJudgement(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base( ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
