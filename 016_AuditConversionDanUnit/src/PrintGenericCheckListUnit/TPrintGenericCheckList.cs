#nullable disable

using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Runtime.InteropServices;

namespace PrintGenericCheckListUnit
{
    public partial class TPrintGenericCheckList : AuditPrint.TAuditMvPrintout
    {
        public TPrintGenericCheckList(
          string ReportName,
          BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          string FormAddress)
          : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>
        /// Forwards to the static routine with the shared genericCheckListPrototype as Self; the
        /// shown static methods only pass Self along and never read it.
        /// </summary>
        public override void PrintBodyContent(
          string BasicAddress,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report)
        {
            TPrintGenericCheckList.PrintBodyContentToReport(TPrintGenericCheckList.GenericCheckListFactory.genericCheckListPrototype, BasicAddress, MvFormItemMd, Report);
        }

        internal static void PrintBodyContentToReport(
          TPrintGenericCheckList.GenericCheckListFactory Self,
          string BasicAddress,
          MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report)
        {
            // Holds the label lines read from the text file; it is freed in the finally block, so
            // it exists only while the grid and memos print.
            TStringList Strings = new TStringList();
            try
            {
                MvModelUnit.ModelNode FormMd = Report.ModelManager.GetModelWithAddress(BasicAddress);
                // More than five lines are required because PrintGrid reads indices 0 through 5.
                // If the file read fails, the file is too short, or the address yields no model,
                // the grid and memos are skipped and only the trailing spacing and attachments
                // print.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(Strings, "GenericCheckList.txt") && (Strings.Count > 5) && (FormMd != null))
                {
                    TPrintGenericCheckList.PrintGrid(Self, FormMd, Report, Strings);
                    TPrintGenericCheckList.PrintMemo(Self, FormMd, "note-caption", "note", Report);
                    TPrintGenericCheckList.PrintMemo(Self, FormMd, "conclusion-caption", "conclusion", Report);
                }
            }
            finally
            {
                // FreeAndNil takes a ref object, so the list goes through an object-typed local
                // and comes back as null through the as-cast.
                object StringsObject = Strings;
                SysUtils.FreeAndNil(ref StringsObject);
                Strings = StringsObject as TStringList;
            }

            // Runs after the finally, so the two-row gap and attachment list appear even when the
            // checklist body was skipped.
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsTwo);
            Report.PrintAttachmentList(MvFormItemMd);
        }

