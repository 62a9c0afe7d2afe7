// TTemplateGuideStruct (not in the tree): what the WPF template guide works on and what it leaves to FinalizeChanges:
// the file, how the guide was called, and the chosen chart of accounts, account-row template, audit-step option and
// working paper templates ("" / null: no change). The WPF counterpart of TemplateGuideTypeUnit.TTemplateGuideRec;
// written from its callers (TemplateGuideWPFViewModel, WPTemplateFileFunctionsClass).
using AuditStorageUnit;
using BaseAppStorageUnit;
using TemplateGuideTypeUnit;
using WpSelectionListUnit;

namespace WeltaTix.Dialogs.TemplateGuideWPFDlg
{
    public struct TTemplateGuideStruct
    {
        public TBaseAppStorageUnit AppStorageUnit;
        public TAuditStorageUnit AuditStorageUnit;
        public bool CalledFromNew;
        public TCalledFromType CalledFromType;
        public bool LockToNewestChartOfAccount;
        // chart of accounts and account-row (row manager) template chosen
        public string NewChartOfAccounts;
        public string NewChartOfAccountsFilter;
        public string NewAccountsManagerTemplateName;
        public string NewAccountsManagerFilePath;
        public string NewAccountsManagerDescription;
        // audit steps: the choice, and the template version the file had when the guide opened
        public TAuditStepOptions AuditStepOptions;
        public ReTypes.TAuditStepTempVersion IncomingATGTemplate;
        // working paper templates
        public string NewWpMallName;
        public string NewWpFilePath;
        public TWpSelectionList DocSelect;
    }
}
