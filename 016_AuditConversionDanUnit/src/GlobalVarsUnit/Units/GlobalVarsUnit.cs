// The unit class of GlobalVarsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace GlobalVarsUnit.Units
{
	[Elrevia.Delphi.TUnitName("GlobalVarsUnit")]
	public sealed partial class GlobalVarsUnit
	{
	}
}
