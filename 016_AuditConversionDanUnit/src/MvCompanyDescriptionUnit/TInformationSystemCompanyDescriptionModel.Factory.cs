/*
 * Class-reference object named CompanyDescriptionForm that produces
 * TInformationSystemCompanyDescriptionModel, with the CompanyDescriptionKeys shared instance as
 * parent. It overrides the form id with "information-system" and builds models from a form item
 * model or from XML. The static constructor stores its instance in InformationSystemRow before
 * initialising the model class.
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
	public partial class TInformationSystemCompanyDescriptionModel : TMvCompanyDescriptionModel
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class CompanyDescriptionForm : CompanyDescriptionKeys
		{
			public CompanyDescriptionForm()
			{
				// The handle names the produced model type, not this reference's own class.
				FInstanceTypeHandle = typeof(TInformationSystemCompanyDescriptionModel).TypeHandle;
				FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance;
			}
		    static CompanyDescriptionForm()
			{
				InformationSystemRow = new CompanyDescriptionForm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInformationSystemCompanyDescriptionModel).TypeHandle);
			}
			public override System.String HardCodedFormId()
			{
				// A fixed id, distinct from the "customer-knowledge" id returned by the sibling
				// reference.
				return "information-system";
			}
			public override System.Object Create(TMvFormItemMd ItemMd)
			{
				return new TInformationSystemCompanyDescriptionModel(ItemMd);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				return new TInformationSystemCompanyDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
