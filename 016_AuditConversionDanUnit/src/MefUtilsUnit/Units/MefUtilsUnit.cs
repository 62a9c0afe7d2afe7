// The unit class of MefUtilsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MefUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("MefUtilsUnit")]
	public sealed partial class MefUtilsUnit
	{
	}
}
