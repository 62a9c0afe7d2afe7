/*
 * Class-reference object for TPlainCompanyDescriptionModel under the CompanyDescriptionKeys shared
 * instance. Unlike the other company description references it does not override HardCodedFormId,
 * so that call gets whatever the base reference returns. Create and CreateFromXml are overridden
 * to build this model from a form item model or from XML, and the static constructor saves the
 * instance before initialising the model class.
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
	public partial class TPlainCompanyDescriptionModel : TMvCompanyDescriptionModel
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class PlainCompanyDescriptionModelFactory : CompanyDescriptionKeys
		{
			public PlainCompanyDescriptionModelFactory()
			{
				FInstanceTypeHandle = typeof(TPlainCompanyDescriptionModel).TypeHandle;
				FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance;
			}
		    static PlainCompanyDescriptionModelFactory()
			{
				PlainCompanyDescriptionModelFactoryInstance = new PlainCompanyDescriptionModelFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPlainCompanyDescriptionModel).TypeHandle);
			}
			public override System.Object Create(TMvFormItemMd ItemMd)
			{
				// Base-typed callers reach this override and get a TPlainCompanyDescriptionModel.
				return new TPlainCompanyDescriptionModel(ItemMd);
			}
			public override System.Object CreateFromXml(IXMLNode ModelElement, System.String FileVersion, [System.Runtime.InteropServices.In]
			[System.Runtime.InteropServices.DefaultParameterValue(default(ModelNode.OptionalModelFlag))] ModelNode.OptionalModelFlag Flag)
			{
				return new TPlainCompanyDescriptionModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
