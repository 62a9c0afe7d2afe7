// The unit class of NorwegianCyveviaApplicationInfoUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NorwegianCyveviaApplicationInfoUnit.Units
{
	[Elrevia.Delphi.TUnitName("NorwegianCyveviaApplicationInfoUnit")]
	public sealed partial class NorwegianCyveviaApplicationInfoUnit
	{
	}
}
