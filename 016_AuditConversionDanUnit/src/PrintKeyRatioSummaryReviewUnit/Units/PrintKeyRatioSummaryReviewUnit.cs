// The unit class of PrintKeyRatioSummaryReviewUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintKeyRatioSummaryReviewUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintKeyRatioSummaryReviewUnit")]
	public sealed partial class PrintKeyRatioSummaryReviewUnit
	{
	}
}
