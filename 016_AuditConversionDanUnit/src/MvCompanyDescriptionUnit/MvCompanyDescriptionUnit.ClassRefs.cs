// Missing pieces of MvCompanyDescriptionUnit (not in the tree): the unit class, the class references of the company
// description forms (group "company-description"; the forms of one kind have a fixed form id, HardCodedFormId), the
// constructors of TPlainCompanyDescriptionModel, and the two forms the navigation tree names whose classes are missing
// (TMvMaterialityNumberModel, TInregularityAndErrorsCompanyDescriptionModel). Form ids the tree holds: it-environment,
// inregularity-and-errors (addresses in TGenericCheckListFrame / TPrintReportGenerator), business, owner-and-management
// (the conversions), information-system, customer-knowledge (their factories). The others are not in the tree:
// key-ratio (AuditKeyRatioUnit's cKeyRatio_KeyRatio) and summary are assumed; MaterialityNumber is the id the addresses
// "/root/years[1]/company-description/MaterialityNumber/..." of TMvCompanyDescriptionModel and the conversions use.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvCompanyDescriptionUnit")]
	public sealed partial class MvCompanyDescriptionUnit
	{
	}
}

namespace MvCompanyDescriptionUnit
{
	public partial class TMvCompanyDescriptionModel
	{
		public partial class CompanyDescriptionKeys
		{
			public static new CompanyDescriptionKeys Instance;
			public static CompanyDescriptionKeys CompanyDescriptionKeysInstance { get { return Instance; } }
			/// <summary>Other names the tree gives the same class reference.</summary>
			public static CompanyDescriptionKeys DefaultInstance { get { return Instance; } }
			public static CompanyDescriptionKeys MaterialityNumberId { get { return Instance; } }
		}
	}

	public partial class TPlainCompanyDescriptionModel
	{
		public partial class PlainCompanyDescriptionModelFactory
		{
			public static new PlainCompanyDescriptionModelFactory Instance { get { return PlainCompanyDescriptionModelFactoryInstance; } }
			public static PlainCompanyDescriptionModelFactory PlainCompanyDescriptionModelFactoryInstance;
		}

		public TPlainCompanyDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd) { }

