/*
 * Prints the body of a general-actions-top report section. Captions come from
 * GeneralActionsTop.txt. The checklist is headed by the first entry, the conclusion memo read from
 * the form's address is captioned by the third entry, and the form's attachments follow.
 * PrintBodyContent only forwards to the static PrintBodyContentToReport with the class-reference
 * singleton, and everything is printed through the Report argument.
 */
using AuditPrint;
using PrintGeneralActionsTopUnit.Units;

namespace PrintGeneralActionsTopUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("PrintGeneralActionsTopUnit")]
    public partial class TPrintGeneralActionsTop : TAuditMvPrintout
    {
        /// <summary>
        /// The caption file needs at least three entries, although entry 1 is skipped. If loading
        /// fails or the file is shorter, the checklist and memo are left out and only attachments
        /// print.
        /// </summary>
        [Elrevia.Delphi.TMethod(4u)]
        internal static void PrintBodyContentToReport
        (
        PrintGeneralActionsTopClassRef Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report
        )
        {
            Elrevia.Vcl.TStringList StringList;
            string TextConst;
            StringList = new Elrevia.Vcl.TStringList();
            try
            {
                if
                (
                AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, 
                "GeneralActionsTop.txt"
                ) && StringList.Count >= 3
                )
                {
                    if (StringList.Count > 0)
                      Report.PrintCheckList(StringList.get_Strings(0), MvFormItemMd);
                    // Reads the string model at BasicAddress plus "/conclusion-memo", e.g.
                    // "f/conclusion-memo" for "f". An empty value prints no memo.
                    TextConst = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(
                                   BasicAddress + "/" + "conclusion-memo")).Value;
                    if (StringList.Count >= 2 && !string.IsNullOrEmpty(TextConst))
                      Report.PrintMemo(StringList.get_Strings(2), TextConst);
                }
            }
            finally
            {
                // The finally block releases the list even when a print call throws.
                StringList.Free();
            }
            // Runs after the list is freed and regardless of the file check.
            Report.PrintAttachmentList(MvFormItemMd);
        }
        
        public override void PrintBodyContent(string BasicAddress, 
                                              MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                                              TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(PrintGeneralActionsTopClassRef.Instance, BasicAddress, MvFormItemMd, Report);
        }
        
        static TPrintGeneralActionsTop()
        {
            // Runs the unit's static constructor so unit initialisation precedes use of this
            // class.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
              typeof(PrintGeneralActionsTopUnit.Units.PrintGeneralActionsTopUnit).TypeHandle);
        }
        
        public TPrintGeneralActionsTop(string ReportName, 
                                       BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, 
                                       MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                                       string FormAddress): 
        base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
