// The record types of unit AuditModelManagerUnit its routines pass by reference (not in the tree): the audit file an
// access entry is read into, and the form class and id TAuditModelManager.FindTreeItemMd looks for.
using System.Runtime.InteropServices;

namespace AuditModelManagerUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct ModelAuditStorage
	{
		public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct ModelFormId
	{
		public string FormId;
		public MvModelUnit.ModelNode.ModelClassRef AnyAuditFormMd;
	}
}
