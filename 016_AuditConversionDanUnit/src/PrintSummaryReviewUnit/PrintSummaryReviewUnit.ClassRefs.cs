// The class references of PrintSummaryReviewUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintSummaryReviewUnit
{
	public partial class TPrintSummaryReviewHead
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SummaryReviewHeadContext : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly SummaryReviewHeadContext Instance = new SummaryReviewHeadContext();
			public static readonly SummaryReviewHeadContext summaryReviewHeadPrototype = Instance;
			public SummaryReviewHeadContext() { FInstanceTypeHandle = typeof(TPrintSummaryReviewHead).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintSummaryReviewHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintSummaryReviewOneDoc
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SummaryReviewOneDocContext : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly SummaryReviewOneDocContext Instance = new SummaryReviewOneDocContext();
			public static readonly SummaryReviewOneDocContext summaryReviewOneDocPrototype = Instance;
			public SummaryReviewOneDocContext() { FInstanceTypeHandle = typeof(TPrintSummaryReviewOneDoc).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintSummaryReviewOneDoc(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
