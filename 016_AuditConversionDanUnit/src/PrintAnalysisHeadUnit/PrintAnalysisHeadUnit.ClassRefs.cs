// The class references of PrintAnalysisHeadUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintAnalysisHeadUnit
{
	public partial class TPrintAnalysisHead
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintAnalysisHeadClassRef : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintAnalysisHeadClassRef Instance = new PrintAnalysisHeadClassRef();
			public PrintAnalysisHeadClassRef() { FInstanceTypeHandle = typeof(TPrintAnalysisHead).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAnalysisHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
