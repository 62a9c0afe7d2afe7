/*
 * Prints the concluding section of a routine description into an audit printout. PrintBodyContent
 * hands the work to a static worker, passing a shared factory prototype. The worker reads captions
 * from a text file and prints a heading plus each form's title and memo. It then prints an
 * optional conclusion memo and, last, the attachment list. Apart from the attachments, nothing
 * prints unless the caption file loads.
 */
namespace PrintRoutineDescriptionUnit {
    using AuditPrint;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using CyveviaRowFrameUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using PostConnectionUnit;
    using ReportTypesUnit;
    
    
    [TUnitName("PrintRoutineDescriptionUnit")]
    public partial class TPrintRoutineDescriptionConsider : TAuditMvPrintout {
        
        [TMethod(4)]
        internal static void PrintBodyContentToReport(PrintRoutineDescriptionUnit.TPrintRoutineDescriptionConsider.RoutineDescriptionConsiderFactory Self, string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
            int a;
            int b;
            Elrevia.Vcl.TStringList lis;
            lis = new Elrevia.Vcl.TStringList();
            try {
                // If the caption file cannot be read, the whole body is skipped and only the
                // attachment list is printed.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(lis, "RoutineDescriptionConsider.txt")) {
                    string ms;
                    string ts;
                    ts = "";
                    PostConnectionUnit.IFormMemoList memoList;
                    memoList = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionConclusionOfTestsAndObservations(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, Report.AppStorageUnit, "");
                    if ((memoList != null)) {
                        // The heading uses the first caption line and is printed only when a memo
                        // list exists.
                        Report.TextPrint(lis.Strings[0], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.NormalBold), ReportTypesUnit.TTabAlignment.LeftTab);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.LessSpacing);
                    }
                    // b holds the last index, or -1 when there is no memo list, so the loop never
                    // runs; with FormCount 3, b is 2.
                    b = ((memoList != null) ? (memoList.FormCount - 1) : -1);
                    a = 0;
                    if ((a <= b)) {
                        // This turns b into an exclusive bound for the do-while; with FormCount 3,
                        // b becomes 3 and a takes 0, 1 and 2.
                        b = (b + 1);
                        do {
                            ts = memoList[a];
                            // The wider gap separates one form from the next, but none is added
                            // before the first form, which sits right under the heading.
                            if ((a != 0)) {
                                Report.NewRow(ReportTypesUnit.TRowSpacing.MoreSpacing, 6, null);
                            }
                            Report.TextPrint(ts, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.NormalBold), ReportTypesUnit.TTabAlignment.LeftTab);
                            Report.NewRow(ReportTypesUnit.TRowSpacing.LessSpacing);
                            // The memo text is wrapped between the left edge and the right margin.
                            Report.LongTextPrint(memoList.get_Memos(a), 0, (Report.GlueToRightMargin() - 0), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.Normal), ReportTypesUnit.TRowSpacing.LessSpacing, 0);
                            a = (a + 1);
                        }
                        while ((a != b));
                    }
                    Report.NewRow(ReportTypesUnit.TRowSpacing.MoreSpacing, 14, null);
                    // The cast assumes the model at BasicAddress plus "/conclusion-memo" is a
                    // string model.
                    ms = ((MvModelUnit.TStrMd)Report.ModelManager.GetModelWithAddress(string.Concat(BasicAddress, "/", "conclusion-memo"))).Value;
                    // At least four caption lines are required because index 3 is read, and an
                    // empty memo prints nothing.
                    if (((lis.Count > 3) 
                                && !string.IsNullOrEmpty(ms))) {
                        Report.PrintMemo(lis.Strings[3], ms);
                    }
                }
            }
            finally {
                // The caption list is freed even if printing throws.
                lis.Free();
            }
            // This runs after the list is freed, whether or not the caption file was loaded.
            Report.PrintAttachmentList(MvFormItemMd);
        }
        
        public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
            PrintBodyContentToReport(RoutineDescriptionConsiderFactory.routineDescriptionConsiderPrototype, BasicAddress, MvFormItemMd, Report);
        }
        
        /// <summary>
        /// Forcing the unit's class constructor to run ensures its static setup is done before this
        /// class is used.
        /// </summary>
        static TPrintRoutineDescriptionConsider() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintRoutineDescriptionUnit.Units.PrintRoutineDescriptionUnit).TypeHandle);
        }
        
        public TPrintRoutineDescriptionConsider(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : 
                base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
        }
    }
}
