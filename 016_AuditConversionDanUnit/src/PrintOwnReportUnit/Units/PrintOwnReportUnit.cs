// The unit class of PrintOwnReportUnit (its classes are in PrintOwnReportUnit/): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintOwnReportUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintOwnReportUnit")]
	public sealed partial class PrintOwnReportUnit
	{
	}
}
