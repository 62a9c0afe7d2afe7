// The unit class of tiAddressUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiAddressUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiAddressUnit")]
	public sealed partial class tiAddressUnit
	{
	}
}
