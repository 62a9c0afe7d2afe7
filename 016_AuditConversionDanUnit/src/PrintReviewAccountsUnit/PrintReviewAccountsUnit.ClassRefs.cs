// The class references of PrintReviewAccountsUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintReviewAccountsUnit
{
	public partial class TPrintReviewAccounts
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ReviewAccountsFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly ReviewAccountsFactory Instance = new ReviewAccountsFactory();
			public static readonly ReviewAccountsFactory reviewAccountsPrototype = Instance;
			public ReviewAccountsFactory() { FInstanceTypeHandle = typeof(TPrintReviewAccounts).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintReviewAccounts(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintReviewAccountsHead
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ReviewAccountsHeadFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly ReviewAccountsHeadFactory Instance = new ReviewAccountsHeadFactory();
			public static readonly ReviewAccountsHeadFactory reviewAccountsHeadPrototype = Instance;
			public ReviewAccountsHeadFactory() { FInstanceTypeHandle = typeof(TPrintReviewAccountsHead).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintReviewAccountsHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
