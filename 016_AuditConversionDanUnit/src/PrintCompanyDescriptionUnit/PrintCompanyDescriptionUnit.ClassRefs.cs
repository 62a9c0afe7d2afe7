// The class references of PrintCompanyDescriptionUnit's printouts (not in the tree): the Self their static printing routines take, and the
// factory that makes the printout of a page (CreatePrintout, as AuditMvPrintoutClassBase's other printouts).
namespace PrintCompanyDescriptionUnit
{
	public partial class TPrintMaterialityNumber
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MaterialityNumberFactory : TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory
		{
			public static new readonly MaterialityNumberFactory Instance = new MaterialityNumberFactory();
			public static readonly MaterialityNumberFactory materialityNumberPrototype = Instance;
			public MaterialityNumberFactory() { FInstanceTypeHandle = typeof(TPrintMaterialityNumber).TypeHandle; FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintMaterialityNumber(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintCompanyDescriptionBase
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CompanyDescriptionBaseFactory : AuditPrint.AuditMvPrintoutClassBase
		{
			public static new readonly CompanyDescriptionBaseFactory Instance = new CompanyDescriptionBaseFactory();
			public CompanyDescriptionBaseFactory() { FInstanceTypeHandle = typeof(TPrintCompanyDescriptionBase).TypeHandle; FClassParent = AuditPrint.AuditMvPrintoutClassBase.Instance; }
		}
	}
}
