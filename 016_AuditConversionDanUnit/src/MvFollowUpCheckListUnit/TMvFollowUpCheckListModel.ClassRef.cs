// The class reference of TMvFollowUpCheckListModel (not in the tree), FollowUpCheckListModelFactory (instance
// Instance): the follow-up form is kept under summary-review/followup (its error checks read root/years[1]/summary-review/followup);
// and AuditErrorContext, the state AuditErrorsControles hands its checks.
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvFollowUpCheckListUnit
{
	public partial class TMvFollowUpCheckListModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class FollowUpCheckListModelFactory : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new FollowUpCheckListModelFactory Instance;
			public FollowUpCheckListModelFactory() { FInstanceTypeHandle = typeof(TMvFollowUpCheckListModel).TypeHandle; FClassParent = AuditFormMdFactoryInstance; }
			static FollowUpCheckListModelFactory() { Instance = new FollowUpCheckListModelFactory(); }
			public override string GroupString() { return "summary-review"; }
			public override string HardCodedFormId() { return "followup"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvFollowUpCheckListModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvFollowUpCheckListModel(ModelElement, FileVersion, Flag);
			}
		}
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct AuditErrorContext
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public global::AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
	}
}
