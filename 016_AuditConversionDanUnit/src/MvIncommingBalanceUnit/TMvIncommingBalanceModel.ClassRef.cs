// The class reference of TMvIncommingBalanceModel (not in the tree), IncommingModelClassRef (Instance): the page of
// the incoming balances is one form, "Incomming balance", kept directly under the year (the conversions read it at
// /root/years[1]/Incomming balance), so its group is empty.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvIncommingBalanceUnit
{
	public partial class TMvIncommingBalanceModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class IncommingModelClassRef : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new IncommingModelClassRef Instance;
			public IncommingModelClassRef() { FInstanceTypeHandle = typeof(TMvIncommingBalanceModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			static IncommingModelClassRef() { Instance = new IncommingModelClassRef(); }
			public override string GroupString() { return ""; }
			public override string HardCodedFormId() { return "Incomming balance"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvIncommingBalanceModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvIncommingBalanceModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
