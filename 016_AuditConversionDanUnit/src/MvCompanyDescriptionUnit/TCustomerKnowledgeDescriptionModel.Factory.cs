/*
 * Class-reference object for TCustomerKnowledgeDescriptionModel, a company description model,
 * chained to the CompanyDescriptionKeys shared instance. Its overrides give the fixed form id
 * "customer-knowledge" and build the model either from a form item model or from XML with a file
 * version and flag. The static constructor stores the instance and then initialises the model
 * class.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Admin.Registry;//implicit uses
using Elrevia.Vcl.Samples.Spin;//implicit uses
using AppLogUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using System;
using DelphiHelper;
namespace MvCompanyDescriptionUnit
{
	public partial class TCustomerKnowledgeDescriptionModel : TMvCompanyDescriptionModel
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class CustomerKnowledgeDescriptionModelFactory : CompanyDescriptionKeys
		{
			public CustomerKnowledgeDescriptionModelFactory()
			{
				FInstanceTypeHandle = typeof(TCustomerKnowledgeDescriptionModel).TypeHandle;
				FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance;
			}
		    static CustomerKnowledgeDescriptionModelFactory()
			{
				CustomerKnowledgeDescriptionModelFactoryInstance = new CustomerKnowledgeDescriptionModelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerKnowledgeDescriptionModel).TypeHandle);
			}
			public override System.String HardCodedFormId()
			{
				// A constant, so every call through this reference yields the same id whatever the
				// item.
				return "customer-knowledge";
			}
			public override System.Object Create(TMvFormItemMd ItemMd)
			{
				// The item model is passed to the constructor unchanged; a null item is not
				// checked here.
				return new TCustomerKnowledgeDescriptionModel(ItemMd);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				return new TCustomerKnowledgeDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
