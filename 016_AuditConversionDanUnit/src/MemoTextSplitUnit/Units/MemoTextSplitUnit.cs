// The unit class of MemoTextSplitUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MemoTextSplitUnit.Units
{
	[Elrevia.Delphi.TUnitName("MemoTextSplitUnit")]
	public sealed partial class MemoTextSplitUnit
	{
	}
}
