/*
 * Prints the body of an assessment-top report section. Captions are read from AssesmTop.txt. The
 * checklist is printed under the first entry, then the conclusion memo stored under the form's
 * address under the third entry, then the form's attachments. PrintBodyContent forwards to the
 * static PrintBodyContentToReport with the class-reference singleton, and all output goes to the
 * Report argument.
 */
using AuditPrint;
using PrintAssesmTopUnit.Units;

namespace PrintAssesmTopUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("PrintAssesmTopUnit")]
    public partial class TPrintAssesmTop : TAuditMvPrintout
    {
        /// <summary>
        /// The file must yield at least three entries even though entry 1 is not used here. With
        /// fewer entries, or an unreadable file, only the attachment list prints.
        /// </summary>
        [Elrevia.Delphi.TMethod(4u)]
        internal static void PrintBodyContentToReport
        (
        PrintAssesmTopClassRef Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report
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
                "AssesmTop.txt"
                ) && StringList.Count >= 3
                )
                {
                    if (StringList.Count > 0)
                      Report.PrintCheckList(StringList.get_Strings(0), MvFormItemMd);
                    // E.g. BasicAddress "f" reads the string model at "f/conclusion-memo". An
                    // empty value prints no memo.
                    TextConst = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(
                                   BasicAddress + "/" + "conclusion-memo")).Value;
                    if (StringList.Count >= 2 && !string.IsNullOrEmpty(TextConst))
                      Report.PrintMemo(StringList.get_Strings(2), TextConst);
                }
            }
            finally
            {
                // Freed in finally so that an exception while printing still releases the list.
                StringList.Free();
            }
            // Printed whether or not the caption file loaded.
            Report.PrintAttachmentList(MvFormItemMd);
        }
        
        public override void PrintBodyContent(string BasicAddress, 
                                              MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                                              TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(PrintAssesmTopClassRef.Instance, BasicAddress, MvFormItemMd, Report);
        }
        
        static TPrintAssesmTop()
        {
            // Forces the unit's static constructor to run before this class is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
              typeof(PrintAssesmTopUnit.Units.PrintAssesmTopUnit).TypeHandle);
        }
        
        public TPrintAssesmTop(string ReportName, 
                               BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, 
                               MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                               string FormAddress): 
        base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
