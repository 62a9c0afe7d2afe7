// The unit class of tiPersonLightListUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiPersonLightListUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiPersonLightListUnit")]
	public sealed partial class tiPersonLightListUnit
	{
	}
}
