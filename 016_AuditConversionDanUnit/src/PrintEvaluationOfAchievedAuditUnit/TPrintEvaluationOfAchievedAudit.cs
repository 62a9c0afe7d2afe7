/*
 * Prints the body of the evaluation-of-achieved-audit section. The checklist grid under the base
 * address is printed as a question/yes-no/comment table, followed by a conclusion memo and the
 * attachment list. The memo's caption is read from EvaluationOfAchievedAudit.txt. The static
 * constructor forces the unit class's initializer to run first.
 */
using Elrevia.Delphi;
using MvModelUnit;
using AuditStorageUnit;
using AuditPrint.Units;
using Elrevia.Vcl;

namespace PrintEvaluationOfAchievedAuditUnit
{
  public partial class TPrintEvaluationOfAchievedAudit : AuditPrint.TAuditMvPrintout
  {
    internal static void PrintBodyContentToReport(TPrintEvaluationOfAchievedAudit.EvaluationOfAchievedAuditFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      Elrevia.Vcl.TStringList lStrings = new Elrevia.Vcl.TStringList();
      try
      {
        AuditPrint.Units.AuditPrint.FillStringListFromFile(lStrings, "EvaluationOfAchievedAudit.txt");
        // The address is BasicAddress + "/checklist", since '/' & 0xff is still '/'.
        TGridMd lModel = (TGridMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "checklist");
        TColMd lquestion = (TColMd)lModel.GetModelWithAddress("caption");
        TColMd lanswer = (TColMd)lModel.GetModelWithAddress("answer");
        TColMd lcol_note = (TColMd)lModel.GetModelWithAddress("col-note");
        // The table prints only if the answer or note column holds data. The grid's row count
        // bounds the rows.
        if (!lanswer.IsEmptyColumn() || !lcol_note.IsEmptyColumn())
          Report.PrintQuestionYesNoCommentTable(lquestion, lanswer, lcol_note, lModel.RowCount());
        string lValue = ((MvModelUnit.TStrMd)((TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "conclusion")).Value;
        // An empty or null conclusion, or a caption file with no lines, suppresses the memo.
        if (lStrings.Count > 0 && !string.IsNullOrEmpty(lValue))
          Report.PrintMemo(lStrings.get_Strings(0), lValue);
      }
      finally
      {
        lStrings.Free();
      }
      // This runs outside the try block, so it is skipped if the body threw, but it does not
      // depend on the memo being printed.
      Report.PrintAttachmentList(MvFormItemMd);
    }

    public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      TPrintEvaluationOfAchievedAudit.PrintBodyContentToReport(TPrintEvaluationOfAchievedAudit.EvaluationOfAchievedAuditFactory.evaluationOfAchievedAuditPrototype, BasicAddress, MvFormItemMd, Report);
    }

    static TPrintEvaluationOfAchievedAudit()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintEvaluationOfAchievedAuditUnit.Units.PrintEvaluationOfAchievedAuditUnit).TypeHandle);
    }
    public TPrintEvaluationOfAchievedAudit(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }
}
