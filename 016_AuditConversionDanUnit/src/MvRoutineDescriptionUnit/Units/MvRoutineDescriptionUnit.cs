// The unit class of MvRoutineDescriptionUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvRoutineDescriptionUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvRoutineDescriptionUnit")]
	public sealed partial class MvRoutineDescriptionUnit
	{
	}
}
