// The unit MvAssesmTopUnit (not in the tree): TMvAssesmTopModel, the top page (form id "top") of the group of the review of the annual accounts ("Gennemgang af årsregnskab"), which the
// Danish conversion from 2019.3 (TAuditConversionDan.Conversion2019_4) puts into the tree. It holds no models of its own here; its
// group "assesmtop" is taken as the other top pages' (TMvOtherInformationTopModel: "otherinformationtop").
using System;
using System.Runtime.InteropServices;
using AuditFormMdUnit;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvAssesmTopUnit
{
	[Elrevia.Delphi.TUnitName("MvAssesmTopUnit")]
	public partial class TMvAssesmTopModel : TAuditFormMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AssesmTopModelKeys : AuditFormMdFactory
		{
			public static readonly AssesmTopModelKeys AssesmTopGroupKeys = new AssesmTopModelKeys();
			public AssesmTopModelKeys() { FInstanceTypeHandle = typeof(TMvAssesmTopModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			public override string GroupString() { return "assesmtop"; }
			public override string HardCodedFormId() { return "top"; }
		}
		public TMvAssesmTopModel(TMvFormItemMd ItemMd) : base(ItemMd) { }
		public TMvAssesmTopModel(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag)) : base(ModelElement, FileVersion, Flag) { }
	}
}
