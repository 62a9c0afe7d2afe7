// The unit class of CyveviaReportUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CyveviaReportUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaReportUnit")]
	public sealed partial class CyveviaReportUnit
	{
	}
}
