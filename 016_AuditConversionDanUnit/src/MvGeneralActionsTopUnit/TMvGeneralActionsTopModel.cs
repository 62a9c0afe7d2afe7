// The unit MvGeneralActionsTopUnit (not in the tree): TMvGeneralActionsTopModel, the top page (form id "top") of the group of the general actions, which the
// Danish conversion from 2019.3 (TAuditConversionDan.Conversion2019_4) puts into the tree. It holds no models of its own here; its
// group "generalactionstop" is taken as the other top pages' (TMvOtherInformationTopModel: "otherinformationtop").
using System;
using System.Runtime.InteropServices;
using AuditFormMdUnit;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvGeneralActionsTopUnit
{
	[Elrevia.Delphi.TUnitName("MvGeneralActionsTopUnit")]
	public partial class TMvGeneralActionsTopModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class GeneralActionsTopModelKeys : AuditFormMdFactory
		{
			public static readonly GeneralActionsTopModelKeys GeneralActionsTopGroupKeys = new GeneralActionsTopModelKeys();
			public GeneralActionsTopModelKeys() { FInstanceTypeHandle = typeof(TMvGeneralActionsTopModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "generalactionstop"; }
			public override string HardCodedFormId() { return "top"; }
		}
		public TMvGeneralActionsTopModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvGeneralActionsTopModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}
}
