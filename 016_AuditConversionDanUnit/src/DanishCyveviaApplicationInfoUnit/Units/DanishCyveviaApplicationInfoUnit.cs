// The unit class of DanishCyveviaApplicationInfoUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DanishCyveviaApplicationInfoUnit.Units
{
	[Elrevia.Delphi.TUnitName("DanishCyveviaApplicationInfoUnit")]
	public sealed partial class DanishCyveviaApplicationInfoUnit
	{
	}
}
