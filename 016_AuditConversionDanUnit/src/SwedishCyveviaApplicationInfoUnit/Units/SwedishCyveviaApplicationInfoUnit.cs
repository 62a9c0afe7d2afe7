// The unit class of SwedishCyveviaApplicationInfoUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SwedishCyveviaApplicationInfoUnit.Units
{
	[Elrevia.Delphi.TUnitName("SwedishCyveviaApplicationInfoUnit")]
	public sealed partial class SwedishCyveviaApplicationInfoUnit
	{
	}
}
