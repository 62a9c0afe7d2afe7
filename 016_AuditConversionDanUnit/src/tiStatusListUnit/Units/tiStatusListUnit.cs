// The unit class of tiStatusListUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace tiStatusListUnit.Units
{
	[Elrevia.Delphi.TUnitName("tiStatusListUnit")]
	public sealed partial class tiStatusListUnit
	{
	}
}
