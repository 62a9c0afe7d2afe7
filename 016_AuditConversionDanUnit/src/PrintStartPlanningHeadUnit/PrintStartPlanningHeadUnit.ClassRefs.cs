// The class references of PrintStartPlanningHeadUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintStartPlanningHeadUnit
{
	public partial class TPrintStartPlanningHead
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintStartPlanningHeadSelfType : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintStartPlanningHeadSelfType Instance = new PrintStartPlanningHeadSelfType();
			public PrintStartPlanningHeadSelfType() { FInstanceTypeHandle = typeof(TPrintStartPlanningHead).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintStartPlanningHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
