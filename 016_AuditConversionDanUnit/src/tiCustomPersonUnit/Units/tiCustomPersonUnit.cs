// The unit class of tiCustomPersonUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiCustomPersonUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiCustomPersonUnit")]
	public sealed partial class tiCustomPersonUnit
	{
	}
}
