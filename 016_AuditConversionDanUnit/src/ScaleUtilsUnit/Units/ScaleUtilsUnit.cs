// The unit class of ScaleUtilsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ScaleUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("ScaleUtilsUnit")]
	public sealed partial class ScaleUtilsUnit
	{
	}
}
