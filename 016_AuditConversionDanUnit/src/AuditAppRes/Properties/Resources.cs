// The generated class of the resources AuditAppRes.Properties.Resources (Resources.resx beside it): the texts 016 reads.
using System.Resources;

namespace AuditAppRes.Properties
{
	public static partial class Resources
	{
		static ResourceManager FResourceManager;
		public static ResourceManager ResourceManager =>
			FResourceManager ?? (FResourceManager = new ResourceManager("AuditAppRes.Properties.Resources", typeof(Resources).Assembly));

		public static string AccountRowModelCollect_SplitAccMarkId => ResourceManager.GetString("AccountRowModelCollect_SplitAccMarkId");
		public static string AccountRowModelCollect_SplitAccountStr => ResourceManager.GetString("AccountRowModelCollect_SplitAccountStr");
		public static string AttachExternalFileForm_ExternalFileDuplicateQustion => ResourceManager.GetString("AttachExternalFileForm_ExternalFileDuplicateQustion");
		public static string AttachExternalFileForm_ExternalFileIsFolder => ResourceManager.GetString("AttachExternalFileForm_ExternalFileIsFolder");
		public static string AuditStepSelectionQueriesFrame_AccountsColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_AccountsColumnCaption");
		public static string AuditStepSelectionQueriesFrame_AmountColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_AmountColumnCaption");
		public static string AuditStepSelectionQueriesFrame_AskRemoveSelectionQueryFromTemplate => ResourceManager.GetString("AuditStepSelectionQueriesFrame_AskRemoveSelectionQueryFromTemplate");
		public static string AuditStepSelectionQueriesFrame_BothAmountString => ResourceManager.GetString("AuditStepSelectionQueriesFrame_BothAmountString");
		public static string AuditStepSelectionQueriesFrame_CreditAmountString => ResourceManager.GetString("AuditStepSelectionQueriesFrame_CreditAmountString");
		public static string AuditStepSelectionQueriesFrame_DateColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_DateColumnCaption");
		public static string AuditStepSelectionQueriesFrame_DebitAmountString => ResourceManager.GetString("AuditStepSelectionQueriesFrame_DebitAmountString");
		public static string AuditStepSelectionQueriesFrame_JournalEntryEntryDateString => ResourceManager.GetString("AuditStepSelectionQueriesFrame_JournalEntryEntryDateString");
		public static string AuditStepSelectionQueriesFrame_JournalEntryIdColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_JournalEntryIdColumnCaption");
		public static string AuditStepSelectionQueriesFrame_JournalIdColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_JournalIdColumnCaption");
		public static string AuditStepSelectionQueriesFrame_LedgerEntryDateString => ResourceManager.GetString("AuditStepSelectionQueriesFrame_LedgerEntryDateString");
		public static string AuditStepSelectionQueriesFrame_MusColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_MusColumnCaption");
		public static string AuditStepSelectionQueriesFrame_QueryColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_QueryColumnCaption");
		public static string AuditStepSelectionQueriesFrame_TextColumnCaption => ResourceManager.GetString("AuditStepSelectionQueriesFrame_TextColumnCaption");
		public static string Diagram_Analysis_NetSalesAreEmpty => ResourceManager.GetString("Diagram_Analysis_NetSalesAreEmpty");
		public static string Diagram_Analysis_Overheads => ResourceManager.GetString("Diagram_Analysis_Overheads");
		public static string Diagram_Analysis_Products => ResourceManager.GetString("Diagram_Analysis_Products");
		public static string Diagram_Analysis_Result => ResourceManager.GetString("Diagram_Analysis_Result");
		public static string Diagram_Analysis_Sales => ResourceManager.GetString("Diagram_Analysis_Sales");
		public static string Diagram_Analysis_Staff => ResourceManager.GetString("Diagram_Analysis_Staff");
		public static string Diagram_Analysis_TB => ResourceManager.GetString("Diagram_Analysis_TB");
		public static string Diagram_Analysis_XTitle => ResourceManager.GetString("Diagram_Analysis_XTitle");
		public static string Diagram_Analysis_YProcTitle => ResourceManager.GetString("Diagram_Analysis_YProcTitle");
		public static string Diagram_Analysis_YTKrTitle => ResourceManager.GetString("Diagram_Analysis_YTKrTitle");
		public static string MvAptaTestFrame_BaseAccountsCaption => ResourceManager.GetString("MvAptaTestFrame_BaseAccountsCaption");
		public static string MvAptaTestFrame_ControlAccountCaption => ResourceManager.GetString("MvAptaTestFrame_ControlAccountCaption");
		public static string MvAptaTestFrame_DebitCreaditChoiceCaption => ResourceManager.GetString("MvAptaTestFrame_DebitCreaditChoiceCaption");
		public static string MvAptaTestFrame_JournalIdCaption => ResourceManager.GetString("MvAptaTestFrame_JournalIdCaption");
		public static string MvAptaTestFrame_LeastSumDeviationCaption => ResourceManager.GetString("MvAptaTestFrame_LeastSumDeviationCaption");
		public static string MvAptaTestFrame_LeasteSumOnBaseAccountCaption => ResourceManager.GetString("MvAptaTestFrame_LeasteSumOnBaseAccountCaption");
		public static string MvAptaTestFrame_NumberOfRejectedJournalEntriesCaption => ResourceManager.GetString("MvAptaTestFrame_NumberOfRejectedJournalEntriesCaption");
		public static string MvAptaTestFrame_PercentageCaption => ResourceManager.GetString("MvAptaTestFrame_PercentageCaption");
		public static string MvAptaTestFrame_PeriodCaption => ResourceManager.GetString("MvAptaTestFrame_PeriodCaption");
		public static string MvAptaTestFrame_QueryCaption => ResourceManager.GetString("MvAptaTestFrame_QueryCaption");
		public static string MvAssignmentEntryView_FileShareBackupExtension => ResourceManager.GetString("MvAssignmentEntryView_FileShareBackupExtension");
		public static string MvAuditStepModels_NothingToSaveInAuditStepTemplate => ResourceManager.GetString("MvAuditStepModels_NothingToSaveInAuditStepTemplate");
		public static string MvDocumentationGuide_RisksAreSetOnAccountClaimsStr => ResourceManager.GetString("MvDocumentationGuide_RisksAreSetOnAccountClaimsStr");
		public static string MvDocumentationGuide_UseAptaDocumentationStr => ResourceManager.GetString("MvDocumentationGuide_UseAptaDocumentationStr");
		public static string MvNavigationTree_PageNumberString => ResourceManager.GetString("MvNavigationTree_PageNumberString");
		public static string RecordStreamMessageDatabase_MsgDontExist => ResourceManager.GetString("RecordStreamMessageDatabase_MsgDontExist");
		public static string ReAptaSelectionType_QueryTreesPostConnectionString => ResourceManager.GetString("ReAptaSelectionType_QueryTreesPostConnectionString");
		public static string SentenceMenuBuilder_CreateAndChangeStandardTexts => ResourceManager.GetString("SentenceMenuBuilder_CreateAndChangeStandardTexts");
		public static string SharedFileListForm_AllMaskCaption => ResourceManager.GetString("SharedFileListForm_AllMaskCaption");
		public static string SharedFileListForm_AllWKAFiles => ResourceManager.GetString("SharedFileListForm_AllWKAFiles");
		public static string SharedFileListForm_CaptionText => ResourceManager.GetString("SharedFileListForm_CaptionText");
		public static string SharedFileListForm_MergeInfo => ResourceManager.GetString("SharedFileListForm_MergeInfo");
		public static string SharedFileListForm_OrgMaskCaption => ResourceManager.GetString("SharedFileListForm_OrgMaskCaption");
		public static string SieUtils_CrcSame_NoImportOfSameFile => ResourceManager.GetString("SieUtils_CrcSame_NoImportOfSameFile");
		public static string TemplateGuideForm_TemplateLibrayIsEmpty => ResourceManager.GetString("TemplateGuideForm_TemplateLibrayIsEmpty");
	}
}
