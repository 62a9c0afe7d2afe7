// The unit class of MvSummaryReviewViewUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace MvSummaryReviewViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvSummaryReviewViewUnit")]
	public sealed partial class MvSummaryReviewViewUnit
	{
	}
}
