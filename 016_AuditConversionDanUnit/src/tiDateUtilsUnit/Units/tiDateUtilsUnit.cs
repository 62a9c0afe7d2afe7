// The unit class of tiDateUtilsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiDateUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiDateUtilsUnit")]
	public sealed partial class tiDateUtilsUnit
	{
	}
}
