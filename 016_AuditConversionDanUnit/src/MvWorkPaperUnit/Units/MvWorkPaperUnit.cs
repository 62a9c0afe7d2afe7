// The unit class of MvWorkPaperUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvWorkPaperUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvWorkPaperUnit")]
	public sealed partial class MvWorkPaperUnit
	{
	}
}
