// The class references of PrintSummaryJudgement's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintSummaryJudgement
{
	public partial class TPrintSummaryJudgement
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintSummaryJudgementFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintSummaryJudgementFactory Instance = new PrintSummaryJudgementFactory();
			public PrintSummaryJudgementFactory() { FInstanceTypeHandle = typeof(TPrintSummaryJudgement).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintSummaryJudgement(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
