// The unit class of AppConnectionUtilsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AppConnectionUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("AppConnectionUtilsUnit")]
	public sealed partial class AppConnectionUtilsUnit
	{
	}
}
