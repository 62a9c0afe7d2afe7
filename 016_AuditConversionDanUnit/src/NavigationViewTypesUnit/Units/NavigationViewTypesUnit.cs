// The unit class of NavigationViewTypesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NavigationViewTypesUnit.Units
{
	[Elrevia.Delphi.TUnitName("NavigationViewTypesUnit")]
	public sealed partial class NavigationViewTypesUnit
	{
	}
}
