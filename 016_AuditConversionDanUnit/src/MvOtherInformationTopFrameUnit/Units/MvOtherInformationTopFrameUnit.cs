// The unit class of MvOtherInformationTopFrameUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvOtherInformationTopFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvOtherInformationTopFrameUnit")]
	public sealed partial class MvOtherInformationTopFrameUnit
	{
	}
}
