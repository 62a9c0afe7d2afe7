// The unit class of CyveviaFormattingUnit (its formatting types are in CyveviaFormattingUnit/): the units that use it
// run its class constructor first; the unit's globals the tree uses are not written here.
namespace CyveviaFormattingUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaFormattingUnit")]
	public sealed partial class CyveviaFormattingUnit
	{
	}
}
