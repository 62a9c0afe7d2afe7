/*
 * Prints the body of a start-planning head form: a checklist, an optional description memo and the
 * form's attachment list. The PrintBodyContent override passes everything to the static
 * PrintBodyContentToReport, which takes its captions from the text file StartPlanningHead.txt.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using MvModelUnit;
using VersionInfoUnit;

namespace PrintStartPlanningHeadUnit
{
    [TUnitName("PrintStartPlanningHeadUnit")]
    public partial class TPrintStartPlanningHead : AuditPrint.TAuditMvPrintout
    {
        internal static void PrintBodyContentToReport(TPrintStartPlanningHead.PrintStartPlanningHeadSelfType Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            var strList = new TStringList();
            try
            {
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(strList, "StartPlanningHead.txt") && strList.Count > 1)
                {
                    if (strList.Count > 0)
                        Report.PrintCheckList(strList.get_Strings(0), MvFormItemMd);
                    // The memo is read from the child model descriptiontext-memo under
                    // BasicAddress, so a/b gives a/b/descriptiontext-memo; that model must be a
                    // TStrMd for the cast to succeed.
                    string memo = ((TStrMd)Report.ModelManager.GetModelWithAddress(BasicAddress + '/' + "descriptiontext-memo")).Value;
                    if (!System.String.IsNullOrEmpty(memo))
                        Report.PrintMemo(strList.get_Strings(1), memo);
                }
            }
            finally
            {
                strList.Free();
            };
            // Attachments are printed in every case, after the string list has been freed.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        #region Methods

        public override void PrintBodyContent(String BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
        {
            TPrintStartPlanningHead.PrintBodyContentToReport(TPrintStartPlanningHead.PrintStartPlanningHeadSelfType.Instance, BasicAddress, MvFormItemMd, Report);

        }

        #endregion Methods

        #region Constructors and Destructors

        public TPrintStartPlanningHead(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        #endregion Constructors and Destructors

    };
}
