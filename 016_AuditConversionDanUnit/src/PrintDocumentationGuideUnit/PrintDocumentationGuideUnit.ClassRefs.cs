// The class references of PrintDocumentationGuideUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintDocumentationGuideUnit
{
	public partial class TPrintDocumentationGuide
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintContext : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintContext Instance = new PrintContext();
			public PrintContext() { FInstanceTypeHandle = typeof(TPrintDocumentationGuide).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintDocumentationGuide(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
