// The unit class of NetGraphFrameUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NetGraphFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("NetGraphFrameUnit")]
	public sealed partial class NetGraphFrameUnit
	{
	}
}
