// Missing class of MvCompanyDescriptionUnit (not in the tree): the company description form "understanding of the
// client and its environment" (form id understanding-client, as the Danish tree and conversion name it). Its description
// memo and the three report flags are the ones TMvCompanyDescriptionModel.GenerateReport reads for it.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvCompanyDescriptionUnit
{
	[TUnitName("MvCompanyDescriptionUnit")]
	public partial class TMvUnderstandingTheClientModel : TMvCompanyDescriptionModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class UnderstandingClientKeys : TMvCompanyDescriptionModel.CompanyDescriptionKeys
		{
			public static new UnderstandingClientKeys Instance;
			public static UnderstandingClientKeys SourceGuid { get { return Instance; } }
			public UnderstandingClientKeys() { FInstanceTypeHandle = typeof(TMvUnderstandingTheClientModel).TypeHandle; FClassParent = CompanyDescriptionKeys.CompanyDescriptionKeysInstance; }
			static UnderstandingClientKeys() { Instance = new UnderstandingClientKeys(); }
			public override string HardCodedFormId() { return "understanding-client"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvUnderstandingTheClientModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvUnderstandingTheClientModel(ModelElement, FileVersion, Flag);
			}
		}

		public TMvUnderstandingTheClientModel(TMvFormItemMd ItemMd) : base(ItemMd) { }

		public TMvUnderstandingTheClientModel(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag) { }

		public override void PageFactory(TMvFormItemMd ItemMd, string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			AddModel(new TStrMd("descriptiontext-memo", ""), true);
			AddModel(new TBoolMd("add-to-pm-description", false, true), true);
			AddModel(new TBoolMd("add-to-letter-description", false, true), true);
			AddModel(new TBoolMd("add-to-modified-description", false, true), true);
		}
	}
}
