// The unit class of PrinterDeviceUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrinterDeviceUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrinterDeviceUnit")]
	public sealed partial class PrinterDeviceUnit
	{
	}
}
