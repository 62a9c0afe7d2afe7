// The class references of PrintOtherInformationTopUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintOtherInformationTopUnit
{
	public partial class TPrintOtherInformationTop
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PrintOtherInformationTopClassRef : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly PrintOtherInformationTopClassRef Instance = new PrintOtherInformationTopClassRef();
			public PrintOtherInformationTopClassRef() { FInstanceTypeHandle = typeof(TPrintOtherInformationTop).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintOtherInformationTop(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
