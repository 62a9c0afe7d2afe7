// The unit class of MvClosingAuditCheckListUnit (the closing audit checklist model; its model class stands in
// GenericCheckListFrameUnit/OldFormModelsNotInTree.cs): CheckListFrameUnit runs its class constructor first; the unit
// has no globals the tree reaches through it.
namespace MvClosingAuditCheckListUnit.Units
{
	public sealed partial class MvClosingAuditCheckListUnit
	{
	}
}
