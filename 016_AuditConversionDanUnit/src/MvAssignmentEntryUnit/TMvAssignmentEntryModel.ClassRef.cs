// Missing piece of MvAssignmentEntryUnit.TMvAssignmentEntryModel: its class reference AssignmentEntryFormInfo (the Self of
// its class methods; Instance). The assignment entry page is converted with the fundamental data tree
// (TAuditConversionDan.Cnv2011_3_TO_2012_1FundamentalDataTree) and kept in its group; its form id is AssignmentEntry, as
// the tree's addresses of its staff grid name it (TSigningStaffForm, UpdateAssignmentStaffInBudget).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvAssignmentEntryUnit
{
	public partial class TMvAssignmentEntryModel
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AssignmentEntryFormInfo : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
		{
			public static new AssignmentEntryFormInfo Instance;
			public AssignmentEntryFormInfo() { FInstanceTypeHandle = typeof(TMvAssignmentEntryModel).TypeHandle; FClassParent = AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory.Instance; }
			static AssignmentEntryFormInfo() { Instance = new AssignmentEntryFormInfo(); }
			public override string GroupString() { return "fundamentaldata"; }
			public override string HardCodedFormId() { return "AssignmentEntry"; }
			public override object Create(TMvFormItemMd ItemMd) { return new TMvAssignmentEntryModel(ItemMd); }
			public override object CreateFromXml(IXMLNode ModelElement, string FileVersion, [In] ModelNode.OptionalModelFlag Flag = default(ModelNode.OptionalModelFlag))
			{
				return new TMvAssignmentEntryModel(ModelElement, FileVersion, Flag);
			}
		}
	}
}
