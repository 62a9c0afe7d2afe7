// The unit class of AppCommandInstanceUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AppCommandInstanceUnit.Units
{
	[Elrevia.Delphi.TUnitName("AppCommandInstanceUnit")]
	public sealed partial class AppCommandInstanceUnit
	{
	}
}
