/*
 * Declares the enumerations, bit-flag set types, delegates and interfaces of a group of units,
 * with each namespace named after one unit and each type tagged with that unit's name through
 * TUnitName. Nothing here has a method body. Every set type marked with TSetElementType and Flags
 * mirrors an element enum member for member, giving each member the value 1 shifted left by that
 * member's ordinal. The two import-control interfaces share IJournalImportInfo and
 * TSieImportError, so journal info from either service fits IImportHistory.Add. Both declare
 * ShowImportInfoDlg with the same parameters. Several enums give extra names to existing values.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace CheckListFrameUnit {
    [TUnitName("CheckListFrameUnit")]
    public enum TCeckListColumn : byte {
        clcYes = 0,
        clcNo = 1,
        clcNa = 2,
    }

    [Serializable, TUnitName("CheckListFrameUnit"), TSetElementType(typeof(TCeckListColumn)), Flags]
    public enum TCeckListColumnSet : byte {
        clcYes = 1,
        clcNo = 2,
        clcNa = 4,
    }
}

namespace ClosingAccImpDlgUnit {
    [TUnitName("ClosingAccImpDlgUnit")]
    public enum TClosingAccImport : byte {
        climpNONE = 0,
        climpBKS = 1,
        climp00A = 2,
        climpBUREAU = 3,
        climpSIE = 4,
    }

    [Serializable, TUnitName("ClosingAccImpDlgUnit"), TSetElementType(typeof(TClosingAccImport)), Flags]
    public enum TClosingAccImportSet : byte {
        climpNONE = 1,
        climpBKS = 2,
        climp00A = 4,
        climpBUREAU = 8,
        climpSIE = 16,
    }
}

namespace ConvertMdbToSQLiteUnit {
    [Guid("E00C4FFC-25DE-431E-B061-4A94756EADF3"), TUnitName("ConvertMdbToSQLiteUnit")]
    public interface IConvertMdbToSQLite {
        /// <summary>
        /// Both methods report their outcome as bool. ConvertSQLiteToMdb names both its source and
        /// its target file, while GetConvertedMdb takes an identifier instead of a source file
        /// name.
        /// </summary>
        bool ConvertSQLiteToMdb(string aFromDBFilename, string aToDBFilename, string aDBType);
        bool GetConvertedMdb(string aIdentifier, string aToDBFilename);
    }
}

namespace DataRowManagerConvertUnit {
    [TUnitName("DataRowManagerConvertUnit")]
    public enum TAddOption : byte {
        aoDeleteIntervals = 0,
    }

    [Serializable, TUnitName("DataRowManagerConvertUnit"), TSetElementType(typeof(TAddOption)), Flags]
    public enum TAddOptions : byte {
        aoDeleteIntervals = 1,
    }

    [TUnitName("DataRowManagerConvertUnit")]
    public enum TCopyOption : byte {
        coCaption = 0,
    }

    [Serializable, TUnitName("DataRowManagerConvertUnit"), TSetElementType(typeof(TCopyOption)), Flags]
    public enum TCopyOptions : byte {
        coCaption = 1,
    }
}

namespace DebugModuleActivationUnit {
    [TUnitName("DebugModuleActivationUnit")]
    public enum TDebugModuleState : byte {
        dmsOff = 0,
        dmsNormal = 1,
        dmsOn = 2,
    }
}

namespace Diagram_AnalysisEngineUnit {
    [TUnitName("Diagram_AnalysisEngineUnit")]
    public enum TTrend : byte {
        ttNo = 0,
        tt1 = 1,
        tt2 = 2,
    }
}

namespace Diagram_AnalysisUnit {
    [TUnitName("Diagram_AnalysisUnit")]
    public enum TRowType : byte {
        rwIG1 = 0,
        rwIG2 = 1,
        rwIG3 = 2,
        rwIG4 = 3,
        rwIG5 = 4,
        rwIG6 = 5,
        rwIG7 = 6,
        rwIG8 = 7,
        rwIG9 = 8,
        rwIG10 = 9,
        rwIG11 = 10,
        rwBG1 = 11,
        rwBG2 = 12,
    }
}

namespace DrawVectorImageUnit {
    [TUnitName("DrawVectorImageUnit")]
    public enum TDirectionType : byte {
        dtUp = 0,
        dtDown = 1,
    }

    [TUnitName("DrawVectorImageUnit")]
    public enum TImageType : byte {
        UnCheckedCheckBox = 0,
        CheckedCheckBox = 1,
    }

    [TUnitName("DrawVectorImageUnit")]
    public enum TSignType : byte {
        stNone = 0,
        stExclamation = 1,
        stCheck = 2,
    }
}

namespace ErrorRegistrationUnit {
    [Guid("E5F3D493-5CA8-4827-97A5-70E542EFD6CE"), TUnitName("ErrorRegistrationUnit")]
    public interface IErrorSeeker {
        void SeekErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TTimePoint TimePoint);
    }

    [Guid("3BC3E8D2-FB4C-4052-BBD4-4CD494180AE7"), TUnitName("ErrorRegistrationUnit")]
    public interface IErrorView {
        void ErrorsUpdated();
    }

    [Guid("50A6E269-DA88-4B72-9FB8-3F61595384E8"), TUnitName("ErrorRegistrationUnit")]
    public interface IExecuteCommand {
        void Execute();
    }

    [TUnitName("ErrorRegistrationUnit")]
    public enum TTimePoint : byte {
        tpUpdateAll = 0,
        tpIdle = 1,
    }

    [TUnitName("ErrorRegistrationUnit")]
    public enum TValidationControlType : byte {
        vcUnknown = 0,
        vcWarning = 1,
        vcHint = 2,
    }
}

namespace FileListFormUnit {
    [TUnitName("FileListFormUnit")]
    public delegate bool TOnCheckAbort();
    [TUnitName("FileListFormUnit")]
    public delegate TFileInfo TOnInsertFileInfo(string Path, TSearchRec SearchRec);
    [TUnitName("FileListFormUnit")]
    public delegate void TOnItemScand(bool IsDir, int Counter);
}

namespace FileNameComposerUnit {
    [TUnitName("FileNameComposerUnit")]
    public enum TFileNameFormat : byte {
        fnfName_Year = 0,
        fnfCustNo_Year = 1,
        fnfName_CustNo_Year = 2,
        fnfCustNo_FinancialYear = 3,
        fnfName_FinancialYear = 4,
        fnfSSN_FinancialYear = 5,
        fnfCustNo_Name_FinancialYear = 6,
        fnfSSN_Name_FinancialYear = 7,
    }

    [Serializable, TUnitName("FileNameComposerUnit"), TSetElementType(typeof(TFileNameFormat)), Flags]
    public enum TFileNameFormats : byte {
        fnfName_Year = 1,
        fnfCustNo_Year = 2,
        fnfName_CustNo_Year = 4,
        fnfCustNo_FinancialYear = 8,
        fnfName_FinancialYear = 16,
        fnfSSN_FinancialYear = 32,
        fnfCustNo_Name_FinancialYear = 64,
        fnfSSN_Name_FinancialYear = 128,
    }
}

namespace GenericCheckListFrameUnit {
    [TUnitName("GenericCheckListFrameUnit")]
    public enum TCeckListColumns : byte {
        chlYesNo = 0,
        chlYesNoNa = 1,
        chlCheckedNa = 2,
    }

    [TUnitName("GenericCheckListFrameUnit")]
    public enum TCheckListType : byte {
        cltNormalModel = 0,
        cltTemplateModel = 1,
        cltVirtualMixedModel = 2,
    }
}

namespace GetStaffForSigningFormUnit {
    [Guid("AE76ABDF-75D5-4AB3-A9C7-35C0A276E068"), TUnitName("GetStaffForSigningFormUnit")]
    public interface ISignerList {
        void Add(TSigner Signer);
        int Count { get; }
        TSigner this[int I] { get; }
    }
}

namespace ISAKeyOnPlanUnit {
    [TUnitName("ISAKeyOnPlanUnit")]
    public enum TKeyAmRowType : byte {
        KARow1 = 0,
        KARow2 = 1,
        KARow3 = 2,
        KARow4 = 3,
        KARow5 = 4,
        KARow6 = 5,
    }
}

namespace ISaftImportControlServiceUnit {
    [TUnitName("ISaftImportControlServiceUnit")]
    public interface ISaftImportControlService {
        /// <summary>
        /// The returned list holds ISieImportControlServiceUnit.IJournalImportInfo items, the same
        /// type IImportHistory.Add accepts as DetailImportInfo.
        /// </summary>
        System.Collections.Generic.List<ISieImportControlServiceUnit.IJournalImportInfo> GetJournalInfoList(string Serie, double SumDebit, double SumCredit, int JournalEntryCount, int LedgerEntryCount, System.Collections.Generic.List<string> OrginalIds);
        void CheckBalanceError(System.Collections.Generic.List<ISieImportControlServiceUnit.TSieImportError> TotalErrList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int NoOfYears);
        bool CheckJournalEntriesBalances(string FileName, System.Collections.Generic.List<ISieImportControlServiceUnit.TSieImportError> TotalErrList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Cyvevia.Utils.Exchange.Interfaces.IExchangeJournals ExchangeJournals);
        void ShowImportInfoDlg(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, System.Collections.Generic.List<ISieImportControlServiceUnit.TSieImportError> Errors, string FileName, System.Collections.Generic.List<ISieImportControlServiceUnit.IJournalImportInfo> VerificationItems);
    }
}

namespace ISieImportControlServiceUnit {
    [TUnitName("ISieImportControlServiceUnit")]
    public interface IImportHistory {
        [System.ComponentModel.Browsable(false)]
        bool ImportMadeInPeriod { get; }

        [System.ComponentModel.Browsable(false)]
        string LatestImportedFile { get; }

        [System.ComponentModel.Browsable(false)]
        TImportMethod LatestImportMethod { get; }

        [System.ComponentModel.Browsable(false)]
        string LatestOtherImportMethodText { get; }

        [System.ComponentModel.Browsable(false)]
        DateTime LatestImportTime { get; }

        [System.ComponentModel.Browsable(false)]
        string LatestImportMadeByUser { get; }

        [System.ComponentModel.Browsable(false)]
        string LatestImportDataGeneratedByAppication { get; }

        [System.ComponentModel.Browsable(false)]
        bool LatestImportHasErrors { get; }

        [System.ComponentModel.Browsable(false)]
        DateTime LatestImportPeriodStart { get; }

        [System.ComponentModel.Browsable(false)]
        DateTime LatestImportPeriodEnd { get; }

        [System.ComponentModel.Browsable(false)]
        int LatestImportedJournalEntries { get; }

        [System.ComponentModel.Browsable(false)]
        int LatestImportedLedgerEntries { get; }

        [System.ComponentModel.Browsable(false)]
        DateTime LatestLastImportedLedgerEntryDate { get; }

        [System.ComponentModel.Browsable(false)]
        System.Collections.Generic.List<IJournalImportInfo> LatestDetailImportInfo { get; }

        /// <summary>
        /// This overload omits the period start and end, the journal and ledger entry counts, the
        /// last ledger entry date and the detail list that the second overload takes.
        /// </summary>
        void Add(System.Collections.Generic.List<TSieImportError> Errors, bool ImportPrevYear, string FileName, string ImportedByUser, string ImportedFromAppication, TImportMethod ImportMethod, string OtherImportMethodText);
        void Add(System.Collections.Generic.List<TSieImportError> Errors, bool ImportPrevYear, string FileName, string ImportedByUser, string ImportedFromAppication, TImportMethod ImportMethod, string OtherImportMethodText, TDateTime ImportPeriodStart, TDateTime ImportPeriodEnd, int ImportedJournalEntries, int ImportedLedgerEntries, TDateTime LastImportedLedgerEntryDate, System.Collections.Generic.List<IJournalImportInfo> DetailImportInfo);
        /// <summary>
        /// Write and Read both work on a TStream, so a history can be saved to and restored from
        /// the same kind of stream.
        /// </summary>
        void Write(TStream stream);
        void Read(TStream stream);
        void ConvertPeriod();
    }

    [TUnitName("ISieImportControlServiceUnit")]
    public interface IJournalImportInfo {
        [System.ComponentModel.Browsable(false)]
        string Journal { get; }

        [System.ComponentModel.Browsable(false)]
        string IntervallStart { get; set; }

        [System.ComponentModel.Browsable(false)]
        string IntervallEnd { get; set; }

        [System.ComponentModel.Browsable(false)]
        int NoOfJournalEntries { get; set; }

        [System.ComponentModel.Browsable(false)]
        int NoOfLedgerEntries { get; set; }

        [System.ComponentModel.Browsable(false)]
        double SumDebit { get; set; }

        [System.ComponentModel.Browsable(false)]
        double SumCredit { get; set; }

        [System.ComponentModel.Browsable(false)]
        System.Collections.Generic.List<string> MissingJournalEntryIds { get; }

        [System.ComponentModel.Browsable(false)]
        System.Collections.Generic.List<string> DoubbleJournalEntryIds { get; }

        /// <summary>
        /// This pair works on an XmlNode, unlike IImportHistory, which serializes to a TStream.
        /// </summary>
        void Write(System.Xml.XmlNode Element);
        void Read(System.Xml.XmlNode Element);
    }

    [TUnitName("ISieImportControlServiceUnit")]
    public interface ISieImportControlService {
        IImportHistory NewImportHistory();
        IJournalImportInfo NewJournalImportInfo(string JournalId);
        /// <summary>
        /// Takes two lists, a source error list and the total list.
        /// </summary>
        void MoveErrorToTotal(System.Collections.Generic.List<TSieImportError> errorList, System.Collections.Generic.List<TSieImportError> totalErrorList);
        bool CheckSIEModelKTYP(System.Collections.Generic.List<TSieImportError> TotalErrList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, SieModelUnit.TSieModel sieModel);
        bool CheckSieModelBalance(System.Collections.Generic.List<TSieImportError> TotalErrList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, SieModelUnit.TSieModel sieModel);
        bool CheckSieFileAndAccountsManagerBalances(System.Collections.Generic.List<TSieImportError> finacialYearErrList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, SieModelUnit.TSieModel sieModel);
        void CheckDuplicateVouchers(System.Collections.Generic.List<TSieImportError> TotalErrList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, SieModelUnit.TSieModel sieModel, TDateTime beginningDate, TDateTime endDate);
        void CheckBalanceError(System.Collections.Generic.List<TSieImportError> TotalErrList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, SieModelUnit.TSieModel sieModel);
        bool CheckJournalEntriesBalances(System.Collections.Generic.List<TSieImportError> totalErrList, BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, SieModelUnit.TSieModel sieModel);
        System.Collections.Generic.List<IJournalImportInfo> GetJournalInfoList(SieModelUnit.TSieModel sieModel, int FinancialYearUniqueIdSM);
        /// <summary>
        /// startTab is a TSieImportControlTabIndex, where siciNotSet is -1. cancelWhenError and the
        /// bool result are plain flags.
        /// </summary>
        bool ShowSieImportControlDialog(System.Collections.Generic.List<TSieImportError> errorList, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab);
        void ShowImportInfoDlg(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, System.Collections.Generic.List<TSieImportError> Errors, string FileName, System.Collections.Generic.List<IJournalImportInfo> VerificationItems);
    }

    [TUnitName("ISieImportControlServiceUnit")]
    public enum TImportMethod : byte {
        imNotSet = 0,
        imSieFile = 1,
        imTextFile = 2,
        imOtherImportMethod = 3,
        imSaft = 4,
    }

    [TUnitName("ISieImportControlServiceUnit")]
    public enum TSieImportControlTabIndex : sbyte {
        siciNotSet = -1,
        siciOpening = 0,
        siciClosing = 1,
        siciClosingOpeningInSie = 2,
        siciAccountType = 3,
        siciDuplicateJournalEntries = 4,
        siciIncorrectBalance = 5,
        siciJournalEntryNotBalanced = 6,
        /// <summary>
        /// parseErrors shares the value 6 with siciJournalEntryNotBalanced. A switch cannot list
        /// both as cases, and ToString on 6 may return either name.
        /// </summary>
        parseErrors = siciJournalEntryNotBalanced,
    }
}

namespace ImportFileDlgUnit {
    [TUnitName("ImportFileDlgUnit")]
    public enum TImportFrom : sbyte {
        ifNone = -1,
        ifClosingTheBooks = 0,
        ifSieFile = 1,
    }
}

namespace KeyRatioDlgUnit {
    [TUnitName("KeyRatioDlgUnit")]
    public enum TKeyRatioDialogType : byte {
        krdtAdditionalInfoNeeded = 0,
        krdtKeyRatio = 1,
        krdtIncomeStatement = 2,
        krdtBalanceSheet = 3,
    }
}

namespace LogNetUnit {
    [TUnitName("LogNetUnit")]
    public interface ILog {
        void LogMsg(string Id, TLogLevel Level, TLogType LogType, string Text);
        /// <summary>
        /// Adds a bool Log to LogMsg's arguments. The second overload takes a TrueText and a
        /// FalseText in place of one Text.
        /// </summary>
        void LogMsgIf(string Id, TLogLevel Level, bool Log, TLogType LogType, string Text);
        void LogMsgIf(string Id, TLogLevel Level, bool Log, TLogType LogType, string TrueText, string FalseText);
        string PushMsg(string Text);
        void PopMsg(string IdReturnedFromPush);
    }

    [TUnitName("LogNetUnit")]
    public enum TLogLevel : byte {
        llNormal = 0,
        llFull = 1,
        llState = 2,
        llCritical = 3,
        /// <summary>
        /// Each extra name holds the value of an existing member: NORMAL and llDefault are 0, while
        /// Debug, llDebug and llVeryDetail are 1. A switch therefore cannot list, say, Debug and
        /// llFull together, and ToString on 1 may return any of those names.
        /// </summary>
        NORMAL = llNormal, llDefault = llNormal, Debug = llFull, llDebug = llFull, llVeryDetail = llFull, // the names other versions' callers use
    }

    [TUnitName("LogNetUnit")]
    public enum TLogType : byte {
        ltNone = 0,
        ltError = 1,
        ltInfo = 2,
        ltException = 3,
        ltExecuted = 4,
        /// <summary>
        /// TLogType.Debug is 2 (ltInfo), while TLogLevel.Debug is 1 (llFull), so the same name
        /// stands for different numbers in the two types.
        /// </summary>
        lt_info = ltInfo, Debug = ltInfo, VERIFY = ltInfo, Trace = ltExecuted, // the names other versions' callers use
    }
}

namespace MainFormInterface {
    [TUnitName("MainFormInterface")]
    public interface IMainForm {
        [System.ComponentModel.Browsable(false)]
        bool ViewLocked { get; [param: In] set; }

        void SetLargeIkons(bool LargeIkons);

        [System.ComponentModel.Browsable(false)]
        int TimerTick { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        string HeaderText { get; [param: In] set; }

        [System.ComponentModel.Browsable(false)]
        DataModelTypes.IViewManager ViewManager { get; }

        [System.ComponentModel.Browsable(false)]
        bool ShowStartPage { get; [param: In] set; }

        bool SelectTab(bool aNext, bool aExecute);
        bool CheckForUpdatesOnVersion(bool ShowMsg);
        void ToggleShowHideTree();
        bool TreeViewVisible();
        void SetRevControl();
        void MakeOpenWpTemplatesVisible();

        [System.ComponentModel.Browsable(false)]
        MenuBarGeneratorInterfaceUnit.IMenuBarGenerator MenuBarGenerator { get; }

        void HandleApplicationTimerOrIdle();
        /// <summary>
        /// The three free-text parameters carry Optional and DefaultParameterValue(""), so a caller
        /// may pass only analyticName and the omitted texts arrive as empty strings.
        /// </summary>
        void AnalyticSendSingleEvent(string analyticName, [Optional, DefaultParameterValue("")] string freeText1, [Optional, DefaultParameterValue("")] string freeText2, [Optional, DefaultParameterValue("")] string freeText3);
        bool InitAnalytics();
        /// <summary>
        /// Takes the storage unit, a flag to lock to the newest chart of accounts, and a
        /// TCalledFromType telling where the call came from, and returns bool.
        /// </summary>
        bool TemplateGuideWPFExecute(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit, bool LockToNewestChartOfAccount, TemplateGuideTypeUnit.TCalledFromType CalledFrom);
        void StartPageShow();
        void InitUpdateTimer();
        void ProcessField();
        void SetMainViewSize(bool IsOutOfProcServer);
        void Idle();
    }
}

namespace MenuBarGeneratorInterfaceUnit {
    [TUnitName("MenuBarGeneratorInterfaceUnit")]
    public interface IMenuBarGenerator {
        void GenerateMenuFromRootItem();
        void ClearGeneratedMenu();
    }
}

namespace MessageRecordStreamHackUnit {
    [TUnitName("MessageRecordStreamHackUnit")]
    public enum TRsOpenState : byte {
        rsOpenRead = 0,
        rsOpenWrite = 1,
    }
}

namespace MvAssignmentEntryViewUnit {
    [TUnitName("MvAssignmentEntryViewUnit")]
    public enum TMergeResult : byte {
        mrNone = 0,
        mrCompleted = 1,
        mrUnused = 2,
    }
}

namespace MvAuditStepModelsUnit {
    [TUnitName("MvAuditStepModelsUnit")]
    public enum TAccountClaimClearOption : byte {
        accoClearRisk = 0,
        accoClearEvaluation = 1,
    }

    [Serializable, TUnitName("MvAuditStepModelsUnit"), TSetElementType(typeof(TAccountClaimClearOption)), Flags]
    public enum TAccountClaimClearOptions : byte {
        accoClearRisk = 1,
        accoClearEvaluation = 2,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TAccountClaimStatus : byte {
        acsAll = 0,
        acsNotEssential = 1,
        acsEssential = 2,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TActiveStages : byte {
        asOff = 0,
        asTemplate = 1,
        asForcedToWorkpaper = 2,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TCombinedRisk : byte {
        cmrBlank = 0,
        cmrLowest = 1,
        cmrLower = 2,
        cmrMedium = 3,
        cmrHigher = 4,
        cmrHighest = 5,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TControlRisk : byte {
        crBlank = 0,
        crLow = 1,
        crMedium = 2,
        crHigh = 3,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TInherentRisk : byte {
        irBlank = 0,
        irLow = 1,
        irMedium = 2,
        irHigh = 3,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TInternalControl : byte {
        icNoSystemReview = 0,
        icManualControls = 1,
        icItDependentControls = 2,
        icManualAndItControls = 3,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TMateriality : byte {
        mtBlank = 0,
        mtLow = 1,
        mtMedium = 2,
        mtHigh = 3,
    }

    [TUnitName("MvAuditStepModelsUnit")]
    public enum TReviewType : byte {
        rtObligatory = 0,
        rtExtended = 1,
        rtManually = 2,
        rtAnalytic = 3,
        rtTest = 4,
    }
}
