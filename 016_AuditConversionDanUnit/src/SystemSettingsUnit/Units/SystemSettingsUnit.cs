// The unit class of SystemSettingsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace SystemSettingsUnit.Units
{
	[Elrevia.Delphi.TUnitName("SystemSettingsUnit")]
	public sealed partial class SystemSettingsUnit
	{
	}
}
