// The unit class of NavigationUtilsUnit (not in the tree; its TReAction is in NavigationUtilsUnit/): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NavigationUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("NavigationUtilsUnit")]
	public sealed partial class NavigationUtilsUnit
	{
	}
}
