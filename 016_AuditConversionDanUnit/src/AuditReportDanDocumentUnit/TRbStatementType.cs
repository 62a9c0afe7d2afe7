/*
 * Lists statement kinds. stNotSet is 0, so a zero-initialised field or a default value holds
 * stNotSet until another kind is assigned.
 */
using BaseAppStorageUnit;

namespace AuditReportDanDocumentUnit
{
	#region AuditReportDanDocumentUnit.TRbStatementType
	[Elrevia.Delphi.TUnitName("AuditReportDanDocumentUnit")]
	public enum TRbStatementType : byte
	{
		stNotSet,
		stAnnualRevision,
		stAnnualRevisionABF,
		stAnnualReview,
		stAccountingReview,
		stBudgetReview,
		stAccountingAssist,
		stTaxAssist,
		stTaxReview,
		stExtendedReview,
		stVatTaxAssist,
		stCovid19,
		stCovid19addsta,
		stCovid19big,
		stCovid19taxcre,
		stCovid19EndRev,
		stISAE3000high,
		stISAE3000lim
	}
	#endregion
} /* namespace AuditReportDanDocumentUnit */
