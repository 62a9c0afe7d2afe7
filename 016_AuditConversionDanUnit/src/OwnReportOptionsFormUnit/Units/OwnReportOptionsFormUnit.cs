// The unit class of OwnReportOptionsFormUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace OwnReportOptionsFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("OwnReportOptionsFormUnit")]
	public sealed partial class OwnReportOptionsFormUnit
	{
	}
}
