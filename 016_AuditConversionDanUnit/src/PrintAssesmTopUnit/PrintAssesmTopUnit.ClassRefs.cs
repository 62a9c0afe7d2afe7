// The class references of PrintAssesmTopUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintAssesmTopUnit
{
	public partial class TPrintAssesmTop
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintAssesmTopClassRef : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintAssesmTopClassRef Instance = new PrintAssesmTopClassRef();
			public PrintAssesmTopClassRef() { FInstanceTypeHandle = typeof(TPrintAssesmTop).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAssesmTop(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
