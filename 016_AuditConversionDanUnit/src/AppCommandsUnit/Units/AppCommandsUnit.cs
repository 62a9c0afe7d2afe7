// The unit class of AppCommandsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AppCommandsUnit.Units
{
	[Elrevia.Delphi.TUnitName("AppCommandsUnit")]
	public sealed partial class AppCommandsUnit
	{
	}
}