		public TPlainCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag) { }
	}

	public partial class TCustomerKnowledgeDescriptionModel
	{
		public partial class CustomerKnowledgeDescriptionModelFactory
		{
			public static new CustomerKnowledgeDescriptionModelFactory Instance { get { return CustomerKnowledgeDescriptionModelFactoryInstance; } }
			public static CustomerKnowledgeDescriptionModelFactory CustomerKnowledgeDescriptionModelFactoryInstance;
			public static CustomerKnowledgeDescriptionModelFactory FormInstance { get { return CustomerKnowledgeDescriptionModelFactoryInstance; } }
		}
	}

	public partial class TInformationSystemCompanyDescriptionModel
	{
		public partial class CompanyDescriptionForm
		{
			public static new CompanyDescriptionForm Instance { get { return InformationSystemRow; } }
			public static CompanyDescriptionForm InformationSystemRow;
		}
	}

	public partial class TItEnvironmentCompanyDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CompanyDescriptionModelClass : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new CompanyDescriptionModelClass Instance;
			public static CompanyDescriptionModelClass SourceGuid { get { return Instance; } }
			public CompanyDescriptionModelClass() { FInstanceTypeHandle = typeof(TItEnvironmentCompanyDescriptionModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static CompanyDescriptionModelClass() { Instance = new CompanyDescriptionModelClass(); }
			public override string HardCodedFormId() { return "it-environment"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TItEnvironmentCompanyDescriptionModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TItEnvironmentCompanyDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TMvKeyRatioModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class KeyRatioKind : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new KeyRatioKind Instance;
			public static KeyRatioKind SourceGuid { get { return Instance; } }
			public KeyRatioKind() { FInstanceTypeHandle = typeof(TMvKeyRatioModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static KeyRatioKind() { Instance = new KeyRatioKind(); }
			public override string HardCodedFormId() { return "key-ratio"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvKeyRatioModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvKeyRatioModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TSummaryCompanyDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class SummaryCompanyDescriptionKind : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new SummaryCompanyDescriptionKind Instance;
			public static SummaryCompanyDescriptionKind SourceGuid { get { return Instance; } }
			public SummaryCompanyDescriptionKind() { FInstanceTypeHandle = typeof(TSummaryCompanyDescriptionModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static SummaryCompanyDescriptionKind() { Instance = new SummaryCompanyDescriptionKind(); }
			public override string HardCodedFormId() { return "summary"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TSummaryCompanyDescriptionModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TSummaryCompanyDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TBusinessDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class BusinessDescriptionKind : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new BusinessDescriptionKind Instance;
			public static BusinessDescriptionKind SourceGuid { get { return Instance; } }
			public BusinessDescriptionKind() { FInstanceTypeHandle = typeof(TBusinessDescriptionModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static BusinessDescriptionKind() { Instance = new BusinessDescriptionKind(); }
			public override string HardCodedFormId() { return "business"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TBusinessDescriptionModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TBusinessDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	public partial class TOwnerManagementDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class OwnerManagementDescriptionKind : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new OwnerManagementDescriptionKind Instance;
			public static OwnerManagementDescriptionKind SourceGuid { get { return Instance; } }
			public OwnerManagementDescriptionKind() { FInstanceTypeHandle = typeof(TOwnerManagementDescriptionModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static OwnerManagementDescriptionKind() { Instance = new OwnerManagementDescriptionKind(); }
			public override string HardCodedFormId() { return "owner-and-management"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TOwnerManagementDescriptionModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TOwnerManagementDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	/// <summary>The materiality number form of the company description (its page's models come from the key ratio and
	/// risk frames that open it; the class itself adds none).</summary>
	[Elrevia.Delphi.TUnitName("MvCompanyDescriptionUnit")]
	public partial class TMvMaterialityNumberModel : TMvCompanyDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MaterialityNumberModelFactory : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new MaterialityNumberModelFactory Instance;
			public static MaterialityNumberModelFactory SourceGuid { get { return Instance; } }
			public static MaterialityNumberModelFactory FormInstance { get { return Instance; } }
			public MaterialityNumberModelFactory() { FInstanceTypeHandle = typeof(TMvMaterialityNumberModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static MaterialityNumberModelFactory() { Instance = new MaterialityNumberModelFactory(); }
			public override string HardCodedFormId() { return "MaterialityNumber"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvMaterialityNumberModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvMaterialityNumberModel(ModelElement, FileVersion, Flag);
			}
		}

		public TMvMaterialityNumberModel(TMvFormItemMd ItemMd) : base(ItemMd) { }

		public TMvMaterialityNumberModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag) { }
	}

	/// <summary>The form "assessment of the risk of fraud" of the company description (inregularity-and-errors).</summary>
	[Elrevia.Delphi.TUnitName("MvCompanyDescriptionUnit")]
	public partial class TInregularityAndErrorsCompanyDescriptionModel : TMvCompanyDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IrregularityAndErrorsKind : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new IrregularityAndErrorsKind Instance;
			public static IrregularityAndErrorsKind SourceGuid { get { return Instance; } }
			public static IrregularityAndErrorsKind IrregularityAndErrorsModelId { get { return Instance; } }
			public IrregularityAndErrorsKind() { FInstanceTypeHandle = typeof(TInregularityAndErrorsCompanyDescriptionModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static IrregularityAndErrorsKind() { Instance = new IrregularityAndErrorsKind(); }
			public override string HardCodedFormId() { return "inregularity-and-errors"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TInregularityAndErrorsCompanyDescriptionModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TInregularityAndErrorsCompanyDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}

		public TInregularityAndErrorsCompanyDescriptionModel(TMvFormItemMd ItemMd) : base(ItemMd) { }

		public TInregularityAndErrorsCompanyDescriptionModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag) { }
	}
}

namespace MvCompanyDescriptionUnit
{
	internal partial class TCompanyRisksErrorHandler
	{
		/// <summary>The class reference of TCompanyRisksErrorHandler (the Self of its class methods).</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaTCompanyRisksErrorHandler : Elrevia.Delphi.ObjectClassRef
		{
			public static MetaTCompanyRisksErrorHandler Instance = new MetaTCompanyRisksErrorHandler();
			public MetaTCompanyRisksErrorHandler() { FInstanceTypeHandle = typeof(TCompanyRisksErrorHandler).TypeHandle; }
		}
	}
}