        internal static void PrintGrid(
            TPrintGenericCheckList.GenericCheckListFactory Self,
            MvModelUnit.ModelNode FormMd,
            AuditPrint.TAuditMvPrintout Report,
            TStringList aStringList)
        {
            string DescribText;
            MvModelUnit.TGridMd ChecklistMd;
            MvModelUnit.TColMd AddedColMd;
            MvModelUnit.TColMd CaptionColMd;
            MvModelUnit.TColMd AnswerColMd;
            MvModelUnit.TColMd NoteColMd;
            // A one-cell frame ending at position 160 with gray level 15, drawn under the first
            // line of rows whose "menu" flag is set; it is freed in the outer finally.
            CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
            try
            {
                RowFrame.Columns = 1;
                RowFrame.get_Cells(0).GrayBackground = 15;
                RowFrame.get_Cells(0).EndPosition = 160;
                // The casts assume the form has a "checklist" grid with menu, caption, answer and
                // col-note columns; the column values below are cast to TStrMd or TBoolMd per row.
                ChecklistMd = (MvModelUnit.TGridMd)FormMd.FindModel("checklist", false);
                AddedColMd = (MvModelUnit.TColMd)ChecklistMd.FindModel("menu", false);
                CaptionColMd = (MvModelUnit.TColMd)ChecklistMd.FindModel("caption", false);
                AnswerColMd = (MvModelUnit.TColMd)ChecklistMd.FindModel("answer", false);
                NoteColMd = (MvModelUnit.TColMd)ChecklistMd.FindModel("col-note", false);
                // The header positions 0, 110 and 125 line up with the data layout below: the
                // caption wraps between 0 and 105, the answer sits at 110, and the note wraps
                // between 125 and 160.
                Report.TextPrint(aStringList.get_Strings(0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormSubHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                Report.TextPrint(aStringList.get_Strings(1), 110.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormSubHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                Report.TextPrint(aStringList.get_Strings(2), 125.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormSubHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                int FromO = 0;
                // Row indices run from 0 to RowCount - 1; with zero rows NumInt is -1 and the
                // guard skips the loop entirely.
                int NumInt = ChecklistMd.RowCount() - 1;
                int i = FromO;
                if (NumInt >= i)
                {
                    // The do-while stops when i reaches one past the last index, so it covers
                    // 0..NumInt inclusive.
                    int toInclusive = NumInt + 1;
                    do
                    {
                        MemoTextSplitUnit.TMemoLines LeftLines = Report.LongTextSplit(((MvModelUnit.TStrMd)CaptionColMd.get_Value(i)).Value, 0.0, 105.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), false);
                        MemoTextSplitUnit.TMemoLines RightLines = Report.LongTextSplit(((MvModelUnit.TStrMd)NoteColMd.get_Value(i)).Value, 125.0, 160.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), false);
                        try
                        {
                            FromO = (int)checked((long)System.Math.Round((double)Elrevia.Vcl.Units.Math.Max(LeftLines.Count, RightLines.Count)) - 1L);
                            int FromO1 = 0;
                            int NumInt1 = FromO;
                            int j = FromO1;
                            if (NumInt1 >= j)
                            {
                                int toInclusive1 = NumInt1 + 1;
                                do
                                {
                                    // Blank text keeps the column position when this side has
                                    // fewer wrapped lines than the other.
                                    DescribText = "";
                                    if (j < LeftLines.Count)
                                        DescribText = LeftLines.get_Items(j).JustGetText();
                                    Report.TextPrint(DescribText, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), ReportTypesUnit.TTabAlignment.ttaLeft);
                                    if (j == 0)
                                    {
                                        string aText = ((MvModelUnit.TStrMd)AnswerColMd.get_Value(i)).Value;
                                        if (SysUtils.SameText(aText, "yes"))
                                            aText = aStringList.get_Strings(3);
                                        else if (SysUtils.SameText(aText, "no"))
                                            aText = aStringList.get_Strings(4);
                                        else
                                            aText = SysUtils.SameText(aText, "na") ? aStringList.get_Strings(5) : " ";
                                        Report.TextPrint(aText, 110.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), ReportTypesUnit.TTabAlignment.ttaLeft);
                                    }
                                    DescribText = "";
                                    if (j < RightLines.Count)
                                        DescribText = RightLines.get_Items(j).JustGetText();
                                    Report.TextPrint(DescribText, 125.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), ReportTypesUnit.TTabAlignment.ttaLeft);
                                    // The frame goes only under the first physical line of a
                                    // flagged row; continuation lines get a plain row.
                                    if (((MvModelUnit.TBoolMd)AddedColMd.get_Value(i)).Value && j == 0)
                                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle, RowFrame);
                                    else
                                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                                    ++j;
                                }
                                while (j != toInclusive1);
                            }
                        }
                        finally
                        {
                            // Both split-line lists are freed even if printing throws, and before
                            // the next row allocates new ones.
                            object LeftLinesObject = LeftLines;
                            SysUtils.FreeAndNil(ref LeftLinesObject);
                            LeftLines = LeftLinesObject as MemoTextSplitUnit.TMemoLines;
                            object RightLinesObject = RightLines;
                            SysUtils.FreeAndNil(ref RightLinesObject);
                            RightLines = RightLinesObject as MemoTextSplitUnit.TMemoLines;
                        }
                        // An extra single row after each checklist entry separates it from the
                        // next.
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
                        ++i;
                    }
                    while (i != toInclusive);
                }
            }
            finally
            {
                RowFrame.Free();
            }
        }

        /// <summary>
        /// Prints an optional sub-header caption and an optional wrapped memo, each looked up by
        /// address on the form node; a missing model skips that part. The memo wraps from 0 to 160,
        /// the same width as the grid.
        /// </summary>
        internal static void PrintMemo(
            TPrintGenericCheckList.GenericCheckListFactory Self,
            MvModelUnit.ModelNode FormMd,
            [In] string CaptionAddr,
            [In] string MemoAddr,
            AuditPrint.TAuditMvPrintout Report)
        {
            // Opens a field block that AnythingInFieldsEnd closes at the end of this method, so
            // both calls must stay paired around every print step here.
            Report.AnythingInFieldsBegin();
            Report.NewRow(ReportTypesUnit.TRowSpacing.rsTwo);
            MvModelUnit.TStrMd mdAs = (MvModelUnit.TStrMd)FormMd.FindModel(CaptionAddr, false);
            if (mdAs != null)
            {
                Report.TextPrint(mdAs.Value, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormSubHeader), ReportTypesUnit.TTabAlignment.ttaLeft);
                Report.NewRow(ReportTypesUnit.TRowSpacing.rsSingle);
            }
            mdAs = (MvModelUnit.TStrMd)FormMd.FindModel(MemoAddr, false);
            if (mdAs != null)
                Report.LongTextPrint(mdAs.Value, 0.0, 160.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.fsFormRow), ReportTypesUnit.TRowSpacing.rsSingle, 0);
            Report.AnythingInFieldsEnd();
        }
    }
}
