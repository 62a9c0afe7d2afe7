// The class references of PrintDiagram_AnalysisUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintDiagram_AnalysisUnit
{
	public partial class TPrintDiagram_Analysis
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class AnalysisClassRef : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly AnalysisClassRef Instance = new AnalysisClassRef();
			public AnalysisClassRef() { FInstanceTypeHandle = typeof(TPrintDiagram_Analysis).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintDiagram_Analysis(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintDiagram_AnalysisHead
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class HeadClassRef : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly HeadClassRef Instance = new HeadClassRef();
			public HeadClassRef() { FInstanceTypeHandle = typeof(TPrintDiagram_AnalysisHead).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintDiagram_AnalysisHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
