// The rest of record ModelFormId of unit AuditModelManagerUnit (AuditModelManagerUnit.ValueHolders.cs): the form class that
// TAuditModelManager.FindTreeItemMd looks for beside the form id.
using System.Runtime.InteropServices;

namespace AuditModelManagerUnit
{
	internal partial struct ModelFormId
	{
		public MvModelUnit.ModelNode.ModelClassRef AnyAuditFormMd;
	}
}
