// The unit class of AppParametersUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AppParametersUnit.Units
{
	[Elrevia.Delphi.TUnitName("AppParametersUnit")]
	public sealed partial class AppParametersUnit
	{
	}
}
