/*
 * Prints the body of the events and observations planning form, with captions read from
 * EventsAndObservationsPlanning.txt. A boolean model chooses between printing the user's own text
 * as one memo and printing seven caption-and-value blocks taken from last year's summary review.
 * Observations from previous audits follow as a memo when present, and the form's attachment list
 * is printed last in every case.
 */
using System;
using Elrevia.Vcl;
using AuditPrint;
using static AuditPrint.Units.AuditPrint;
using BaseAppStorageUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvSummaryReviewUnit;
using ReTypes;

namespace PrintPlanningUnit
{
public partial class TPrintEventsAndObservationsPlanning : TAuditMvPrintout
{
    /// <summary>
    /// Static worker called by PrintBodyContent with the shared EventsPlanningHost instance.
    /// </summary>
    internal static void PrintBodyContentToReport(TPrintEventsAndObservationsPlanning.EventsPlanningHost Self, String BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
    {
      TStringList TextLines = null;

      try
      {
        TextLines = new TStringList();

        // If the caption file cannot be read, the body is skipped and only the attachment list is
        // printed.
        if (FillStringListFromFile(TextLines, "EventsAndObservationsPlanning.txt"))
        {
          TCaptionValueBox CaptionValueBox;

          // When editnotes is set, the own-text memo under caption 0 replaces all of the last-year
          // review blocks.
          if (((TBoolMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "editnotes")).Value)
          {
            Report.PrintMemo(TextLines.get_Strings(0), ((TStrMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "own-text")).Value);
          }
          else
          {
            // Otherwise caption 0 is printed as a heading above the review blocks.
            Report.TextPrint(TextLines.get_Strings(0), 0.0, CnvFontAlias(TAuditFontAlias.aft_ValueName));
            Report.NewRow();

            // Each block fetches a caption and a string value from last year's summary review
            // through the shared ReviewLookup. The caption and value are printed on separate
            // lines, wrapped between the left and right margins, then a new row follows. The seven
            // lookups run in a fixed order.
            CaptionValueBox = TMvSummaryReviewModel.GetSummationLastYear(TMvSummaryReviewModel.ReviewLookup.Instance, Report.AppStorageUnit);

            Report.LongTextPrint(CaptionValueBox.Caption + "\r\n" + CaptionValueBox.StrValue, 0.0, Report.GlueToRightMargin(), CnvFontAlias(TAuditFontAlias.aft_Normal));
            Report.NewRow();

            CaptionValueBox = TMvSummaryReviewModel.GetConclusionOfRiskMemoLastYear(TMvSummaryReviewModel.ReviewLookup.Instance, Report.AppStorageUnit);

            Report.LongTextPrint(CaptionValueBox.Caption + "\r\n" + CaptionValueBox.StrValue, 0.0, Report.GlueToRightMargin(), CnvFontAlias(TAuditFontAlias.aft_Normal));
            Report.NewRow();

            CaptionValueBox = TMvSummaryReviewModel.GetMinutesLastYear(TMvSummaryReviewModel.ReviewLookup.Instance, Report.AppStorageUnit);

            Report.LongTextPrint(CaptionValueBox.Caption + "\r\n" + CaptionValueBox.StrValue, 0.0, Report.GlueToRightMargin(), CnvFontAlias(TAuditFontAlias.aft_Normal));
            Report.NewRow();

            CaptionValueBox = TMvSummaryReviewModel.GetUpdateLastYear(TMvSummaryReviewModel.ReviewLookup.Instance, Report.AppStorageUnit);

            Report.LongTextPrint(CaptionValueBox.Caption + "\r\n" + CaptionValueBox.StrValue, 0.0, Report.GlueToRightMargin(), CnvFontAlias(TAuditFontAlias.aft_Normal));
            Report.NewRow();

            CaptionValueBox = TMvSummaryReviewModel.GetMeetingNotesLastYear(TMvSummaryReviewModel.ReviewLookup.Instance, Report.AppStorageUnit);

            Report.LongTextPrint(CaptionValueBox.Caption + "\r\n" + CaptionValueBox.StrValue, 0.0, Report.GlueToRightMargin(), CnvFontAlias(TAuditFontAlias.aft_Normal));
            Report.NewRow();

            CaptionValueBox = TMvSummaryReviewModel.GetSummaryMemoLastYear(TMvSummaryReviewModel.ReviewLookup.Instance, Report.AppStorageUnit);

            Report.LongTextPrint(CaptionValueBox.Caption + "\r\n" + CaptionValueBox.StrValue, 0.0, Report.GlueToRightMargin(), CnvFontAlias(TAuditFontAlias.aft_Normal));
            Report.NewRow();

            CaptionValueBox = TMvSummaryReviewModel.GetConclusionLastYear(TMvSummaryReviewModel.ReviewLookup.Instance, Report.AppStorageUnit);

            Report.LongTextPrint(CaptionValueBox.Caption + "\r\n" + CaptionValueBox.StrValue, 0.0, Report.GlueToRightMargin(), CnvFontAlias(TAuditFontAlias.aft_Normal));
            Report.NewRow();
          }

          // Adds a blank row after either branch, before the observations memo.
          Report.NewRow();

          // The observations memo is printed only when caption 1 exists and the text is non-empty.
          string ObservationsText = ((TStrMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "observations-previous-audits-text")).Value;
          if ((TextLines.Count > 1) && !string.IsNullOrEmpty(ObservationsText))
            Report.PrintMemo(TextLines.get_Strings(1), ObservationsText);
        }
      }
      finally
      {
        TextLines.Free();
      }
      // Printed after TextLines is freed, and also when the caption file could not be read.
      Report.PrintAttachmentList(MvFormItemMd);
    }

  static TPrintEventsAndObservationsPlanning()
  {
    // Makes sure the static initialisation of PrintPlanningUnit.Units.PrintPlanningUnit has run
    // before this class is used.
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintPlanningUnit.Units.PrintPlanningUnit).TypeHandle);
  }
  
  /// <summary>
  /// Override hook that passes EventsPlanningHost.Instance as Self to the static worker.
  /// </summary>
  public override void PrintBodyContent(String BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report) { 
    PrintBodyContentToReport(EventsPlanningHost.Instance, BasicAddress, MvFormItemMd, Report);
  } // PrintBodyContent
  public TPrintEventsAndObservationsPlanning(String ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, String FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
  {
  } // TPrintEventsAndObservationsPlanning.Create
} // TPrintEventsAndObservationsPlanning
}
