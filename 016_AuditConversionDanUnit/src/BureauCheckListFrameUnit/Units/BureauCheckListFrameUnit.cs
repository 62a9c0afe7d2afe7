// The unit class of BureauCheckListFrameUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace BureauCheckListFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("BureauCheckListFrameUnit")]
	public sealed partial class BureauCheckListFrameUnit
	{
	}
}
