// The class reference of TPrintKeyRatioSummaryReview (not in the tree): the Self its static printing routine takes (Instance, the one
// PrintBodyContent passes), the factory that makes the printout of a page, and the context CountFinancialYears reads the report from.
namespace PrintKeyRatioSummaryReviewUnit
{
	public partial class TPrintKeyRatioSummaryReview
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ReportMode : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly ReportMode Instance = new ReportMode();
			public ReportMode() { FInstanceTypeHandle = typeof(TPrintKeyRatioSummaryReview).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintKeyRatioSummaryReview(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}

		/// <summary>What PrintBodyContentToReport hands its local routines: the report printed.</summary>
		internal struct ReportContext
		{
			public AuditPrint.TAuditMvPrintout Report;
		}
	}
}
