// The unit class of MvFollowUpCheckListDocumentViewUnit (not in the tree): the unit's classes run its class constructor first; the unit has
// no globals the tree uses.
namespace MvFollowUpCheckListDocumentViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvFollowUpCheckListDocumentViewUnit")]
	public sealed partial class MvFollowUpCheckListDocumentViewUnit
	{
	}
}
