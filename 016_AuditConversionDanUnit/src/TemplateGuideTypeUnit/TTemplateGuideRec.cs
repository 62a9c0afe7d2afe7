// The record the template guide works on and the audit-step choices it carries (unit TemplateGuideTypeUnit; not in the
// tree). Members are those the guide forms (TemplateGuideFormDanUnit, TemplateGuideFormUnit) and the document template
// frame (TemplateFileListFrameUnit) read and write. A Delphi record: ShowDlg copies it into the form and back on mrOk,
// so it is a struct here. The order of TAuditStepOptions is a guess (asoKeepAuditSteps first, so a fresh record keeps
// what the file has).
namespace TemplateGuideTypeUnit
{
	[Elrevia.Delphi.TUnitName("TemplateGuideTypeUnit")]
	public enum TAuditStepOptions : byte
	{
		asoKeepAuditSteps,
		asoOpenStdAuditStepTemplate,
		asoOpenOwnCompanyTemplate,
		asoMarkAllSteps,
		asoUnmarkAllSteps,
		asoOpenRevisionAuditStepTemplate,
		asoOpenReviewAuditStepTemplate,
		asoOpenUtvAuditStepTemplate,
		asoOpenAssistanceAuditStepTemplate,
		asoAarsoppgjoerAuditStepTemplate,
		asoAarsregnskapOgLignAuditStepTemplate
	}

	[Elrevia.Delphi.TUnitName("TemplateGuideTypeUnit")]
	public struct TTemplateGuideRec
	{
		public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit;
		public bool CalledFromNew;
		public bool CalledFromNewYear;
		public bool LockToNewestChartOfAccount;
		public bool OldAuditFileType;
		// chart of accounts and account-row (row manager) template chosen
		public string NewChartOfAccounts;
		public string NewChartOfAccountsFilter;
		public string NewAccountsManagerFilePath;
		public string NewAccountsManagerTemplateName;
		public string NewAccountsManagerDescription;
		public bool KeepIntervals;
		// audit steps
		public TAuditStepOptions AuditStepOptions;
		public TAuditStepOptions AuditStepTemplate;
		public TAuditStepOptions AuditStepStatus;
		public string NewAuditStepTemplateFilePath;
		public bool UseSelectionQueries;
		public bool UseSelectionQueriesVisible;
		// document (working paper) templates
		public bool LeaveWpTemplate;
		public bool OldWpTemplateExist;
		public string NewWpMallName;
		public string NewWpFilePath;
		public WpSelectionListUnit.TWpSelectionList DocSelect;
	}
}
