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

	public partial class TPrintKeyRatio
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class KeyRatioPrintState : TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory
		{
			public static new readonly KeyRatioPrintState Instance = new KeyRatioPrintState();
			public KeyRatioPrintState() { FInstanceTypeHandle = typeof(TPrintKeyRatio).TypeHandle; FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintKeyRatio(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintUnderstandingTheClient
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class UnderstandingClientPrintState : TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory
		{
			public static new readonly UnderstandingClientPrintState Instance = new UnderstandingClientPrintState();
			public UnderstandingClientPrintState() { FInstanceTypeHandle = typeof(TPrintUnderstandingTheClient).TypeHandle; FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintUnderstandingTheClient(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintItEnvironmentCompanyDescription
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ItEnvironmentSelf : TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory
		{
			public static new readonly ItEnvironmentSelf Instance = new ItEnvironmentSelf();
			public static readonly ItEnvironmentSelf itEnvironmentPrototype = Instance;
			public ItEnvironmentSelf() { FInstanceTypeHandle = typeof(TPrintItEnvironmentCompanyDescription).TypeHandle; FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintItEnvironmentCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintCustomerKnowledgeDescription
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CustomerKnowledgeSelf : TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory
		{
			public static new readonly CustomerKnowledgeSelf Instance = new CustomerKnowledgeSelf();
			public static readonly CustomerKnowledgeSelf customerKnowledgePrototype = Instance;
			public CustomerKnowledgeSelf() { FInstanceTypeHandle = typeof(TPrintCustomerKnowledgeDescription).TypeHandle; FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintCustomerKnowledgeDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	public partial class TPrintInregularityAndErrorsCompanyDescription
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class InregularityErrorsSelf : TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory
		{
			public static new readonly InregularityErrorsSelf Instance = new InregularityErrorsSelf();
			public static readonly InregularityErrorsSelf inregularityErrorsPrototype = Instance;
			public InregularityErrorsSelf() { FInstanceTypeHandle = typeof(TPrintInregularityAndErrorsCompanyDescription).TypeHandle; FClassParent = TPrintCompanyDescriptionBase.CompanyDescriptionBaseFactory.Instance; }
			public override object CreatePrintout(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintInregularityAndErrorsCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}

	/// <summary>The frame of TPrintKeyRatio's nested routine CountFinancialYears: the report it reads.</summary>
	internal struct DescriptionReportContext
	{
		public AuditPrint.TAuditMvPrintout Report;
	}
}
