// The class reference of TMvFundamentalDataModel (not in the tree; the model and its callers name it FormGroupKey, its
// instance Instance / FUNDAMENTAL_BOOKING_MODUL / RootFundamental): the page /root/years[n]/fundamentaldata/fundamental.
using System;
using System.Runtime.InteropServices;

namespace MvFundamentalDataUnit
{
	public partial class TMvFundamentalDataModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FormGroupKey : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new FormGroupKey Instance;
			public static FormGroupKey FUNDAMENTAL_BOOKING_MODUL, RootFundamental;
			public FormGroupKey() { FInstanceTypeHandle = typeof(TMvFundamentalDataModel).TypeHandle; FClassParent = AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory.Instance; }
			static FormGroupKey() { Instance = FUNDAMENTAL_BOOKING_MODUL = RootFundamental = new FormGroupKey(); }
			public override string GroupString() { return "fundamentaldata"; }
			public override string HardCodedFormId() { return "fundamental"; }
			public override object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvFundamentalDataModel(ItemMd); }
			public override object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] MvModelUnit.ModelNode.OptionalModelFlag Flag = default(MvModelUnit.ModelNode.OptionalModelFlag))
			{
				return new TMvFundamentalDataModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
