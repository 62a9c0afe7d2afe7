// The unit class of MvAssignmentEntryViewUnit (not in the tree): the unit's classes run its class constructor first;
// the unit has no globals the tree uses.
namespace MvAssignmentEntryViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvAssignmentEntryViewUnit")]
	public sealed partial class MvAssignmentEntryViewUnit
	{
	}
}
