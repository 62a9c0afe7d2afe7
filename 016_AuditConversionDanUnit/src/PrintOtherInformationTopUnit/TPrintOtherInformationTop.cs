/*
 * Prints the body of an other-information-top report section. Captions are loaded from
 * OtherInformationTop.txt. The first entry heads the checklist and the third captions the
 * conclusion memo stored under the form's address. The form's attachment list is printed last.
 * PrintBodyContent passes the class-reference singleton to the static PrintBodyContentToReport,
 * which writes everything through the Report argument.
 */
using AuditPrint;
using PrintOtherInformationTopUnit.Units;

namespace PrintOtherInformationTopUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("PrintOtherInformationTopUnit")]
    public partial class TPrintOtherInformationTop : TAuditMvPrintout
    {
        /// <summary>
        /// At least three caption entries are required, even though only entries 0 and 2 are used.
        /// An unreadable or shorter file leaves just the attachment list.
        /// </summary>
        [Elrevia.Delphi.TMethod(4u)]
        internal static void PrintBodyContentToReport
        (
        PrintOtherInformationTopClassRef Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report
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
                "OtherInformationTop.txt"
                ) && StringList.Count >= 3
                )
                {
                    if (StringList.Count > 0)
                      Report.PrintCheckList(StringList.get_Strings(0), MvFormItemMd);
                    // For BasicAddress "f" the memo comes from the string model at
                    // "f/conclusion-memo". It is printed only when not empty.
                    TextConst = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(
                                   BasicAddress + "/" + "conclusion-memo")).Value;
                    if (StringList.Count >= 2 && !string.IsNullOrEmpty(TextConst))
                      Report.PrintMemo(StringList.get_Strings(2), TextConst);
                }
            }
            finally
            {
                // Freed in finally, so a failure during printing still releases the list.
                StringList.Free();
            }
            // Not tied to the caption file: attachments always follow the body.
            Report.PrintAttachmentList(MvFormItemMd);
        }
        
        public override void PrintBodyContent(string BasicAddress, 
                                              MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                                              TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(PrintOtherInformationTopClassRef.Instance, BasicAddress, MvFormItemMd, Report);
        }
        
        static TPrintOtherInformationTop()
        {
            // Triggers the unit's static constructor before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
              typeof(PrintOtherInformationTopUnit.Units.PrintOtherInformationTopUnit).TypeHandle);
        }
        
        public TPrintOtherInformationTop(string ReportName, 
                                         BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, 
                                         MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                                         string FormAddress): 
        base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
