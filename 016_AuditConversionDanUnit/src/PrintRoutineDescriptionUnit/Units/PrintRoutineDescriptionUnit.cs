// The unit class of PrintRoutineDescriptionUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintRoutineDescriptionUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintRoutineDescriptionUnit")]
	public sealed partial class PrintRoutineDescriptionUnit
	{
	}
}
