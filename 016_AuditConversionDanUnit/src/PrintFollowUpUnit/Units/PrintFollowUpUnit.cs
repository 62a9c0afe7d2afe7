// The unit class of PrintFollowUpUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintFollowUpUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintFollowUpUnit")]
	public sealed partial class PrintFollowUpUnit
	{
	}
}
