// The unit class of KeyRatioFrameUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace KeyRatioFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("KeyRatioFrameUnit")]
	public sealed partial class KeyRatioFrameUnit
	{
	}
}
