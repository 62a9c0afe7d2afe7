// The class references of PrintMvAptaTestUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintMvAptaTestUnit
{
	public partial class TPrintMvAptaTest
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintClassRef : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintClassRef Instance = new PrintClassRef();
			public PrintClassRef() { FInstanceTypeHandle = typeof(TPrintMvAptaTest).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintMvAptaTest(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
