// The unit class of MvAptaTestFrameUnit (not in the tree): the units that use it run its class constructor first; the
// unit's globals the tree uses are not written here.
namespace MvAptaTestFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvAptaTestFrameUnit")]
	public sealed partial class MvAptaTestFrameUnit
	{
	}
}
