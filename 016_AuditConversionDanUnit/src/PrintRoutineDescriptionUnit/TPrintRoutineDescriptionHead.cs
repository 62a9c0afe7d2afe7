/*
 * Prints the body of a routine description form into an audit report. Section headings come from
 * the lines of "RoutineDescriptionHead.txt", and the texts come from memo models found under the
 * form's address. The static method does all the work, and the PrintBodyContent override forwards
 * to it with a shared prototype context. The report gets the checklist and description memo, then
 * each conclusion-of-tests entry with its memo, then the conclusion memo and finally the
 * attachment list.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using PostConnectionUnit;

namespace PrintRoutineDescriptionUnit
{
    [TUnitName("PrintRoutineDescriptionUnit")]
    public partial class TPrintRoutineDescriptionHead : AuditPrint.TAuditMvPrintout
    {
        /// <summary>
        ///    Made it into a method that does
        ///       not depend on the instance, so 
        ///       it can be called at SignRoutineAppraisalUnit.
        /// </summary>
        [TMethod(4u)]
        internal static void PrintBodyContentToReport(
          HeadPrintContext Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report)
        {
            int num1;
            int num2;
            // Heading lines by index: 0 is the checklist title, 1 the description memo title, 2
            // the conclusions section title and 3 the conclusion memo title.
            TStringList filename1 = new TStringList();
            try
            {
                string filename2;
                // If the file fails to load or has fewer than two lines, the checklist and
                // description memo are skipped. The later sections still print with whatever
                // headings exist.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(filename1, "RoutineDescriptionHead.txt") && filename1.Count > 1)
                {
                    if (filename1.Count > 0)
                        Report.PrintCheckList(((TStrings)filename1)[0], MvFormItemMd);
                    // For example, BasicAddress "form1" reads the model at
                    // "form1/descriptiontext-memo". An empty value prints no memo.
                    filename2 = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo")).Value;
                    if (!string.IsNullOrEmpty(filename2))
                        Report.PrintMemo(((TStrings)filename1)[1], filename2);
                }
                string str;
                str = "";
                PostConnectionUnit.IFormMemoList conclusionOfTestsAndObservations = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionConclusionOfTestsAndObservations(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, Report.AppStorageUnit, "");
                // The heading needs a third file line and a non-null list. An empty list still
                // gets the heading.
                if (filename1.Count > 2 && conclusionOfTestsAndObservations!= null)
                {
                    Report.TextPrint(((TStrings)filename1)[2], 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.NotBold), ReportTypesUnit.TTabAlignment.taNoTab);
                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsNoOffset);
                }
                num1 = 0;
                // A missing conclusion list and an empty list both give
                // -1, so the loop body never runs.
                num2 = conclusionOfTestsAndObservations != null ? conclusionOfTestsAndObservations.FormCount - 1 : -1;
                // For example, FormCount 3 gives num2 = 2 and num3 = 3, so entries 0, 1 and 2 are
                // printed.
                if (num2 >= num1)
                {
                    int num3 = num2 + 1;
                    do
                    {
                        str = conclusionOfTestsAndObservations[num1];
                        // The spacing row comes before every entry except the first, so the first
                        // entry sits directly under the heading.
                        if (num1 != 0)
                            Report.NewRow((ReportTypesUnit.TRowSpacing)3, 6, null);
                        Report.TextPrint(str, 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.NotBold), ReportTypesUnit.TTabAlignment.taNoTab);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsNoOffset);
                        // Prints the entry's memo as long text from offset 0 to the right margin.
                        Report.LongTextPrint(conclusionOfTestsAndObservations.get_Memos(num1), 0.0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias((AuditPrint.TAuditFontAlias)0), ReportTypesUnit.TRowSpacing.rsNoOffset, 0);
                        ++num1;
                    }
                    while (num1 != num3);
                }
                Report.NewRow((ReportTypesUnit.TRowSpacing)3, 14, null);
                // filename2 is reassigned here whether or not the first branch ran.
                filename2 = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion-memo")).Value;
                if (filename1.Count > 3 && !string.IsNullOrEmpty(filename2))
                    Report.PrintMemo(((TStrings)filename1)[3], filename2);
            }
            finally
            {
                ((TStrings)filename1).Free();
            }
            // This runs after the heading list is freed and only if nothing above threw.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(
          string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
          AuditPrint.TAuditMvPrintout Report) => TPrintRoutineDescriptionHead.PrintBodyContentToReport(HeadPrintContext.routineDescriptionHeadPrototype, BasicAddress, MvFormItemMd, Report);

        static TPrintRoutineDescriptionHead()
        {
            // Makes the unit class's static constructor run before this type's members are used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintRoutineDescriptionUnit.Units.PrintRoutineDescriptionUnit).TypeHandle);
        }

        public TPrintRoutineDescriptionHead(
                string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
                MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) { }
    }
}
