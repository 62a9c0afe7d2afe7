// TMvErrorNotationSummaryModel.GetErrorNotationSummaryModel (not in the tree): the error notation summary form of a year,
// found the way TMvSummaryReviewModel.GetSummaryReviewModel finds a summary form (year + group + "/" + the kind's form id).
// The conversions (TAuditConversionNor.ConvertFrom20174To20176) call it and test the result for nil.
namespace MvErrorNotationSummaryDocumentUnit
{
	public partial class TMvErrorNotationSummaryModel
	{
		public static TMvErrorNotationSummaryModel GetErrorNotationSummaryModel(ErrorNotationSummaryKind Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aYear = "/root/years[1]/")
		{
			return (TMvErrorNotationSummaryModel)GetSummaryReviewModel(Self, AppStorageUnit, aYear);
		}
	}
}
