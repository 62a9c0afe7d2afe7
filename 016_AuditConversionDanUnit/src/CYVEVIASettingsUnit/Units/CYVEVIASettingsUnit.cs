// The unit class of CYVEVIASettingsUnit (its TMEPSettings is in CYVEVIASettingsUnit/): the units that use it run its
// class constructor first; the unit's globals the tree uses are not written here.
namespace CYVEVIASettingsUnit.Units
{
	[Elrevia.Delphi.TUnitName("CYVEVIASettingsUnit")]
	public sealed partial class CYVEVIASettingsUnit
	{
	}
}
