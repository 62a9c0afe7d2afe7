/*
 * Prints the body of an analysis-head section of an audit report. Captions are read from
 * AnalysisHead.txt into a string list. The code then prints the form's checklist and its
 * description and conclusion memos, which are string models stored under the form's address. The
 * form's attachment list comes last. PrintBodyContent forwards to the static
 * PrintBodyContentToReport with the class-reference singleton, and every print call goes to the
 * Report argument rather than to this object.
 */
using AuditPrint;
using PrintAnalysisHeadUnit.Units;

namespace PrintAnalysisHeadUnit
{
    [Elrevia.Delphi.TUnitNameAttribute("PrintAnalysisHeadUnit")]
    public partial class TPrintAnalysisHead : TAuditMvPrintout
    {
        /// <summary>
        /// Captions are taken by position: entry 0 heads the checklist, entry 1 the description
        /// memo and entry 2 the conclusion memo. If the file can't be loaded or has fewer than
        /// three entries, only the attachment list is printed.
        /// </summary>
        [Elrevia.Delphi.TMethod(4u)]
        internal static void PrintBodyContentToReport
        (
        PrintAnalysisHeadClassRef Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report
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
                "AnalysisHead.txt"
                ) && StringList.Count >= 3
                )
                {
                    if (StringList.Count > 0)
                      Report.PrintCheckList(StringList.get_Strings(0), MvFormItemMd);
                    // With BasicAddress "f", this reads the string model at "f/description-memo".
                    // An empty value skips the memo but not the spacing row below.
                    TextConst = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(
                                   BasicAddress + "/" + "description-memo")).Value;
                    if (!string.IsNullOrEmpty(TextConst))
                      Report.PrintMemo(StringList.get_Strings(1), TextConst);
                    // The large-spaced new row separates the two memos and is added even when no
                    // description was printed.
                    Report.NewRow(ReportTypesUnit.TRowSpacing.RowSpacingLarge, 
                      14, 
                      default(CyveviaRowFrameUnit.TCyveviaRowFrame));
                    TextConst = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(
                                  BasicAddress + "/" + "conclusion-memo")).Value;
                    if (StringList.Count >= 2 && !string.IsNullOrEmpty(TextConst))
                      Report.PrintMemo(StringList.get_Strings(2), TextConst);
                }
            }
            finally
            {
                // Released in finally so that a failing model lookup or print call still frees the
                // list.
                StringList.Free();
            }
            // Sits outside the file check, so attachments are listed even when the caption file is
            // missing or short.
            Report.PrintAttachmentList(MvFormItemMd);
        }
        
        public override void PrintBodyContent(string BasicAddress, 
                                              MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                                              TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(PrintAnalysisHeadClassRef.Instance, BasicAddress, MvFormItemMd, Report);
        }
        
        /// <summary>
        /// Runs the unit-level static constructor first, so its initialisation is done before any
        /// member of this class is used.
        /// </summary>
        static TPrintAnalysisHead()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
              typeof(PrintAnalysisHeadUnit.Units.PrintAnalysisHeadUnit).TypeHandle);
        }
        
        public TPrintAnalysisHead(string ReportName, 
                                  BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, 
                                  MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, 
                                  string FormAddress): 
        base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }
    }
}
