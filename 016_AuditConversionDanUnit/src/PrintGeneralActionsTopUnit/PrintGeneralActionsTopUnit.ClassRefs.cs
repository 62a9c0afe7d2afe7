// The class references of PrintGeneralActionsTopUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintGeneralActionsTopUnit
{
	public partial class TPrintGeneralActionsTop
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintGeneralActionsTopClassRef : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintGeneralActionsTopClassRef Instance = new PrintGeneralActionsTopClassRef();
			public PrintGeneralActionsTopClassRef() { FInstanceTypeHandle = typeof(TPrintGeneralActionsTop).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintGeneralActionsTop(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
