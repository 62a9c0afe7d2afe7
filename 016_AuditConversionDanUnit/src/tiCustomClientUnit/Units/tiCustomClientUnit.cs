// The unit class of tiCustomClientUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiCustomClientUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiCustomClientUnit")]
	public sealed partial class tiCustomClientUnit
	{
	}
}
