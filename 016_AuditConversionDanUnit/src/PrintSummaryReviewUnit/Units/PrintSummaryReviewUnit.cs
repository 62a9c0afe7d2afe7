// The unit class of PrintSummaryReviewUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintSummaryReviewUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintSummaryReviewUnit")]
	public sealed partial class PrintSummaryReviewUnit
	{
	}
}
