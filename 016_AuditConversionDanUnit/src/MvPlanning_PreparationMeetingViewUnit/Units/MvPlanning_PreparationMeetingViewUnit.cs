// The unit class of MvPlanning_PreparationMeetingViewUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvPlanning_PreparationMeetingViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvPlanning_PreparationMeetingViewUnit")]
	public sealed partial class MvPlanning_PreparationMeetingViewUnit
	{
	}
}
