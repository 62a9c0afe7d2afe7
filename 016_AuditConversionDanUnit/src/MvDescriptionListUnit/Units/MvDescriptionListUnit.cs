// The unit class of MvDescriptionListUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvDescriptionListUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvDescriptionListUnit")]
	public sealed partial class MvDescriptionListUnit
	{
	}
}
