// The unit class of MvAssignmentEntryUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvAssignmentEntryUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvAssignmentEntryUnit")]
	public sealed partial class MvAssignmentEntryUnit
	{
	}
}
