// The unit class of LicenseUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace LicenseUnit.Units
{
	[Elrevia.Delphi.TUnitName("LicenseUnit")]
	public sealed partial class LicenseUnit
	{
	}
}
