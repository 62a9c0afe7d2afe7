// Missing pieces of MvKeyRatioSummaryReviewUnit (not in the tree): GetKeyRatioSummaryModel, the page model the key ratio
// summary frame shows (the page itself, as TMvPlanningModel.GetPlanningModel and TMvSummaryReviewModel.GetSummaryModel),
// and its PageFactory: the summary page's models and those of the key ratio frame it shows read-only (annotations, its
// add-to flags and dates, which the frame binds and the report generator reads), as TMvKeyRatioModel makes them.
namespace MvKeyRatioSummaryReviewUnit
{
	public partial class TMvKeyRatioSummaryReviewModel
	{
		public TMvKeyRatioSummaryReviewModel GetKeyRatioSummaryModel()
		{
			return this;
		}

		public override void PageFactory(MvNavigationTreeUnit.TMvFormItemMd ItemMd, [System.Runtime.InteropServices.In] string FormCaption)
		{
			base.PageFactory(ItemMd, FormCaption);
			KeyRatioFrameUnit.TKeyRatio_Frame.EstablishModels(KeyRatioFrameUnit.TKeyRatio_Frame.KeyRatioKind.Instance, MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(ItemMd), this, false);
		}
	}
}
