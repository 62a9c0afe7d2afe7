// The class references of PrintErrorNotationSummaryUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintErrorNotationSummaryUnit
{
	public partial class TPrintErrorNotationSummary
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class SummaryContext : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly SummaryContext Instance = new SummaryContext();
			public static readonly SummaryContext Default = Instance;
			public SummaryContext() { FInstanceTypeHandle = typeof(TPrintErrorNotationSummary).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintErrorNotationSummary(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
