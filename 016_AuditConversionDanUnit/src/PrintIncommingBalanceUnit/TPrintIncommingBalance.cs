/*
 * Prints the incoming-balance section: a description memo and a conclusion memo read from the
 * model under the base address, labelled by the first two lines of IncommingBalance.txt, and then
 * the attachment list. The static constructor forces the unit class's initializer to run first.
 */
namespace PrintIncommingBalanceUnit
{
  using Elrevia.Delphi;
  using System.Windows.Forms;
  using Elrevia.Vcl;

  public partial class TPrintIncommingBalance : AuditPrint.TAuditMvPrintout
  {
    internal static void PrintBodyContentToReport(TPrintIncommingBalance.IncommingBalanceFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      Elrevia.Vcl.TStringList lStrings = new Elrevia.Vcl.TStringList();
      try
      {
        // Both memos print only when FillStringListFromFile returns true. Unlike the other
        // sections, there is no Count check and no empty-value check, so an empty memo value is
        // still passed to PrintMemo.
        if (AuditPrint.Units.AuditPrint.FillStringListFromFile(lStrings, "IncommingBalance.txt"))
        {
          string lValue = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "description-memo")).Value;
          Report.PrintMemo(lStrings.get_Strings(0), lValue);
          lValue = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + (char)('/' & 0xff) + "conclusion-memo")).Value;
          Report.PrintMemo(lStrings.get_Strings(1), lValue);
        }
      }
      finally
      {
        // The list is freed even if a lookup throws.
        lStrings.Free();
      }
      Report.PrintAttachmentList(MvFormItemMd);
    }

    public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
    {
      TPrintIncommingBalance.PrintBodyContentToReport(TPrintIncommingBalance.IncommingBalanceFactory.incommingBalancePrototype, BasicAddress, MvFormItemMd, Report);
    }

    static TPrintIncommingBalance()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintIncommingBalanceUnit.Units.PrintIncommingBalanceUnit).TypeHandle);
    }
    public TPrintIncommingBalance(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
    {
    }
  }
}
