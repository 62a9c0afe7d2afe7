// The unit class of tiTigerUtilsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiTigerUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiTigerUtilsUnit")]
	public sealed partial class tiTigerUtilsUnit
	{
	}
}
