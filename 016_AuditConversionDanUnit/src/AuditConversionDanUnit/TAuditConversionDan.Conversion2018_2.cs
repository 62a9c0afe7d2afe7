/*
 * Upgrades a stored Danish audit document's model tree from the 2018_1 layout to the 2018_2
 * layout, working through TAuditConversionDan.Cnv2018_1_TO_2018_2. It adds a string field to the
 * first-year fundamental data, then makes a long series of AddBoolModelsToForm calls that attach
 * named boolean fields to forms picked by GUID strings. It also extends three grids (follow-up
 * checklist, assignment staff, audit report signers) with one new column each, padding each column
 * with empty cells to the length of an existing sibling column. Finally it changes the caption of
 * one form item. Every lookup is checked for null, and the matching step is skipped, so a document
 * missing any target still converts the rest.
 */
namespace AuditConversionDanUnit
{
using SystemDefinedUnit;
using DataModelUnit;
using DataModelManagerUnit;
using CompDataUnit;
using fmuHintsUnit;
using FinancialYearsUnit;
using FinYearReportModelUnit;
using GeneralCyveviaTypesUnit;
using FieldLibraryUnit;
using LicenseClientUnit;
using LicenseDataUnit;
using LicensePeculiarUnit;
using LicensePeculiarPMIndiaUnit;
using MvFundamentalDataUnit;
using MvUnit;
using MvAddressUnit;
using MvReportGeneratorUnit;
using SieToAccountManagerUnit;
using SieOneToAccountManagerUnit;
using SieTwoToAccountManagerUnit;
using SieOneAccountSummaryUnit;
using SieTwoAccountSummaryUnit;
using SieOneFlatImportUnit;
using SieTwoFlatImportUnit;
using MvReportRegistrationUnit;
using DelfLicensePeculiarUnit;
using DelfLicenseUnitUnit;
using DelfResultDataUnit;
using MvLocalizationFactoryUnit;
using SecurityDefinedUnit;
using PMinfoRowManagerUnit;
using MvTransactionAnalysisModelUnit;
using KeyRatioModelUnit;
using SieRowUnit;
using MvSieFileModelUnit;
using SIEFileModelUnit;
using ChartAccountManagerUnit;
using AccountRowManagerUnit;
using AccountRowObjectUnit;
using DelfProcedureUnit;
using ControlPeculiarUnit;
using MvConrtolsDefinedUnit;
using ControlProxyUnit;
using DelfModelUnit;
using StorageInfoUnit;
using StorageConstantsUnit;
using StringUnit;
using SystemUnit;
using SiFiDocumentCoordinatorUnit;
using ConnDefinedUnit;
using AppConnectionUnit;
using ConnConstantsUnit;
using ExternalDocumentUnit;
using ExternalDocumentTypesUnit;
using ExternalDocumentManagerUnit;
using ConnectionSupportUnit;
using ConnectionInitUnit;
using AppDefinedUnit;
using GlobalsUnit;
using MvStorageUnit;
using AppServerCoordinatorUnit;
using ServerObjectUnit;
using NJServerConnectionUnit;
using MvDocDefinedUnit;
using WordProcessorUnit;
using MvMiscUnit;
using MvModelUnit;
using WordAssemblerUnit;
using ReportGeneratorUnit;
using ReportGeneratorTypesUnit;
using ElectronicSigningUnit;
using WordAssemblerSigningUnit;
using AddressManagerUnit;
using AddressRowManagerUnit;
using AddressRowObjectUnit;
using DocProcessDataUnit;
using DodDataUnit;
using DelfModelManagerUnit;
using GlobalsPMVersionUnit;
using GeneralPMUnit;
using QueryEngineUnit;
using WordAssemblerModelUnit;
using MvProgressReportUnit;
using ProgressUnit;
using ShowProgressUnit;
using PerformanceProgressUnit;
using AccountingNorwayUnit;
using MvPersonsUnit;
using AccountsQueryManagerUnit;
using SruRowManagerUnit;
using SruRowObjectUnit;
using AptaStorageConstantsUnit;
using AptaQueryManagerUnit;
using EmDefUnit;
using EmploymentManagerTransaction_sveUnit;
using EmploymentCompanyUnit;
using EmploymentEmployeeUnit;
using EmploymentManagerUnit;
using KeyRatioDefinitionPeculiarUnit;
using FinancialYearsConstantsUnit;
using KeyRatioRowManagerUnit;
using KeyRatioRowObjectUnit;
using LicenseConstantUnit;
using LicenseUnit;
using CyveviaDesktopInfoUnit;
using PmRowManagerUnit;
using RowManagerUnit;
using PersonRowManagerUnit;
using PersonRowObjectUnit;
using AccountsManager_sveUnit;
using AccountantSigningRowUnit;
using AccountantSigningRowObjectUnit;
using AccountsManagerUnit;
using AccountsRowManagerUnit;
using PmCalculationsUnit;
using PmUnit;
using QueryManagerSupportExtension_sveUnit;
using QueryEngineHelperUnit;
using QueryDefinitionUnit;
using QueryManagerUnit;
using QueryManagerSupportUnit;
using AppStorageUnit;
using AdministrationConstantsUnit;
using QueryParameterUnit;
using BaseAppStorageUnit;
using QueryManagerSupportWebUnit;
using DelfManagerConstantsUnit;
using ManagerOfResultsUnit;
using PmInfoRowUnit;
using PmInfoRowObjectUnit;
using ResultDataUnit;
using WordAssemblerSupportUnit;
using WorkpageRowObjectUnit;
using KeyRatioRowAttributeUnit;
using PostKodeRowAttributeUnit;
using WorkpageRowAttributeUnit;
using ConnectServerAgainUnit;
using SecurityControllUnit;
using AddressStorageUnit;
using DataStorageUnit;
using DelfStorageUnit;
using KeyRatioStaticDataUnit;
using MDBAccess;
using CyveviaStorageUnit;
using ProtocolStorageUnit;
using StructuredStorageUnit;
using PasswordSupportUnit;
using SecurityManagerUnit;
using SecurityInterfaceImplementationUnit;
using SplashUnit;
using VersionValidationUnit;
using LicenseDataForAccountsUnit;
using AssetOrDebtRowAttributeUnit;
using PandaAdminUnitUnit;
using StorageUnit;
using MnxStorageUnit;
using DocumentGeneratorTypesUnit;
using AppStorageTypesUnit;
using DocumentGeneratorUnit;
using StatementGeneratorUnit;
using VarDataUnit;
using ValueDataUnit;
using MnxValueDataUnit;
using MnxInfoDataUnit;
using MnxPathUnit;
using MnxBookUnit;
using SsnCommonUnit;
using SsnCrypterUnit;
using SsnDataUnit;
using SsnManagerUnit;
using SsnVerifierUnit;
using AppTypesUnit;
using LicenseClientDataUnit;
using ReportAppConfigFilePeculiarUnit;
using ReportDataUnit;
using ReportGeneratorDefUnit;
using ReportGeneratorSupportUnit;
using RepGenModulDefUnit;
using RepGenModulUnit;
using RepGenParameterDefUnit;
using RepGenParameterUnit;
using SieToAccountsManagerUnit;
using SimpleCheckoutDefUnit;
using SimpleCheckoutUnit;
using SIEFileFormatPeculiarUnit;
using CodecUnit;
using SIEFileFormatManagerUnit;
using SIEFileUnit;
using SIEFileSummaryUnit;
using SIEFileTypesUnit;
using StructuredInfoUnit;
using StructuredInfoTypesUnit;
using StructuredInfoDefUnit;
using StructuredInfo_sveUnit;
using StorageConnectionUnit;
using TemplateManagementUnit;
using TemplateManagementTypesUnit;
using TemplateManagementStorageUnit;
using TemplatePeculiarUnit;
using TransactionAnalysisProcessUnit;
using TransactionAnalysisConstantsUnit;
using DocPeculiarUnit;
using TransactionAnalysisUnit;
using SieHostSupportUnit;
using UserProtocolUnit;
using UserProtocolTypesUnit;
using UserProtocolPeculiarUnit;
using LicenseManagerUnit;
using AuditMainUnit;
using AuditDelphiAssembly;
using FormComponentUnit;
using FormComponentNameUnit;
using FormItemManagerUnit;
using FormUnit;
using FormUnitExtension_sveUnit;
using AuditStorageUnit;
using GroupSupportUnit;
using EditDataCaptionUnit;
using GridUnit;
using MnxFieldsDefUnit;
using MnxStructureUnit;
using AuditManagerUnit;
using ModifiedNoteRateUnit;
using OtherProceduresUnit;
using AosGlobalsUnit;
using AosStringsUnit;
using AosAmountUnit;
using AosControlsUnit;
using AosGridControlUnit;
using AosSifiUnit;
using AuditGlobalsUnit;
using AuditLevelOneProceduresUnit;
using AuditLevelTwoProceduresUnit;
using AuditLevelThreeProceduresUnit;
using AuditNavigationProceduresUnit;
using AuditRefreshProceduresUnit;
using AuditRegisterProceduresUnit;
using AddressListPeculiarUnit;
using AttacheeAccountantRowManagerUnit;
using AttacheeAccountantRowObjectUnit;
using AttacheeRowManagerUnit;
using AttacheeRowObjectUnit;
using AuditQueryHelperUnit;
using CRMUnit;
using AdaptiveMonthVoucherUnitUnit;
using AdaptiveYearVoucherUnitUnit;
using AmlExportUnit;
using VoucherExportUnit;
using SubscriptionPriceUnit;
using AuditAssistentFormUnit;
using AuditBasicFormUnit;
using AuditDialogsUnit;
using CommonDialogsUnit;
using ProgressFormUnit;
using ProgressViewFormUnit;
using BokMainFormUnit;
using MvFrameValueElementLimitUnit;
using MvFrameFormUnit;
using StandardFormUnit;
using LicenseDataFactoryUnit;
using LicenseWizardStorageUnit;
using AddressFormUnit;
using VatAddressRowUnit;
using MvControlsUnit;
using AuditOsSpecialUnit;
using AptaQueryHelperUnit;
using HintsReaderUnit;
using MvStructureItemAddressInformation;
using MvStructureItemButtonUnit;
using MvStructureItemCustomExtensionUnit;
using MvStructureItemEditUnit;
using MvStructureItemFrameUnit;
using MvStructureItemHeadingUnit;
using MvStructureItemHintsUnit;
using MvStructureItemInfoTextBlockModelUnit;
using MvStructureItemManagerUnit;
using MvStructureItemStyleTextUnit;
using MvStructureItemTextAreaUnit;
using MvStructureItemTranslationUnit;
using SearchInfoUnit;
using MvStructureItemButtonRowUnit;
using ArrowHintsFormUnit;
using CompetenceBrowserUnit;
using ElectronicSigningFormUnit;
using FinancialYearFormUnit;
using MaintenanceFormUnit;
using AppStorageMaintenanceUnit;
using BaseMaintenanceUnit;
using NavigationDesignUnit;
using StrAmountStringUnit;
using MvStructureItemNoteUnit;
using MessageUnit;
using ModelLoaderUnit;
using MvStructureItemStyleUnit;
using MvNavigationTreeUnit;
using MvFormPeculiarsUnit;
using NavigationFormUnit;
using MemberStorageUnit;
using MvStructureItemPrerequisitesUnit;
using MvCodecUnit;
using MvModelCodecHookUnit;
using OrgSiFiDefinitionUnit;
using AddressAndAgreementInformationUnit;
using MvStructureItemMdUnit;
using PeculiarOsUnit;
using MvAddressTypesUnit;
using MvFormViewUnit;
using MvApplicationUnit;
using MvStructureItemStyleMultiTextUnit;
using MvColSizeUnit_;
using MvAddressProceduresUnit;
using MvLegalFormUnit;
using ChartOfAccountsFormUnit;
using MvTransactionAnalysisVismaAPIUnit;
using TransactionAnalysisStorageUnit;
using ZalsatiaGridMDDaneBaseOne;
using ZalsatiaGridMD;
using AuditBasicFormPeculiarDan;
using AuditConversionUnit;
using AuditInitiationUnit;
using AuditBasicAttachmentFormPeculiarDan;
using AuditYearFormPeculiarDan;
using AuditReportDanDocumentUnit;
using AuditAssistentFormPeculiarDan;
using StringResManagerUnit;
using CompFieldsStructementDataUnit;
using MvFollowUpCheckListUnit;
using MvAssignmentEntryUnit;
using MvCardViewControlUnit;
using ResultDataInvestigationUnit;
using AccountsManager_WordProcessorUnit;
using WordProcessorSupportUnit;
using AnalysisInvestigationUnit;
using ApplicationConnectionUnit;
using AuditMainUnitPeculiarDan;
using AuditManagerUnitPeculiarDan;
using AuditWordProcessorPeculiarUnit;
using AuditInitiationUnitPeculiarSE;
using ConstantsUnit;
using SwedishTextDefinitionsDan;
using AuditResDefDan;
using AuditAppRes.Properties;
using GeneralTypesAuditPeculiarUnit;
using OrgSiFiDefinitionUnitPeculiarDan;
using StandardFormPeculiarDan;
using StandardFormPeculiarUnit;
using WordAssemblerSigningDan;
using WordAssemblerSigningPeculiar;
public partial class TAuditConversionDan
  : TAuditConversion
{
/// <summary>
/// Runs as one step of the document conversion chain and changes the model tree in place; it
/// returns nothing and reports no outcome, so a caller cannot tell which targets were found. The
/// steps do not depend on each other's results, apart from the shared locals I, N, lLoopIndex,
/// lLoopEnd, vIM, vGridMd and lColMd, which each block sets again before use.
/// </summary>
internal void Cnv2018_1_TO_2018_2()
{
  // The cast assumes AppStorageUnit holds a TAuditStorageUnit; the AuditManager lookups further
  // down need that type, and any other storage type makes the cast throw before any change is
  // made.
  TAuditStorageUnit aDoc = (TAuditStorageUnit)AppStorageUnit;
  TMvFormItemMd vIM;
  TGridMd vGridMd;
  TItemMd lPItemMd;
  ModelNode lFolderPath;
  ModelNode lMd;
  ModelNode lGroupMD;
  TColMd lColMd;
  int I;
  int N;
  TMvAuditReportDanModel lAuditReportDanModel;
  int lLoopIndex;
  int lLoopEnd;
  // Looks up the fundamental data of the FormGroupKey.Instance form group for the first year path. A null result
  // means there is no such model, and the new field is left out.
  lFolderPath = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, aDoc, "/root/years[1]/");
  if(lFolderPath == null)
  {
  }
  else
  {
    // The field is created with an empty string value. How a second call with the same name is
    // handled is left to AddModel and its true argument.
    lFolderPath.AddModel(new TStrMd("importform-of-acc-data", ""), true);
  }


  // Each call passes this conversion object, a braced GUID string and an array of field names.
  // Locating the form and adding the names is left to AddBoolModelsToForm, including the case
  // where no form has that GUID. The calls are independent, so their order only matters for calls
  // that share a GUID.
  AddBoolModelsToForm(this, "{A4C6D2E6-E26F-443B-A22B-F9BB801AF840}", new string[] { "add-note-to-modified", "add-description-to-modified" });
  AddBoolModelsToForm(this, "{ACF9A4BD-3D3B-424A-858E-AE157D57DC9E}", new string[] { "add-to-modified-countermeasure", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{69AF2BA9-F6DD-408F-85A4-E263D430262B}", new string[] { "add-to-modified" });
  AddBoolModelsToForm(this, "{331D0140-0110-432F-9140-B44B06D00EAC}", new string[] { "add-to-modified", "add-to-modified2" });
  AddBoolModelsToForm(this, "{40BD757D-4BAF-418D-AC65-8F3FBCFE8D67}", new string[] { "add-to-modified" });
  AddBoolModelsToForm(this, "{9E2AA459-3E4F-4C1D-8C95-EEFC97D1009B}", new string[] { "add-to-modified", "add-to-modified2" });
  AddBoolModelsToForm(this, "{08924B40-C25F-4175-A0D5-FBD70D6F56C3}", new string[] { "add-to-modified" });
  AddBoolModelsToForm(this, "{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{E2B6750B-6AE6-4E18-A3B2-09C08BD51874}", new string[] { "add-to-modified-description", "add-to-modified-business", "add-to-modified-management" });
  AddBoolModelsToForm(this, "{B7D49726-9E32-4E57-8D99-6C31BE291DD8}", new string[] { "add-to-modified-countermeasure", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{D0DEFB63-C192-4046-9D14-A0E8EFCD52B2}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{B8248FBE-3DD4-40D9-8277-5BF87DD1BF54}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{B2EE1A9A-EA1E-4A3C-BBBF-9D6156FFB686}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{F1620EAA-41F0-4104-B7B2-E17E9BB7D579}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{BA123B90-C99A-48D7-A54B-886337D37BEB}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{5E07BE01-426E-4C2C-8C72-B5F29E7FA7D2}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{C3E71462-3E42-4D7C-9956-BA6CF2FDB5A3}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{2DE28E44-330E-4DEC-AA03-2F7F83C2DFC2}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{5A235D53-152F-4734-AE3B-BB2D75B1EB4B}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{866C4A59-4100-4D28-9C48-AE2FC03CBE5F}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{EBD8CE22-E8D0-43CB-B6EB-B378F28EDF78}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{64A78D24-0532-4A49-B482-06493364EC94}", new string[] { "add-to-modified-description" });
  // This call passes ten names at once for a single form. The array order is the order in which
  // the helper receives the names.
  AddBoolModelsToForm(this, "{4B69C0E4-8799-4A16-9C77-BC56FDD51DE0}", new string[] { "add-to-modified-accounting-and-valuation-principles", "add-to-modified-special-legal-requirements", "add-to-modified-accounting-issues", "add-to-modified-related-parties", "add-to-modified-accounting-estimates", "add-to-modified-unusual-transactions", "add-to-modified-tax-issues", "add-to-modified-charge-issues", "add-to-modified-audit-related-challenges", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{87rA46439-2DE1-4F76-A7DD-438A9B53A601}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{A2A51557-A2F4-4EE3-A8BE-C07131576598}", new string[] { "add-to-modified-description" });
  AddBoolModelsToForm(this, "{934C029C-EF26-4523-877C-C7BA5C6F0678}", new string[] { "add-to-modified-other", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{29AB966B-F27A-4FE0-8FDD-62912AE772A1}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{D6A63F78-17D6-4E17-8442-11E36AFD1960}", new string[] { "add-to-modified-conclusion" });
  // Here two conclusion-related names are passed for one form, whereas most forms in this run get
  // only "add-to-modified-conclusion".
  AddBoolModelsToForm(this, "{F246568A-C8F4-4662-B8A2-058A6333EEBC}", new string[] { "add-to-modified-conclusion", "add-to-modified-concl" });
  AddBoolModelsToForm(this, "{B6D95957-1371-4A6E-8EF5-833ADCE33FC9}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{ACE7BD0C-A098-43BF-AAD9-453706349263}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{BBFC27C6-7C3E-4AD0-A122-E31A8F46E19B}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{72A5C5C8-4D98-461C-8309-68E74E373FC5}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{AC42C829-4379-4A02-A60D-6A3FDFDBD806}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{137232C8-A4FF-431A-81B1-7A25F56015E2}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{C6AA6E19-E639-490D-B8A4-B64568FAFE9C}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{97588A67-7A27-4482-BC74-EEBDE72066C9}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{B06352EC-82C4-46BB-B079-2904C5A9C494}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{DDE224D1-5B43-4D9C-AAE9-9F90CD856DBF}", new string[] { "add-to-modified-description" });
  // From here through the call for {23C2C504-64C5-4C98-A09F-2A2469BDD244}, every form gets the
  // same pair: a summary flag and a conclusion flag.
  AddBoolModelsToForm(this, "{7B138523-AC8F-4D14-8D8E-66BDB85F1420}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{7B978510-D736-4618-B477-4683CE11D7F8}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{E3F42AE7-7B6D-4596-851C-11A9A286ECE2}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{7621ADB5-BF5B-4D04-B552-6875BDAB2963}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{BE92263A-10C6-416A-8676-5C038722DE05}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{81C635D5-93C2-49D3-B9B2-13624126DC6D}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{B56890A9-BCC8-483C-94BB-F36A30DA7FCC}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{1379A66B-5679-48E6-8EA2-44A40F02F054}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{52B49025-3469-4EE1-808B-C9C6869CFE9B}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{3A391B32-982F-4431-81CD-11D2BB959526}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{23E4C8BE-B929-443B-ABA8-67CE61262195}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{D7316AAC-8590-4A89-927F-31AB2E01392F}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{17300101-DCAC-4094-B619-DA7192971DA9}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{2EC6E1A7-8F62-4017-BA74-46BB263E7846}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{713B2EC1-B8AC-4853-96D1-622246AD9BEF}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{90A7F203-B039-414A-8D89-20025FC1E1EE}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{D7B744BD-8956-4C61-807A-1A25A85741B0}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{B70E3740-3105-4580-BF3C-441CAF45C25A}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{0D9EE16B-A3FE-4072-8453-540C159A53A4}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{E9471CA8-449B-4606-8857-FF789FC9EDD8}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{A08C2166-B210-489F-A9EE-375DDAADCEE9}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{3FA04529-79E6-4A83-A232-92C37A207927}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{6C1B2EA8-B37C-4036-A1B5-5B779432094F}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{E544DE21-B0A6-445E-97F4-ECD79E72E746}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{5BBAAE95-9847-42C9-B181-C9A3325EAA79}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{178391A6-DEB9-4420-B9BC-373A5672BFBB}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{10B5C1EE-C08F-4578-AE92-C84AFB519A45}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{027EDBDC-04E1-400F-8489-8773462D9C30}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{32D77F1E-D1E6-4B5C-A874-FE80A8CB4AB3}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{C5946C7A-964F-4CF5-A72A-9A46AA39EDF2}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{8171B65C-69DE-4FF8-98C5-75822184A7DA}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{3ACFF48D-9B69-458F-BFBF-3672CD5347D8}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{56D87497-2F6D-409A-AE2A-958E9E6BA157}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{9DEC4790-69CE-4456-8D24-E2092606183C}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{EC5A2F06-3EF5-4798-8834-4BDAA5D45F24}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{5B791F19-A637-4140-BA78-9E6F24896DE1}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{2FE523F5-5398-4D58-A73C-DD0B2201D995}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{574947CB-2887-416D-87BE-0BD99408368D}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{D422C875-5AFE-4ED2-AA93-CCC7CFA71B23}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{683CD79C-22AB-46E7-B59B-961694120941}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{88B9C49F-F57D-43D4-B09F-0801838515F5}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{C6295EF2-03CC-46AB-AB44-7814F4F50322}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{1000E3A4-73F9-4495-A08C-17C121FDD1B7}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{2702562F-A386-4110-ADAE-3912E221D0B0}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{54812F32-FAFC-4C57-AD36-B632DB9E4DEE}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{23C2C504-64C5-4C98-A09F-2A2469BDD244}", new string[] { "add-to-modified-summary", "add-to-modified-conclusion" });
  // The pattern goes back to single-name calls here, apart from the next few that carry pm or
  // letter flags.
  AddBoolModelsToForm(this, "{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{66AB0C7A-1BFA-4F5F-B883-5E86CCB28E53}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{DBD41EE1-AAF6-4123-BC41-88AEF6C465EE}", new string[] { "add-to-modified-description" });
  // This form gets three names in one call, covering pm, letter and modified conclusion flags.
  AddBoolModelsToForm(this, "{445C7733-B13B-49FC-B6DA-447E7C66E8C3}", new string[] { "add-to-pm-conclusion", "add-to-letter-conclusion", "add-to-modified-conclusion" });
  // The GUIDs in this call and the next two appear again near the end of the method with a
  // different name list. Each call supplies only its own names.
  AddBoolModelsToForm(this, "{A1A2CC75-44C2-47DE-8668-25AE1AA1E3D9}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{8B4F301B-8736-4BB4-A505-897B71739BE5}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{FE1D0256-C9BC-4D03-B4AB-6D5CAA678919}", new string[] { "add-to-modified-conclusion" });
  // This is the last flag call before the grid changes. It passes only a summary name, with no
  // conclusion name.
  AddBoolModelsToForm(this, "{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", new string[] { "add-to-modified-summary" });
  // Finds the follow-up checklist form item in the audit manager's tree using the checklist
  // factory and the form id hard-coded in that factory. A null result skips the whole checklist
  // block, including the splitter fields and the grid column.
  vIM = aDoc.AuditManager.FindTreeItemMd(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance.HardCodedFormId());
  if (vIM != null)
  {
    // Gets the checklist's group model from the form item just found. A null result here also
    // skips the splitters and the grid.
    lGroupMD = MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.GetFollowUpCheckListModel(MvFollowUpCheckListUnit.TMvFollowUpCheckListModel.FollowUpCheckListModelFactory.Instance, vIM);
    if (lGroupMD != null)
    {
      // Adds three integer fields, each starting at 250. They are added one by one, so if the grid
      // lookup below fails, these three still remain in the document.
      lGroupMD.AddModel(new TIntMd("splitter1-pos", 250), true);
      lGroupMD.AddModel(new TIntMd("splitter2-pos", 250), true);
      lGroupMD.AddModel(new TIntMd("splitter3-pos", 250), true);
      // The cast to TGridMd trusts that the address "followup-endless-managment" names a grid. A
      // null result leaves the splitter fields in place and skips only the column work.
      vGridMd = (TGridMd)lGroupMD.GetModelWithAddress("followup-endless-managment");
      if (vGridMd != null)
      {
        // The new column is created with its name and a TStrMd built from two empty strings. It is
        // added to the grid before any cells are counted, so the padding below is measured against
        // the existing "caption" column.
        vGridMd.AddModel(new TColMd("col-edit", new TStrMd("", "")), true);
        // The "caption" column serves only as the length reference. If it is missing, N is never
        // set and the new column gets no padding cells.
        lColMd = (TColMd)vGridMd.GetModelWithAddress("caption");
        if (lColMd != null)
        {
          // N is read before lColMd is pointed at the new column. Because the same variable is
          // reused, the count must be taken first or it would be lost.
          N = lColMd.ModelCount();
          // Fetches the new column again by its address instead of keeping the constructed object,
          // so the cells go to whatever column the grid holds under "col-edit" after AddModel.
          lColMd = (TColMd)vGridMd.GetModelWithAddress("col-edit");
          if (lColMd != null)
          {
            I = 0;
            // The loop is a translated inclusive for-loop from 0 to N-1. When N is 0, lLoopEnd is
            // -1, the test below fails and no cells are added.
            lLoopEnd = N - 1;
            lLoopIndex = I;
            if(lLoopEnd >= lLoopIndex)
            {
              // Raising lLoopEnd to N lets the do-while stop on inequality. For example, with N =
              // 3 it stops at 3 after running for indexes 0, 1 and 2, so three empty cells are
              // added.
              lLoopEnd++;
              do
              {
                // Each cell is an empty-string TStrMd. The loop index is never used inside the
                // body; it only counts the repetitions.
                lColMd.AddModel(new TStrMd("", ""), true);
lLoopIndex++;
              }

              while(lLoopIndex != lLoopEnd);
            }
          }
        }
      }
    }
  }


  // Three more single-flag calls sit between the checklist and assignment blocks. They do not
  // depend on either block.
  AddBoolModelsToForm(this, "{93CF30F4-960D-4C21-B60E-F4877AA9F4D6}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{D9C40206-619A-459A-97BF-635E64591352}", new string[] { "add-to-modified-conclusion" });
  AddBoolModelsToForm(this, "{6B9F2B13-078A-4BB2-B65A-D0CD7DA2F70B}", new string[] { "add-to-modified-conclusion" });
  // Finds the assignment entry form item using the AssignmentEntryFormInfo singleton and its
  // hard-coded form id. A null result skips the whole staff-grid change.
  vIM = aDoc.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
  if (vIM != null)
  {
    // Unlike the checklist lookup, this one takes only the form item and no factory.
    lMd = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(vIM);
    if (lMd != null)
    {
      // The staff grid is found by address and cast to TGridMd. A null result skips the new
      // column.
      vGridMd = (TGridMd)lMd.GetModelWithAddress("assignmentstaff-model-endless");
      if (vGridMd != null)
      {
        // Adds the "mneno-edit" column before measuring, the same way as the checklist grid.
        vGridMd.AddModel(new TColMd("mneno-edit", new TStrMd("", "")), true);
        // "first-name-edit" is the reference column whose length the new column is padded to. If
        // it is missing, the new column stays unpadded.
        lColMd = (TColMd)vGridMd.GetModelWithAddress("first-name-edit");
        if (lColMd != null)
        {
          // The count is taken from the reference column before lColMd is reused for the new
          // column.
          N = lColMd.ModelCount();
          // Fetches the new column again by address so the padding goes to the column the grid
          // actually holds under that name.
          lColMd = (TColMd)vGridMd.GetModelWithAddress("mneno-edit");
          if (lColMd != null)
          {
            I = 0;
            // Same inclusive 0..N-1 translation as above. N = 0 adds nothing, and N = 5 adds five
            // empty cells.
            lLoopEnd = N - 1;
            lLoopIndex = I;
            if(lLoopEnd >= lLoopIndex)
            {
              // Raising lLoopEnd to N lets the inequality test end the do-while after exactly N
              // passes.
              lLoopEnd++;
              do
              {
                lColMd.AddModel(new TStrMd("", ""), true);
lLoopIndex++;
              }

              while(lLoopIndex != lLoopEnd);
            }
          }
        }
      }
    }
  }


  // Loads the audit report model for the year string built by MakeYearsStr(1), using the report
  // kind and the form id hard-coded in that kind. A null result skips the signer-list change. This
  // block does not depend on the two grid blocks above.
  lAuditReportDanModel = AuditReportDanDocumentUnit.TMvAuditReportDanModel.GetAuditReportModel(AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind, aDoc, CompDataUnit.TCompData.MakeYearsStr(1), AuditReportDanDocumentUnit.TMvAuditReportDanModel.AuditReportDanModelFactory.AuditReportKind.HardCodedFormId());
  if (lAuditReportDanModel != null)
  {
    // The signer list is found by address and cast to TGridMd. A missing grid leaves the report
    // model unchanged.
    vGridMd = (TGridMd)lAuditReportDanModel.GetModelWithAddress("signer-list");
    if (vGridMd != null)
    {
      // Adds the "mneno" column to the signer grid before any counting, following the same
      // sequence as the other two grids.
      vGridMd.AddModel(new TColMd("mneno", new TStrMd("", "")), true);
      // The signer grid's "first-name" column provides the length to pad to.
      lColMd = (TColMd)vGridMd.GetModelWithAddress("first-name");
      if (lColMd != null)
      {
        // N comes from "first-name" and must be read before lColMd is pointed at the new column.
        N = lColMd.ModelCount();
        // Looks the new column up again by address, so the cells go to the grid's own "mneno"
        // column.
        lColMd = (TColMd)vGridMd.GetModelWithAddress("mneno");
        if (lColMd != null)
        {
          I = 0;
          // With N signer rows counted, the loop adds N empty cells. With N = 2, lLoopEnd goes
          // from 1 to 2 and the body runs for indexes 0 and 1.
          lLoopEnd = N - 1;
          lLoopIndex = I;
          if(lLoopEnd >= lLoopIndex)
          {
            // Raising lLoopEnd by one turns the inclusive bound into the exclusive stop value that
            // the inequality test needs.
            lLoopEnd++;
            do
            {
              lColMd.AddModel(new TStrMd("", ""), true);
lLoopIndex++;
            }

            while(lLoopIndex != lLoopEnd);
          }
        }
      }
    }
  }


  // Every call in this run passes the same three note names: pm, letter and modified.
  AddBoolModelsToForm(this, "{B676FE9A-B6BA-405B-AE30-208532140E1E}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{A26B0DE0-8A4C-4311-9C36-260A2276C2B1}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{361BE9C5-67E1-426A-BF68-34CD3F6B022E}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{BB1ADF6A-966D-4D4D-B69D-6BCEFD7F73B4}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{2584CBFB-0729-415C-895F-66D5A01D16AB}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{5CD1BE06-040C-4383-8DAD-689450CB8ABB}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{A8BEE98D-3BFF-4F21-853E-502086E591C3}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{C89FD493-DCD3-4AD4-AA45-E3B49B42ED6A}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{4D3D1AEB-FFE6-4B0B-BDDE-0783E4ED8504}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{27E11E41-4685-43A2-9F18-421870EE882B}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{2AEF1150-8E0B-43DE-BA53-7E99141242DD}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{597CFCA2-3C8C-469B-BE24-29CC16952328}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{439CFDA2-BE9B-4734-BBC3-C550FAC88A70}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{FCC36502-C53E-4803-9DBE-66D441892874}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{EAF239D4-173E-45AC-8F05-166FBA40150E}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{DB7DD3CB-CDE9-48ED-BDBD-C81F3B163E62}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{DBA34E81-7A03-48D9-A7ED-A6DABC2E16F8}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  // This GUID is also the one whose caption is changed at the end of the method, so this form
  // receives the note flags and the new caption.
  AddBoolModelsToForm(this, "{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{156E615D-8DF3-4C68-A6F0-437A6A2D7490}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{091C934B-05D5-421C-A65D-3AA9B3EF5C9A}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{BDF32ABE-249C-4F91-9408-7025FE970B72}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{7C872534-1153-4ADC-A239-CC8F04C8D1DD}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{3C3C6CFC-6AB7-405C-9CB1-A4D4613FC103}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{FF23174C-3F32-4281-A72A-E76EC705FF5A}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{8F0ABDA4-E686-4E65-AA0D-DC06C61052D7}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{3F3396B9-AB68-44CA-B9F2-62BE6FD7B1F0}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{1AFF1A04-82C9-40A7-835D-5DB8E7E65569}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{8D8CBC7B-3169-49CD-B077-6DE7884A2F7D}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{B026C677-30F3-4C20-BF12-20F65BB69932}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  // This call and the next two reuse GUIDs that already received "add-to-modified-conclusion"
  // earlier. This time they are given the three note names instead.
  AddBoolModelsToForm(this, "{A1A2CC75-44C2-47DE-8668-25AE1AA1E3D9}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{8B4F301B-8736-4BB4-A505-897B71739BE5}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  AddBoolModelsToForm(this, "{FE1D0256-C9BC-4D03-B4AB-6D5CAA678919}", new string[] { "add-to-pm-note", "add-to-letter-note", "add-to-modified-note" });
  // Finds the form item by its braced GUID string in this document. It is the same GUID given note
  // flags in the run above. A null result leaves the caption unchanged.
  lPItemMd = TItemMd.FindItemMdFromGuid("{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", aDoc);
  if (lPItemMd != null)
  {
    // Overwrites the item's caption with a fixed Danish text. This is the only display-text change
    // in the method; every earlier step adds fields or cells.
    lPItemMd.Caption = "Skatte- og momstjek";
  }
}

}

}
