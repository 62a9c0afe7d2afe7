// The unit class of RiskFrameUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace RiskFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("RiskFrameUnit")]
	public sealed partial class RiskFrameUnit
	{
	}
}
