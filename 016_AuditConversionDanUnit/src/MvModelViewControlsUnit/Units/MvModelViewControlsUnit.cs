// The unit class of MvModelViewControlsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvModelViewControlsUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvModelViewControlsUnit")]
	public sealed partial class MvModelViewControlsUnit
	{
	}
}
