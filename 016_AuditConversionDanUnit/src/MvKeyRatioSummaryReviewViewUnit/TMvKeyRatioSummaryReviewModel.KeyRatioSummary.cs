// Missing piece of MvKeyRatioSummaryReviewUnit (not in the tree): GetKeyRatioSummaryModel, the page model the key ratio
// summary frame shows (the page itself, as TMvPlanningModel.GetPlanningModel and TMvSummaryReviewModel.GetSummaryModel).
namespace MvKeyRatioSummaryReviewUnit
{
	public partial class TMvKeyRatioSummaryReviewModel
	{
		public TMvKeyRatioSummaryReviewModel GetKeyRatioSummaryModel()
		{
			return this;
		}
	}
}
