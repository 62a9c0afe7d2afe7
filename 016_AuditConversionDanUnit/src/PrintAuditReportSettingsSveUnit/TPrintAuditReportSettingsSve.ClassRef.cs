// The class reference of TPrintAuditReportSettingsSve (not in the tree): the Self its static printing routine takes, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintAuditReportSettingsSveUnit
{
	public partial class TPrintAuditReportSettingsSve
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ReportSveSelf : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly ReportSveSelf Instance = new ReportSveSelf();
			public ReportSveSelf() { FInstanceTypeHandle = typeof(TPrintAuditReportSettingsSve).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAuditReportSettingsSve(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
