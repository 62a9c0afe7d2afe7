// The unit class of SynkDefsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SynkDefsUnit.Units
{
	[Elrevia.Delphi.TUnitName("SynkDefsUnit")]
	public sealed partial class SynkDefsUnit
	{
	}
}
