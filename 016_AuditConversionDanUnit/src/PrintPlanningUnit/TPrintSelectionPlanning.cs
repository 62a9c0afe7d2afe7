/*
 * Prints a selection-planning report body by reading the form's "descript" text model, then
 * printing it as a memo paired with the first line loaded from SelectionPlanning.txt. The public
 * override hands its arguments to the static helper along with a shared context instance.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using AuditPrint;
using PrintPlanningUnit.Units;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;
using MvModelUnit;

namespace PrintPlanningUnit
{
    [TUnitName("PrintPlanningUnit")]
    public partial class TPrintSelectionPlanning : TAuditMvPrintout
    {
        [TMethod(4u)]
        internal static void PrintBodyContentToReport(PrintSelectionContext Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            TStringList lStrings = null;

            // The cast assumes the model at BasicAddress + "/descript" is a string model.
            string lTmpStr0 = ((TStrMd)(Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "descript"))).Value;

            lStrings = new Elrevia.Vcl.TStringList();
            try
            {
                // The memo is printed only if the file loads and the description is non-empty.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(lStrings, "SelectionPlanning.txt") 
                    && Elrevia.Delphi.Units.System.AnsiCompareText(lTmpStr0, "") != 0)
                {
                    // The first loaded line is passed alongside the description.
                    Report.PrintMemo(lStrings.get_Strings(0), lTmpStr0);
                }
            }
            finally
            {
                ((TStrings)lStrings).Free();
            }

            // This runs whether or not the memo was printed.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(PrintSelectionContext.Instance, BasicAddress, MvFormItemMd, Report);
        }

        public TPrintSelectionPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
