/*
 * Prints the two review-of-accounts sections. The head section prints the "checklisten" grid as a
 * question/yes-no/comment table plus a conclusion memo. The main section prints the "checklist"
 * grid as an action/note table plus note and conclusion memos. Both read captions from their own
 * text file, free the list in a finally block, and then print the attachment list. The static
 * constructors force the unit class's initializer to run first.
 */
using Elrevia.Delphi;
using MvModelUnit;
using AuditStorageUnit;
using AuditPrint.Units;
using Elrevia.Vcl;

namespace PrintReviewAccountsUnit
{
  public partial class TPrintReviewAccountsHead : AuditPrint.TAuditMvPrintout
  {
    internal static void PrintBodyContentToReport(TPrintReviewAccountsHead.ReviewAccountsHeadFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      Elrevia.Vcl.TStringList lStrings = new Elrevia.Vcl.TStringList();
      try
      {
        AuditPrint.Units.AuditPrint.FillStringListFromFile(lStrings, "ReviewAccountsHead.txt");
        TGridMd lModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "checklisten");
        TColMd lquestion = (TColMd)lModel.GetModelWithAddress("caption");
        TColMd lanswer = (TColMd)lModel.GetModelWithAddress("answer");
        TColMd lcol_note = (TColMd)lModel.GetModelWithAddress("col-note");
        // The table is skipped when both the answer and the note column are empty.
        if (!lanswer.IsEmptyColumn() || !lcol_note.IsEmptyColumn())
          Report.PrintQuestionYesNoCommentTable(lquestion, lanswer, lcol_note, lModel.RowCount());
        string lValue = ((MvModelUnit.TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "conclusion")).Value;
        // The memo needs a caption line and a non-empty conclusion.
        if (lStrings.Count > 0 && !string.IsNullOrEmpty(lValue))
          Report.PrintMemo(lStrings.get_Strings(0), lValue);
      }
      finally
      {
        lStrings.Free();
      }
      Report.PrintAttachmentList(MvFormItemMd);
    }

    public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      TPrintReviewAccountsHead.PrintBodyContentToReport(TPrintReviewAccountsHead.ReviewAccountsHeadFactory.reviewAccountsHeadPrototype, BasicAddress, MvFormItemMd, Report);
    }

    static TPrintReviewAccountsHead()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintReviewAccountsUnit.Units.PrintReviewAccountsUnit).TypeHandle);
    }
    public TPrintReviewAccountsHead(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }

  public partial class TPrintReviewAccounts : AuditPrint.TAuditMvPrintout
  {
    internal static void PrintBodyContentToReport(TPrintReviewAccounts.ReviewAccountsFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      Elrevia.Vcl.TStringList lStrings = new Elrevia.Vcl.TStringList();
      try
      {
        AuditPrint.Units.AuditPrint.FillStringListFromFile(lStrings, "ReviewAccounts.txt");
        TGridMd lModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "checklist");
        TColMd lquestion = (TColMd)lModel.GetModelWithAddress("caption");
        TColMd lanswer = (TColMd)lModel.GetModelWithAddress("answer");
        TColMd lcol_note = (TColMd)lModel.GetModelWithAddress("col-note");
        // This section uses the action/note table layout rather than the question/yes-no/comment
        // layout of the head section. The same emptiness rule applies.
        if (!lanswer.IsEmptyColumn() || !lcol_note.IsEmptyColumn())
          Report.PrintAuditActionControlledByNoteTable(lquestion, lanswer, lcol_note, lModel.RowCount());
        string lValue = ((MvModelUnit.TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "note")).Value;
        if (lStrings.Count > 0 && !string.IsNullOrEmpty(lValue))
          Report.PrintMemo(lStrings.get_Strings(0), lValue);
        lValue = ((MvModelUnit.TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "conclusion")).Value;
        // The second caption line is required. A one-line file prints at most the note memo.
        if (lStrings.Count > 1 && !string.IsNullOrEmpty(lValue))
          Report.PrintMemo(lStrings.get_Strings(1), lValue);
      }
      finally
      {
        lStrings.Free();
      }
      // Reached only if nothing in the try block threw.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      TPrintReviewAccounts.PrintBodyContentToReport(TPrintReviewAccounts.ReviewAccountsFactory.reviewAccountsPrototype, BasicAddress, MvFormItemMd, Report);
    }

    /// <summary>
    /// Both classes in this file trigger the same unit initializer, and it runs only once however
    /// many types request it.
    /// </summary>
    static TPrintReviewAccounts()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintReviewAccountsUnit.Units.PrintReviewAccountsUnit).TypeHandle);
    }
    public TPrintReviewAccounts(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }
}
