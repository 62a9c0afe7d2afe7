// The class references of RePrintWorkPaperUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace RePrintWorkPaperUnit
{
	public partial class TPrintWorkPaper
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintContext : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintContext Instance = new PrintContext();
			public static readonly PrintContext workPaperPrototype = Instance;
			public PrintContext() { FInstanceTypeHandle = typeof(TPrintWorkPaper).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintWorkPaper(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
