// The unit class of DelfModelManagerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DelfModelManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("DelfModelManagerUnit")]
	public sealed partial class DelfModelManagerUnit
	{
	}
}
