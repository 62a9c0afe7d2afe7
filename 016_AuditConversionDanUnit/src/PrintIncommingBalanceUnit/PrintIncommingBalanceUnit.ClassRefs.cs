// The class references of PrintIncommingBalanceUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintIncommingBalanceUnit
{
	public partial class TPrintIncommingBalance
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class IncommingBalanceFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly IncommingBalanceFactory Instance = new IncommingBalanceFactory();
			public static readonly IncommingBalanceFactory incommingBalancePrototype = Instance;
			public IncommingBalanceFactory() { FInstanceTypeHandle = typeof(TPrintIncommingBalance).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintIncommingBalance(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
