// The unit class of MvFollowUpCheckListUnit (not in the tree): the unit's classes run its class constructor first; the
// unit has no globals the tree uses.
namespace MvFollowUpCheckListUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvFollowUpCheckListUnit")]
	public sealed partial class MvFollowUpCheckListUnit
	{
	}
}
