// The unit class of MvRoutineDescriptionViewUnit (not in the tree): the frame runs its class constructor first; the unit
// has no globals the tree uses.
namespace MvRoutineDescriptionViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvRoutineDescriptionViewUnit")]
	public sealed partial class MvRoutineDescriptionViewUnit
	{
	}
}
