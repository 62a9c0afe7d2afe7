/*
 * Lists metadata identifiers as fourteen values, from mdChartOfAccounts at 0 to mdWWSystemFile at
 * 13.
 */
using Elrevia.Delphi;
using CyveviaDataProxyUnit;
using ApplicationConnectionUnit;
using Elrevia.Vcl;
using CyveviaSystemTypes;
using StorageTypes;

namespace BaseAppStorageUnit
{
	#region BaseAppStorageUnit.TReMetaData
	[Elrevia.Delphi.TUnitName("BaseAppStorageUnit")]
	public enum TReMetaData : byte
	{
		mdChartOfAccounts,
		mdLetterToBoardIndex,
		mdChartOfAccounts_Company,
		mdChartOfAccounts_Filter,
		mdLastOwnReportOptions,
		mdUseAptaDocPossibleOnInFinancialYear,
		mdRemTemplateOptions,
		mdUsedLawType,
		mdConversionHistory,
		mdAccountsManagerDescription,
		mdAccountsManagerTemplateName,
		mdAuditStepTemplateFileName,
		mdAuditStepTemplateName,
		mdWWSystemFile,
		// the names the WPF template guide (013) uses
		mdAccountingClassGuid = mdChartOfAccounts, mdAccountClassPersonSelectedLawID = mdChartOfAccounts_Company,
		mdAccountListPersonTypeFilter = mdChartOfAccounts_Filter, mdAccountRowManagerTemplateDescription = mdAccountsManagerDescription,
		/// <summary>
		/// Aliases add no new values. mdAuditStepDescriptionID equals mdAuditStepTemplateName (12),
		/// and mdAuditStepDescriptionFullFileName equals mdAuditStepTemplateFileName (11), so
		/// either name gives the same number.
		/// </summary>
		mdAccountRowManagerTemplateName = mdAccountsManagerTemplateName, mdAuditStepDescriptionID = mdAuditStepTemplateName,
		mdAuditStepDescriptionFullFileName = mdAuditStepTemplateFileName
	}
	#endregion
} /* namespace BaseAppStorageUnit */
