// The unit class of CyveviaReportFrameUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CyveviaReportFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaReportFrameUnit")]
	public sealed partial class CyveviaReportFrameUnit
	{
	}
}
