// The class references of PrintGenericCheckListUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintGenericCheckListUnit
{
	public partial class TPrintGenericCheckList
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class GenericCheckListFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly GenericCheckListFactory Instance = new GenericCheckListFactory();
			public static readonly GenericCheckListFactory genericCheckListPrototype = Instance;
			public GenericCheckListFactory() { FInstanceTypeHandle = typeof(TPrintGenericCheckList).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintGenericCheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
