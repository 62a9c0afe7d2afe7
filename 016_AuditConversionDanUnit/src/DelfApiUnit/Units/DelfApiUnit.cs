// The unit class of DelfApiUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace DelfApiUnit.Units
{
	[Elrevia.Delphi.TUnitName("DelfApiUnit")]
	public sealed partial class DelfApiUnit
	{
	}
}
