// The unit class of PrinterSettingsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrinterSettingsUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrinterSettingsUnit")]
	public sealed partial class PrinterSettingsUnit
	{
	}
}
