// The unit class of CountryAppSpecificBaseUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CountryAppSpecificBaseUnit.Units
{
	[Elrevia.Delphi.TUnitName("CountryAppSpecificBaseUnit")]
	public sealed partial class CountryAppSpecificBaseUnit
	{
	}
}
