/*
 * Defines nested class-reference factories for many types across several namespaces, so code that
 * holds only a reference object can create instances of the matching type. Each factory's instance
 * constructor stores the target type's runtime handle in FInstanceTypeHandle. Where the target
 * derives from a type with its own reference, the constructor also sets FClassParent to that
 * parent reference's singleton, which builds a parent chain. Each static constructor stores one
 * factory in a static field and then forces the target type's static constructor to run. The
 * Create and CreateFromXml methods pass their arguments unchanged to a matching constructor and
 * return the result as System.Object, so callers must cast it.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AccountUnit;
using AccountsManagerUIUnit;
using AkRegUnit;
using ApplicationConnectionUnit;
using AuditAppResUtilityUnit;
using AuditBasicUnit;
using AuditClasses;
using AuditFormMdUnit;
using AuditSelectedAccountsUnit;
using AuditStepModelUnit;
using AuditSelectionNodeUnit;
using BankMigreraUnit;
using BaseAppStorageUnit;
using BaseCollectionAccountStorageUnit;
using BaseClass_sveAssembly;
using BaseControlsUnit;
using BaseDataSetUnit;
using BaseExceptions_sve;
using BaseMvAppSetUnit;
using BaseMvCSBaseClass_sveAssembly;
using BaseMvCxLocalizationUnit;
using BaseMvCxLocalization_codeAssembly;
using BaseMvDfBaseClass_sveAssembly;
using BaseMvDocumentMemoryRowListUnit;
using BaseMvDocumentMemoryRowUnit;
using BaseMvDocumentMemoryStorageUnit;
using BaseMvModelCollectUnit;
using BaseMvStateUnit;
using BaseParameterizedIdentifiedDataUnit;
using BaseSubstituteDataUnit;
using BaseSubstituteCollectionUnit;
using BaseTypes;
using BookclubUnit;
using CreateTemplateInternalUnit;
using CompDataUnit;
using DataModelTypes;
using DisableSomethingUnit;
using BaseVersionDlgUnit;
using ExportResultsUnit;
using ExternalDocumentFormClassUnit;
using GeneralReUnit;
using GraphDlgUnit;
using GraphMdUnit;
using ImportPunditUnit;
using JournalCoreUnit;
using JournalUnit;
using KeyRatioHistorySearchUnit;
using KeyRatioSearchUnit;
using KeyRatioUnit;
using KeyRatioConstantUnit;
using KoncernUnit;
using MainModelLinkUnit;
using Cyvevia.System;
using Cyvevia.Utils.Exchange.Net;
using MvActionUnit;
using MvAccountReferenceModelUnit;
using MvCompanyDescriptionUnit;
using MvControlNameUnit;
using MvDocumentationGuideUnit;
using MvDocumentServerConstUnit;
using MvLockedLabelUnit;
using MvLogImportUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvSelectedEvaluationMethodUnit;
using MvTreeNodeUnit;
using MvTreeViewUnit;
using MvWorkPaperUnit;
using PageSetupUnit;
using ProcessSchedulerUnit;
using ReConstantsUnit;
using ReDocType;
using ReMvWorkpaperMdUnit;
using ReRowManagerDocumentUnit;
using RePrintLogoLineUnit;
using RePrintTreeClassUnit;
using ReTypes;
using ReWordCodePhaseID;
using SuppAccountUnit;
using TemplateManagementUnit;
using TestingUtilsUnit;
using MvCodeControlsUnit;
using MvCheckListUnit;
using KoncernCompaniesUnit;
using BaseWorkPaperUnit;
using MvSelectedControlActivityUnit;
using StudentUnitMainUnit;
using MvAccountPostReferenceModelUnit;
using MvRiskAssessmentUnit;
using MvRiskAssessmentModelUnit;
using MvRiskFactorUnit;
using MvRskFacModelUnit;
using MvStageUnit;
using RiskFrameUnit;
using MvModelCollectUnit;
using CyveviaTransactionUnit;
using ViewMdUnit;
using AuditAsaModelUnit;
using AccountsManagerModelUnit;
using ProcessWorksMainModelUnit;
using MvWordProcessorFormUnit;
using PostConnectionsFormUnit;
using MvProcessTypeModelUnit;
using MvParallelProcessUnit;
using MvParallelTreeViewNodeTypeUnit;
using MvParallelTreeViewNodeUnit;
using MvParallelModelUnit;
using MvParallelTreeViewNodesVisibleUnit;
using MvDataModelUnit;
using MvStandardGuideModelUnit;
using MvStandardGuideUnit;
using ENavigationTreeUnit;
using MvWordDescriptionModelUnit;
using MvWordDescriptionUnit;
using MvTeaModelUnit;
using MvTeaMd2Unit;
using E_e_docMdUnit;
using MvExternalDocumentListModelUnit;
using MvExternalDocumentUnit;
using MvActionGroup_codeAssembly;
using MvActionGroupUnit;
using ProcessTreeviewsUnit;
using CyveviaSubMultiUnit;
using MvAuditStepUnit;
using MvGroupUnit;
using StaticAnalysisUnit;
using MvAuditStepMd2Unit;
using MvStepManagerUnit;
using MvAccountYearsModelUnit;
using StepHandlerUnitUnit;
using MvAccountListModelUnit;
using MvCbSearchTypeUnit;
using MvAccountPostModelUnit;
using MvAccountPostingsMdUnit;
using MvCbSearchResultUnit;
using MvNWAccountSearchUnit;
using MvSearchResultUnit;
using MvSearchResultCollectionUnit;
using MvCbSearchResultCollectionUnit;
using MvNWAccountListModelUnit;
using MvDialogSearchTreeNodeTypeUnit;
using MvKeyRatioListModelUnit;
using MvKeyRatioListUnit;
using MvNWAccountListMdUnit;
using MvRowModelUnit;

namespace MvAuditStepModelsUnit
{
    [Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TAuditStepHandler
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AuditStepHandlerFactory : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// Only the type handle is recorded and FClassParent is left alone, so this reference
            /// has no parent link, like the other factories here that derive straight from
            /// ObjectClassRef.
            /// </summary>
            public AuditStepHandlerFactory() { FInstanceTypeHandle = typeof(TAuditStepHandler).TypeHandle; }
            /// <summary>
            /// Instance is assigned before RunClassConstructor, so if TAuditStepHandler's static
            /// initialization reads this reference it finds it already set; RunClassConstructor
            /// makes that initialization happen now instead of at first use, and it does nothing if
            /// the type is already initialized.
            /// </summary>
            static AuditStepHandlerFactory() { Instance = new TAuditStepHandler.AuditStepHandlerFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditStepHandler).TypeHandle); }
            /// <summary>
            /// Parameterless creation; the result is typed as Object, so the caller casts it to
            /// TAuditStepHandler.
            /// </summary>
            public virtual System.Object Create() { return new TAuditStepHandler(); }
        }
    }

    [Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TPostMd : MvModelUnit.ModelNode
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class PostMdClassInfo : MvModelUnit.ModelNode.ModelClassRef
        {
            /// <summary>
            /// Links this reference to the ModelNode reference singleton, so walking FClassParent
            /// from TPostMd reaches ModelNode next.
            /// </summary>
            public PostMdClassInfo() { FInstanceTypeHandle = typeof(TPostMd).TypeHandle; FClassParent = MvModelUnit.ModelNode.ModelClassRef.Instance; }
            static PostMdClassInfo() { Instance = new TPostMd.PostMdClassInfo(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPostMd).TypeHandle); }
            /// <summary>
            /// Id, caption and post type reference go to the three-string TPostMd constructor in
            /// the same order; swapping two of them at a call site still compiles, because all
            /// three are strings.
            /// </summary>
            public virtual System.Object Create([In] System.String Id, [In] System.String Caption, [In] System.String PostTypeRef) { return new TPostMd(Id, Caption, PostTypeRef); }
            /// <summary>
            /// Overrides the base XML path so that loading through this reference yields a TPostMd
            /// rather than a plain ModelNode; FileVersion and ModelFlag are passed through for the
            /// constructor to interpret, and ModelFlag defaults to the zero value of
            /// OptionalModelFlag.
            /// </summary>
            public override System.Object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) { return new TPostMd(ModelElement, FileVersion, ModelFlag); }
        }
    }

    [Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TAccountClaimList : System.IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountClaimListFactory : Elrevia.Delphi.ObjectClassRef
        {
            public AccountClaimListFactory() { FInstanceTypeHandle = typeof(TAccountClaimList).TypeHandle; }
            /// <summary>
            /// Same pattern as the other factories: the singleton goes into Instance first, then
            /// TAccountClaimList's static initialization is forced to run.
            /// </summary>
            static AccountClaimListFactory() { Instance = new TAccountClaimList.AccountClaimListFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountClaimList).TypeHandle); }
            /// <summary>
            /// Creates an empty claim list; TAccountClaimList implements IDisposable, so the caller
            /// that receives it is responsible for disposing it.
            /// </summary>
            public virtual System.Object Create() { return new TAccountClaimList(); }
        }
    }

    [Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TAccountClaim
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountClaimFactory : Elrevia.Delphi.ObjectClassRef
        {
            public AccountClaimFactory() { FInstanceTypeHandle = typeof(TAccountClaim).TypeHandle; }
            /// <summary>
            /// The singleton goes into Instance, then TAccountClaim's static constructor is made to
            /// run.
            /// </summary>
            static AccountClaimFactory() { Instance = new TAccountClaim.AccountClaimFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountClaim).TypeHandle); }
            /// <summary>
            /// Owner is passed first as a TPostMd, followed by the post type item reference, the
            /// essential flag, both risk values and the evaluation text, all in constructor order.
            /// </summary>
            public virtual System.Object Create(TPostMd Owner, [In] System.String PostTypeItemRef, [In] System.Boolean EssentialAccountClaim, [In] TInherentRisk InherentRisk, [In] TControlRisk ControlRisk, [In] System.String EvaluationText) { return new TAccountClaim(Owner, PostTypeItemRef, EssentialAccountClaim, InherentRisk, ControlRisk, EvaluationText); }
            /// <summary>
            /// Unlike the ModelNode-based factories, loading a claim from XML needs an owning
            /// TPostMd as its first argument; LoadMode defaults to the zero value of
            /// AccountClaimLoadMode.
            /// </summary>
            public virtual System.Object CreateFromXml(TPostMd Owner, Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(TAccountClaim.AccountClaimLoadMode))] TAccountClaim.AccountClaimLoadMode LoadMode) { return new TAccountClaim(Owner, ModelElement, FileVersion, LoadMode); }
        }
    }

    [Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public partial class TReWriteXmlParam : MvModelUnit.TWriteXmlParam
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ReWriteXmlParamFactory : MvModelUnit.TWriteXmlParam.WriteXmlParamClassRef
        {
            /// <summary>
            /// Chains to the TWriteXmlParam reference singleton, so TReWriteXmlParam's parent link
            /// points at its base parameter type.
            /// </summary>
            public ReWriteXmlParamFactory() { FInstanceTypeHandle = typeof(TReWriteXmlParam).TypeHandle; FClassParent = MvModelUnit.TWriteXmlParam.WriteXmlParamClassRef.Instance; }
            /// <summary>
            /// The singleton is stored in Instance before TReWriteXmlParam's static initialization
            /// is forced.
            /// </summary>
            static ReWriteXmlParamFactory() { Instance = new TReWriteXmlParam.ReWriteXmlParamFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReWriteXmlParam).TypeHandle); }
            /// <summary>
            /// The only input is the AuditStepTemplate flag; the new parameter object is built from
            /// that flag alone.
            /// </summary>
            public virtual System.Object Create(System.Boolean AuditStepTemplate) { return new TReWriteXmlParam(AuditStepTemplate); }
        }
    }
}

namespace AccountUnit
{
    [Elrevia.Delphi.TUnitName("AccountUnit")]
    public partial class TAccountManager
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountManagerFactory : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// No parent link is set, because TAccountManager's reference derives straight from
            /// ObjectClassRef.
            /// </summary>
            public AccountManagerFactory() { FInstanceTypeHandle = typeof(TAccountManager).TypeHandle; }
            /// <summary>
            /// Unlike most factories here, the singleton is stored in Standard rather than
            /// Instance, so code that reads this reference must use that name.
            /// </summary>
            static AccountManagerFactory() { Standard = new TAccountManager.AccountManagerFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountManager).TypeHandle); }
            /// <summary>
            /// Parameterless creation of a TAccountManager, returned as Object.
            /// </summary>
            public virtual System.Object Create() { return new TAccountManager(); }
        }
    }
}

namespace AccountUnit
{
    [Elrevia.Delphi.TUnitName("AccountUnit")]
    public partial class TAccountList : IAccountList, System.IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountListFactory : Elrevia.Delphi.ObjectClassRef
        {
            public AccountListFactory() { FInstanceTypeHandle = typeof(TAccountList).TypeHandle; }
            /// <summary>
            /// The singleton goes into Instance, then TAccountList's static initialization is
            /// forced.
            /// </summary>
            static AccountListFactory() { Instance = new TAccountList.AccountListFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountList).TypeHandle); }
            /// <summary>
            /// The Post string is the only argument; the resulting list is IDisposable, so its
            /// receiver owns disposing it.
            /// </summary>
            public virtual System.Object Create([In] System.String Post) { return new TAccountList(Post); }
        }
    }

    [Elrevia.Delphi.TUnitName("AccountUnit")]
    public partial class TAccountYears : IAccountYears
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountYearsFactory : Elrevia.Delphi.ObjectClassRef
        {
            public AccountYearsFactory() { FInstanceTypeHandle = typeof(TAccountYears).TypeHandle; }
            /// <summary>
            /// The singleton goes into Instance before TAccountYears' static constructor runs.
            /// </summary>
            static AccountYearsFactory() { Instance = new TAccountYears.AccountYearsFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountYears).TypeHandle); }
            /// <summary>
            /// The account number and name are passed as two strings in that order; swapping them
            /// at a call site still compiles.
            /// </summary>
            public virtual System.Object Create(System.String AccountNo, System.String AccountName) { return new TAccountYears(AccountNo, AccountName); }
        }
    }
}

namespace ReRowManagerDocumentUnit
{
    [Elrevia.Delphi.TUnitName("ReRowManagerDocumentUnit")]
    public partial class TReRowManagerModel : CYVEVIAModelUnit.TMEPModel
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class ReRowManagerModelFactory : CYVEVIAModelUnit.TMEPModel.CYVEVIAModelClassRef
        {
            /// <summary>
            /// This is chained under the CYVEVIA model reference, mirroring TReRowManagerModel's base
            /// class.
            /// </summary>
            public ReRowManagerModelFactory() { FInstanceTypeHandle = typeof(TReRowManagerModel).TypeHandle; FClassParent = CYVEVIAModelUnit.TMEPModel.CYVEVIAModelClassRef.Instance; }
            /// <summary>
            /// Instance is set before RunClassConstructor, in the same order as the other
            /// factories.
            /// </summary>
            static ReRowManagerModelFactory() { Instance = new TReRowManagerModel.ReRowManagerModelFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReRowManagerModel).TypeHandle); }
            /// <summary>
            /// The model manager is the only constructor input; no other state comes from this
            /// factory.
            /// </summary>
            public virtual System.Object Create(IMEPModelManager ModelManager) { return new TReRowManagerModel(ModelManager); }
        }
    }
}

namespace AccountUnit
{
    [Elrevia.Delphi.TUnitName("AccountUnit")]
    public partial class TPostAccountList : IPostAccountList, System.IDisposable
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class PostAccountListClassRef : Elrevia.Delphi.ObjectClassRef
        {
            public PostAccountListClassRef() { FInstanceTypeHandle = typeof(TPostAccountList).TypeHandle; }
            /// <summary>
            /// This reference type keeps the ClassRef suffix, but it stores its singleton in
            /// Instance like most others.
            /// </summary>
            static PostAccountListClassRef() { Instance = new TPostAccountList.PostAccountListClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPostAccountList).TypeHandle); }
            /// <summary>
            /// Storage unit, KeepUpdated flag, StartYear and NoOfYears go through unchanged with no
            /// check here; for example, StartYear 2020 with NoOfYears 3 reaches the
            /// TPostAccountList constructor as exactly those numbers.
            /// </summary>
            public virtual System.Object Create(TBaseAppStorageUnit AppStorageUnit, System.Boolean KeepUpdated, System.Int32 StartYear, System.Int32 NoOfYears) { return new TPostAccountList(AppStorageUnit, KeepUpdated, StartYear, NoOfYears); }
        }
    }
}

namespace MvDocumentationGuideUnit
{
    [Elrevia.Delphi.TUnitName("MvDocumentationGuideUnit")]
    public partial class TMvDocumentationGuideModel : AuditFormMdUnit.TAuditFormMd
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class DocumentationGuideClassRef : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
        {
            /// <summary>
            /// Chains to the TAuditFormMd factory singleton, so this form model's reference has
            /// TAuditFormMd's reference as its parent.
            /// </summary>
            public DocumentationGuideClassRef() { FInstanceTypeHandle = typeof(TMvDocumentationGuideModel).TypeHandle; FClassParent = AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory.Instance; }
            /// <summary>
            /// The singleton is stored in GuideInstance, not Instance, before
            /// TMvDocumentationGuideModel's static initialization is forced.
            /// </summary>
            static DocumentationGuideClassRef() { GuideInstance = new TMvDocumentationGuideModel.DocumentationGuideClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvDocumentationGuideModel).TypeHandle); }
            /// <summary>
            /// Returns a fixed group string, the same for every instance of this reference.
            /// </summary>
            public override System.String GroupString() { return "fundamentaldata"; }
            /// <summary>
            /// This is the only factory in the document that overrides HardCodedFormId; the id is a
            /// fixed literal and does not depend on the item passed to Create.
            /// </summary>
            public override System.String HardCodedFormId() { return "documentation-guide"; }
            /// <summary>
            /// Builds the model from a navigation form item, overriding the TAuditFormMd factory's
            /// Create so the concrete model type is produced.
            /// </summary>
            public override System.Object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvDocumentationGuideModel(ItemMd); }
            /// <summary>
            /// XML loading is overridden as well, so models read from a file come back as
            /// TMvDocumentationGuideModel and not as the base form model.
            /// </summary>
            public override System.Object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) { return new TMvDocumentationGuideModel(ModelElement, FileVersion, ModelFlag); }
        }
    }
}

namespace MvWorkPaperUnit
{
    [Elrevia.Delphi.TUnitName("MvWorkPaperUnit")]
    public partial class TMvWorkPaperModel : AuditFormMdUnit.TAuditFormMd
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MvWorkPaperModelFactory : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
        {
            /// <summary>
            /// Chains to the TAuditFormMd factory singleton, in the same way as the other
            /// form-model factories.
            /// </summary>
            public MvWorkPaperModelFactory() { FInstanceTypeHandle = typeof(TMvWorkPaperModel).TypeHandle; FClassParent = AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory.Instance; }
            /// <summary>
            /// The singleton is stored in PostAccountLookup rather than Instance before
            /// TMvWorkPaperModel's static initialization runs.
            /// </summary>
            static MvWorkPaperModelFactory() { PostAccountLookup = new TMvWorkPaperModel.MvWorkPaperModelFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvWorkPaperModel).TypeHandle); }
            /// <summary>
            /// Fixed group string that separates this form model's group from the other
            /// TAuditFormMd descendants here.
            /// </summary>
            public override System.String GroupString() { return "workpaper"; }
            /// <summary>
            /// Creates a work paper model from a form item, overriding the base factory method.
            /// </summary>
            public override System.Object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvWorkPaperModel(ItemMd); }
            /// <summary>
            /// Reading from XML yields a TMvWorkPaperModel, with FileVersion and ModelFlag passed
            /// on unchanged.
            /// </summary>
            public override System.Object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) { return new TMvWorkPaperModel(ModelElement, FileVersion, ModelFlag); }
        }
    }
}

namespace MvNavigationTreeUnit
{
    [Elrevia.Delphi.TUnitName("MvNavigationTreeUnit")]
    public partial class TWorkpaperItemMd : TMvFormItemMd
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class WorkpaperClassRef : TMvFormItemMd.FormItemHandle
        {
            /// <summary>
            /// Links to the TMvFormItemMd reference singleton, so TWorkpaperItemMd's reference has
            /// the form item reference as its parent.
            /// </summary>
            public WorkpaperClassRef() { FInstanceTypeHandle = typeof(TWorkpaperItemMd).TypeHandle; FClassParent = TMvFormItemMd.FormItemHandle.Instance; }
            static WorkpaperClassRef() { Instance = new TWorkpaperItemMd.WorkpaperClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TWorkpaperItemMd).TypeHandle); }
            /// <summary>
            /// Takes a form id and a TMvWorkPaperKind; ItemType and Signable carry declared
            /// defaults of itForm and true, which the constructor receives as given.
            /// </summary>
            public virtual System.Object Create([In] System.String FormId, TMvWorkPaperKind Kind, System.Int32 GuideTextNumber, System.String Guid, [DefaultParameterValue(false)] System.Boolean IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] System.Boolean Signable) { return new TWorkpaperItemMd(FormId, Kind, GuideTextNumber, Guid, IsDefault, ItemType, Signable); }
            /// <summary>
            /// Overrides the inherited XML path so that a loaded element becomes a
            /// TWorkpaperItemMd.
            /// </summary>
            public override System.Object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) { return new TWorkpaperItemMd(ModelElement, FileVersion, ModelFlag); }
            /// <summary>
            /// The overloads that begin with two strings differ in how many integers come before
            /// Guid; a call such as Create(typeStr, formId, caption, 2021, 4, guid) has two
            /// integers, Year and GuideTextNumber, so it binds here.
            /// </summary>
            public virtual System.Object Create(System.String ReDocTypeStr, [In] System.String FormId, [In] System.String Caption, System.Int32 Year, System.Int32 GuideTextNumber, System.String Guid, [DefaultParameterValue(false)] System.Boolean IsMenu, [DefaultParameterValue(false)] System.Boolean IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] System.Boolean Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked) { return new TWorkpaperItemMd(ReDocTypeStr, FormId, Caption, Year, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable, IsManuallyChecked); }
            /// <summary>
            /// Takes no FormId; a call with one type string, a caption, two integers and a Guid,
            /// for example (typeStr, caption, 2021, 4, guid), binds here because of the Year
            /// integer.
            /// </summary>
            public virtual System.Object Create(System.String ReDocTypeStr, [In] System.String Caption, System.Int32 Year, System.Int32 GuideTextNumber, System.String Guid, [DefaultParameterValue(false)] System.Boolean IsMenu, [DefaultParameterValue(false)] System.Boolean IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] System.Boolean Signable) { return new TWorkpaperItemMd(ReDocTypeStr, Caption, Year, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable); }
            /// <summary>
            /// Same shape as the three-string overload above minus Year; (formMdStr, formId,
            /// caption, 4, guid) has one integer before Guid, so it binds here.
            /// </summary>
            public virtual System.Object Create(System.String AuditFormMdStr, [In] System.String FormId, [In] System.String Caption, System.Int32 GuideTextNumber, System.String Guid, [DefaultParameterValue(false)] System.Boolean IsMenu, [DefaultParameterValue(false)] System.Boolean IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] System.Boolean Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked) { return new TWorkpaperItemMd(AuditFormMdStr, FormId, Caption, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable, IsManuallyChecked); }
            /// <summary>
            /// The shortest typed overload: a string, a caption, GuideTextNumber and Guid, as in
            /// (formMdStr, caption, 4, guid).
            /// </summary>
            public virtual System.Object Create(System.String AuditFormMdStr, [In] System.String Caption, System.Int32 GuideTextNumber, System.String Guid, [DefaultParameterValue(false)] System.Boolean IsMenu, [DefaultParameterValue(false)] System.Boolean IsDefault, [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] System.Boolean Signable) { return new TWorkpaperItemMd(AuditFormMdStr, Caption, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable); }
            /// <summary>
            /// Caption and Guid, followed by flags; a third argument that is a bool, as in
            /// (caption, guid, true), binds here.
            /// </summary>
            public virtual System.Object Create([In] System.String Caption, System.String Guid, [DefaultParameterValue(false)] System.Boolean IsMenu, [DefaultParameterValue(false)] System.Boolean IsDefault, [DefaultParameterValue(true)] System.Boolean Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked) { return new TWorkpaperItemMd(Caption, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked); }
            /// <summary>
            /// Differs from the previous overload by ActiveStageStr between Caption and Guid;
            /// (caption, stage, guid) has a string third argument, so it binds here.
            /// </summary>
            public virtual System.Object Create([In] System.String Caption, [In] System.String ActiveStageStr, System.String Guid, [DefaultParameterValue(false)] System.Boolean IsMenu, [DefaultParameterValue(false)] System.Boolean IsDefault, [DefaultParameterValue(true)] System.Boolean Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked) { return new TWorkpaperItemMd(Caption, ActiveStageStr, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked); }
            /// <summary>
            /// A single id string is the minimal named creation path.
            /// </summary>
            public virtual System.Object Create([In] System.String Id) { return new TWorkpaperItemMd(Id); }
            /// <summary>
            /// Id plus caption, passed straight through to the two-string constructor.
            /// </summary>
            public virtual System.Object Create([In] System.String Id, [In] System.String Caption) { return new TWorkpaperItemMd(Id, Caption); }
            /// <summary>
            /// Parameterless creation; every other value is left to TWorkpaperItemMd's own
            /// constructor.
            /// </summary>
            public virtual System.Object Create() { return new TWorkpaperItemMd(); }
        }
    }
}

namespace AccountRowModelCollectUnit
{
    [Elrevia.Delphi.TUnitName("AccountRowModelCollectUnit")]
    public partial class TAccountRowModelCollect
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountRowModelClassRef : Elrevia.Delphi.ObjectClassRef
        {
            /// <summary>
            /// No parent link is set, because this reference derives straight from ObjectClassRef.
            /// </summary>
            public AccountRowModelClassRef() { FInstanceTypeHandle = typeof(TAccountRowModelCollect).TypeHandle; }
            /// <summary>
            /// The singleton is stored in AccountGrid before TAccountRowModelCollect's static
            /// initialization is forced.
            /// </summary>
            static AccountRowModelClassRef() { AccountGrid = new TAccountRowModelCollect.AccountRowModelClassRef(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountRowModelCollect).TypeHandle); }
            /// <summary>
            /// Creates an empty TAccountRowModelCollect, returned as Object.
            /// </summary>
            public virtual System.Object Create() { return new TAccountRowModelCollect(); }
        }
    }
}

namespace MvAccountReferenceModelUnit
{
    [Elrevia.Delphi.TUnitName("MvAccountReferenceModelUnit")]
    public partial class TMvAccountReferenceModel : MvModelUnit.ModelNode
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MvAccountReferenceModelFactory : MvModelUnit.ModelNode.ModelClassRef
        {
            /// <summary>
            /// Chains to the ModelNode reference singleton, like TPostMd's factory.
            /// </summary>
            public MvAccountReferenceModelFactory() { FInstanceTypeHandle = typeof(TMvAccountReferenceModel).TypeHandle; FClassParent = MvModelUnit.ModelNode.ModelClassRef.Instance; }
            /// <summary>
            /// The singleton is stored in Default rather than Instance.
            /// </summary>
            static MvAccountReferenceModelFactory() { Default = new TMvAccountReferenceModel.MvAccountReferenceModelFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvAccountReferenceModel).TypeHandle); }
            /// <summary>
            /// Creates the reference model from an id only.
            /// </summary>
            public virtual System.Object Create([In] System.String Id) { return new TMvAccountReferenceModel(Id); }
            /// <summary>
            /// XML loading produces TMvAccountReferenceModel, with FileVersion and ModelFlag passed
            /// on unchanged.
            /// </summary>
            public override System.Object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) { return new TMvAccountReferenceModel(ModelElement, FileVersion, ModelFlag); }
        }
    }

    [Elrevia.Delphi.TUnitName("MvAccountReferenceModelUnit")]
    public partial class TAccountReference
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountReferenceFactory : Elrevia.Delphi.ObjectClassRef
        {
            public AccountReferenceFactory() { FInstanceTypeHandle = typeof(TAccountReference).TypeHandle; }
            static AccountReferenceFactory() { Instance = new TAccountReference.AccountReferenceFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountReference).TypeHandle); }
            /// <summary>
            /// Account id and reference are two strings in that order; the factory does not check
            /// or reorder them.
            /// </summary>
            public virtual System.Object Create(System.String aAccountId, System.String aReference) { return new TAccountReference(aAccountId, aReference); }
        }
    }
}

namespace CompDataUnit
{
    [Elrevia.Delphi.TUnitName("CompDataUnit")]
    public partial class TAccountConnections
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AccountConnectionsFactory : Elrevia.Delphi.ObjectClassRef
        {
            public AccountConnectionsFactory() { FInstanceTypeHandle = typeof(TAccountConnections).TypeHandle; }
            /// <summary>
            /// The singleton goes into Instance before TAccountConnections' static initialization
            /// runs.
            /// </summary>
            static AccountConnectionsFactory() { Instance = new TAccountConnections.AccountConnectionsFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAccountConnections).TypeHandle); }
            /// <summary>
            /// Parameterless creation of a TAccountConnections.
            /// </summary>
            public virtual System.Object Create() { return new TAccountConnections(); }
        }
    }
}

namespace RePrintTreeClassUnit
{
    [Elrevia.Delphi.TUnitName("RePrintTreeClassUnit")]
    public partial class TAuditFormPrintNode : TRePrintNode
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class AuditFormPrintNodeFactory : TRePrintNode.RePrintNodeFactory
        {
            /// <summary>
            /// Chains to the RePrintNodeFactory singleton, which itself chains to the print node
            /// factory, so the parent links run TAuditFormPrintNode, then TRePrintNode, then
            /// TPrintNode.
            /// </summary>
            public AuditFormPrintNodeFactory() { FInstanceTypeHandle = typeof(TAuditFormPrintNode).TypeHandle; FClassParent = TRePrintNode.RePrintNodeFactory.Instance; }
            static AuditFormPrintNodeFactory() { Instance = new TAuditFormPrintNode.AuditFormPrintNodeFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditFormPrintNode).TypeHandle); }
            /// <summary>
            /// Caption, headline flag, storage unit and form item are passed in constructor order
            /// to build a print node tied to that form item.
            /// </summary>
            public virtual System.Object Create(System.String aCaption, System.Boolean aIsHeadline, TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd aMvFormItemMd) { return new TAuditFormPrintNode(aCaption, aIsHeadline, AppStorageUnit, aMvFormItemMd); }
        }
    }

    [Elrevia.Delphi.TUnitName("RePrintTreeClassUnit")]
    public partial class TRePrintNode : PrintTreeUnit.TPrintNode
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class RePrintNodeFactory : PrintTreeUnit.TPrintNode.PrintNodeFactory
        {
            /// <summary>
            /// Links TRePrintNode's reference to the print node factory singleton.
            /// </summary>
            public RePrintNodeFactory() { FInstanceTypeHandle = typeof(TRePrintNode).TypeHandle; FClassParent = PrintTreeUnit.TPrintNode.PrintNodeFactory.Instance; }
            static RePrintNodeFactory() { Instance = new TRePrintNode.RePrintNodeFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRePrintNode).TypeHandle); }
            /// <summary>
            /// Parameterless creation; the overloads below add one argument at a time: caption,
            /// then headline flag, then print-out count, then group id.
            /// </summary>
            public virtual System.Object Create() { return new TRePrintNode(); }
            public virtual System.Object Create(System.String aCaption) { return new TRePrintNode(aCaption); }
            public virtual System.Object Create(System.String aCaption, System.Boolean aIsHeadline) { return new TRePrintNode(aCaption, aIsHeadline); }
            /// <summary>
            /// aNumberOfPrintOuts is passed as given, with no range check in the factory.
            /// </summary>
            public virtual System.Object Create(System.String aCaption, System.Boolean aIsHeadline, System.Int32 aNumberOfPrintOuts) { return new TRePrintNode(aCaption, aIsHeadline, aNumberOfPrintOuts); }
            /// <summary>
            /// The fullest overload; aGroupId is marked [In] and passed last.
            /// </summary>
            public virtual System.Object Create(System.String aCaption, System.Boolean aIsHeadline, System.Int32 aNumberOfPrintOuts, [In] System.String aGroupId) { return new TRePrintNode(aCaption, aIsHeadline, aNumberOfPrintOuts, aGroupId); }
            /// <summary>
            /// A single bool selects this overload, while a single string selects the caption
            /// overload, so Create(true) and Create("x") build differently configured nodes.
            /// </summary>
            public virtual System.Object Create(System.Boolean AOwnsObjects) { return new TRePrintNode(AOwnsObjects); }
        }
    }
}

namespace MvCompanyDescriptionUnit
{
    [Elrevia.Delphi.TUnitName("MvCompanyDescriptionUnit")]
    public partial class TMvCompanyDescriptionModel : AuditFormMdUnit.TAuditFormMd
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CompanyDescriptionKeys : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
        {
            /// <summary>
            /// Chains to the TAuditFormMd factory singleton, although the nested class is named
            /// CompanyDescriptionKeys.
            /// </summary>
            public CompanyDescriptionKeys() { FInstanceTypeHandle = typeof(TMvCompanyDescriptionModel).TypeHandle; FClassParent = AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory.Instance; }
            /// <summary>
            /// The singleton goes into Instance before TMvCompanyDescriptionModel's static
            /// initialization is forced.
            /// </summary>
            static CompanyDescriptionKeys() { Instance = new TMvCompanyDescriptionModel.CompanyDescriptionKeys(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvCompanyDescriptionModel).TypeHandle); }
            /// <summary>
            /// Fixed group string that does not depend on any instance state.
            /// </summary>
            public override System.String GroupString() { return "company-description"; }
            public override System.Object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvCompanyDescriptionModel(ItemMd); }
            /// <summary>
            /// XML loading yields TMvCompanyDescriptionModel, with FileVersion and ModelFlag passed
            /// on unchanged.
            /// </summary>
            public override System.Object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) { return new TMvCompanyDescriptionModel(ModelElement, FileVersion, ModelFlag); }
        }
    }
}

namespace MvCheckListUnit
{
    [Elrevia.Delphi.TUnitName("MvCheckListUnit")]
    public partial class TMvCheckListModel : AuditFormMdUnit.TAuditFormMd
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class MvCheckListModelFactory : AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory
        {
            /// <summary>
            /// Chains to the TAuditFormMd factory singleton, like the other form-model factories.
            /// </summary>
            public MvCheckListModelFactory() { FInstanceTypeHandle = typeof(TMvCheckListModel).TypeHandle; FClassParent = AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory.Instance; }
            static MvCheckListModelFactory() { Instance = new TMvCheckListModel.MvCheckListModelFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvCheckListModel).TypeHandle); }
            /// <summary>
            /// Fixed group string for check list models.
            /// </summary>
            public override System.String GroupString() { return "check-lists"; }
            /// <summary>
            /// Builds a check list model from a form item by overriding the base Create.
            /// </summary>
            public override System.Object Create(MvNavigationTreeUnit.TMvFormItemMd ItemMd) { return new TMvCheckListModel(ItemMd); }
            public override System.Object CreateFromXml(Elrevia.Vcl.IXMLNode ModelElement, System.String FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) { return new TMvCheckListModel(ModelElement, FileVersion, ModelFlag); }
        }
    }
}

namespace AuditBasicUnit
{
    [Elrevia.Delphi.TUnitName("AuditBasicUnit")]
    public partial class TCustomerExtensions
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CustomerExtensionsFactory : Elrevia.Delphi.ObjectClassRef
        {
            public CustomerExtensionsFactory() { FInstanceTypeHandle = typeof(TCustomerExtensions).TypeHandle; }
            /// <summary>
            /// The singleton goes into Instance before TCustomerExtensions' static initialization
            /// is forced.
            /// </summary>
            static CustomerExtensionsFactory() { Instance = new TCustomerExtensions.CustomerExtensionsFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomerExtensions).TypeHandle); }
            /// <summary>
            /// Parameterless creation of a TCustomerExtensions.
            /// </summary>
            public virtual System.Object Create() { return new TCustomerExtensions(); }
        }
    }
}

namespace RiskFrameUnit
{
    [Elrevia.Delphi.TUnitName("RiskFrameUnit")]
    public partial class TRisk_Frame : Elrevia.Vcl.TFrame
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class RiskFrameFactory : Elrevia.Vcl.TFrame.FrameClassRef
        {
            /// <summary>
            /// Chains to the TFrame reference singleton, so this frame type's parent link is the
            /// generic frame reference.
            /// </summary>
            public RiskFrameFactory() { FInstanceTypeHandle = typeof(TRisk_Frame).TypeHandle; FClassParent = Elrevia.Vcl.TFrame.FrameClassRef.Instance; }
            static RiskFrameFactory() { Instance = new TRisk_Frame.RiskFrameFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRisk_Frame).TypeHandle); }
            /// <summary>
            /// Overrides the frame reference's owner-based Create so that the base path produces a
            /// TRisk_Frame; AOwner is passed through as given.
            /// </summary>
            public override System.Object Create(System.ComponentModel.Component AOwner) { return new TRisk_Frame(AOwner); }
        }
    }
}

namespace PostConnectionsFormUnit
{
    [Elrevia.Delphi.TUnitName("PostConnectionsFormUnit")]
    public partial class TPostConnectionsForm : Elrevia.Vcl.TForm
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class PostConnectionsFormFactory : Elrevia.Vcl.TForm.FormClassRef
        {
            /// <summary>
            /// Chains to the TForm reference singleton.
            /// </summary>
            public PostConnectionsFormFactory() { FInstanceTypeHandle = typeof(TPostConnectionsForm).TypeHandle; FClassParent = Elrevia.Vcl.TForm.FormClassRef.Instance; }
            static PostConnectionsFormFactory() { Instance = new TPostConnectionsForm.PostConnectionsFormFactory(); System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPostConnectionsForm).TypeHandle); }
            /// <summary>
            /// Owner-only creation overrides the form reference's Create, so the base path yields a
            /// TPostConnectionsForm.
            /// </summary>
            public override System.Object Create(System.ComponentModel.Component AOwner) { return new TPostConnectionsForm(AOwner); }
            /// <summary>
            /// Dummy and CreateOption are passed through unchanged; their defaults are 0 and the
            /// zero value of CustomFormCreateOption.
            /// </summary>
            public override System.Object CreateWithOptions(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] System.Int32 Dummy, [In] [DefaultParameterValue(default(Elrevia.Vcl.TCustomForm.CustomFormCreateOption))] Elrevia.Vcl.TCustomForm.CustomFormCreateOption CreateOption) { return new TPostConnectionsForm(AOwner, Dummy, CreateOption); }
        }
    }
}
