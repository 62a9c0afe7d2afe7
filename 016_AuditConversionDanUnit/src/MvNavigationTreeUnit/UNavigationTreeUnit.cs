/*
 * Declares the enums, delegates, interfaces and small field-holder structs that other units share,
 * grouped by namespace. Several enums come in pairs: a [Flags] set type and a plain ordinal type.
 * In every such pair, each set member equals 1 shifted left by the ordinal of the same-named
 * member, so converting one to the other is a shift. The holder structs contain no logic and only
 * bundle values into one unit. A default-initialised holder carries null references, zeros and
 * false. The interfaces and delegates only fix member and callback signatures.
 */
namespace MvNavigationTreeUnit {
    using AuditStorageUnit;
    using BaseAppStorageUnit;
    using Elrevia.Vcl;
    using PrintTreeUnit;
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// LayoutKind.Auto lets the runtime order fields freely. Because of that, this struct and every
    /// other Auto-layout holder in this file cannot be marshalled to unmanaged code, and nothing
    /// may rely on their field order.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct ModelElementHolder {
        /// <summary>
        /// Holds an interface reference, which is null in a default-initialised holder until it is
        /// assigned.
        /// </summary>
        public IXMLNode ModelElement;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct AuditStorageHolder {
        public TAuditStorageUnit AuditStorageUnit;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct AppStorageHolder {
        public TBaseAppStorageUnit AppStorageUnit;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct CaptionHolder {
        public string aCaption;
    }
    
    public interface IFactoryPrintNode_Command {
        /// <summary>
        /// The parameter named AuditStorageUnit is typed as TBaseAppStorageUnit, so callers pass
        /// the base storage type, not TAuditStorageUnit.
        /// </summary>
        TPrintNode CreatePrintNode(TBaseAppStorageUnit AuditStorageUnit, TCommandItemMd ItemMd);
    }
    
    public interface IUserControlHandler {
        bool Lock(TItemMd Item);
        
        bool LockAccountManipulation();
        
        void ActivationChanged();
        
        bool ValidatePassword(string Signature);
        
        /// <summary>
        /// Takes a List of items, so a single call answers for a whole batch of nodes rather than
        /// one node per call.
        /// </summary>
        bool UserIsAllowedToSetStatusOnNodes(string User, System.Collections.Generic.List<TItemMd> ItemMds);
        
        void ShowNotAllowedToSetStatusOnSharedFile();
    }
    
    /// <summary>
    /// Uses ushort because its fourteen bits reach 1 &lt;&lt; 13 = 8192, and a byte holds only bits
    /// 0 to 7. For example, amFound is 256 = 1 &lt;&lt; 8, matching TAmountOfDocumentation.amFound
    /// = 8.
    /// </summary>
    [Flags]
    public enum TAmountOfDocumentationSet : ushort {
        amMinimal = 1,
        amLimited = 2,
        amFull = 4,
        amFull_Min = 8,
        amFull_Lim = 16,
        amFull_Full = 32,
        amFull_Add = 64,
        amFull_Acc = 128,
        amFound = 256,
        amChange = 512,
        amBudg = 1024,
        amMoms = 2048,
        amTaxcre = 4096,
        amCovidEnd = 8192,
    }
    
    /// <summary>
    /// Ordinals run contiguously from 0 to 13. amMinimal, at 0, is the value of an unset field.
    /// </summary>
    public enum TAmountOfDocumentation : byte {
        amMinimal = 0,
        amLimited = 1,
        amFull = 2,
        amFull_Min = 3,
        amFull_Lim = 4,
        amFull_Full = 5,
        amFull_Add = 6,
        amFull_Acc = 7,
        amFound = 8,
        amChange = 9,
        amBudg = 10,
        amMoms = 11,
        amTaxcre = 12,
        amCovidEnd = 13,
    }
    
    /// <summary>
    /// Values run contiguously from 0 to 17. An unset field of this type reads as itForm.
    /// </summary>
    public enum TItemType : byte {
        itForm = 0,
        itForms = 1,
        itActiveForms = 2,
        itWpDoc = 3,
        itWpTemplate = 4,
        itOpenWpTemplate = 5,
        itWpDocs = 6,
        itWpTemplates = 7,
        itOpenWpTemplates = 8,
        itRoadMap = 9,
        itExternalDoc = 10,
        itReportAsWp = 11,
        itEnv = 12,
        itClient = 13,
        itRISKanalyse = 14,
        BusinessProcess = 15,
        Document = 16,
        Entity = 17,
    }
    
    /// <summary>
    /// riNone is a bit of its own (8 = 1 &lt;&lt; 3, matching TReportId.riNone = 3). A set that
    /// contains riNone is therefore not empty, and the empty value 0 has no name.
    /// </summary>
    [Flags]
    public enum TReportIds : byte {
        riOverallAuditStrategy = 1,
        riOverallAuditPlan = 2,
        riTotalAuditPlan = 4,
        riNone = 8,
    }
    
    public enum TReportId : byte {
        riOverallAuditStrategy = 0,
        riOverallAuditPlan = 1,
        riTotalAuditPlan = 2,
        riNone = 3,
    }
    
    /// <summary>
    /// stNone is 0, so an unset status field reads as stNone.
    /// </summary>
    public enum TStatus : byte {
        stNone = 0,
        stNotApproved = 1,
        stSigned = 2,
        stError = 3,
        stApproved = 4,
        stDblSigned = 5,
    }
    
    public enum TTypeOfSignMent : byte {
        tosmNotSigned = 0,
        tosmSigned = 1,
        tosmDblSigned = 2,
    }
    
    /// <summary>
    /// Bits combine. For example, tosLocked | tosActive is 1 + 4 = 5, and testing one state means
    /// masking its bit.
    /// </summary>
    [Flags]
    public enum TTypeOfStateSet : byte {
        tosLocked = 1,
        tosHasData = 2,
        tosActive = 4,
    }
    
    public enum TTypeOfState : byte {
        tosLocked = 0,
        tosHasData = 1,
        tosActive = 2,
    }
    
    /// <summary>
    /// vsAlways and visAlways share value 2 with vsOn. All three compare equal, and a switch cannot
    /// list them as separate cases. ToString on 2 may yield any of the three names, so code must
    /// not depend on which one it gets.
    /// </summary>
    public enum TVisible : byte {
        vsNotSet = 0,
        vsOff = 1,
        vsOn = 2,
        vsAlways = vsOn, visAlways = vsOn, // the other versions' names of "always shown"
    }
    
    /// <summary>
    /// Each bit is 1 &lt;&lt; the ordinal of the same-named TWpMdType member. For example,
    /// wmtWpConnected is 8 = 1 &lt;&lt; 3.
    /// </summary>
    [Flags]
    public enum TWpMdTypeSet : byte {
        wmtWp = 1,
        wmtWpDocTemplate = 2,
        wmtEditWpDocTemplate = 4,
        wmtWpConnected = 8,
    }
    
    public enum TWpMdType : byte {
        wmtWp = 0,
        wmtWpDocTemplate = 1,
        wmtEditWpDocTemplate = 2,
        wmtWpConnected = 3,
    }
}
namespace MvPlanningUnit {
    using BaseAppStorageUnit;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Bundles a storage reference with a text block. The string is null, not empty, in a
    /// default-initialised value.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct SignificantEventState {
        public TBaseAppStorageUnit AppStorageUnit;
        
        public string SignificantEventTextBlock;
    }
}
namespace MvPlanning_EvaluationOfMaterialityAndRisk_ViewUnit {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Keeps the closing and opening lists side by side so both can travel as a single value.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct BalanceSumLists {
        public Elrevia.Vcl.TStringList ClosingBalanceSumList;
        
        public Elrevia.Vcl.TStringList OpeningBalanceSumList;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct DoneFlag {
        /// <summary>
        /// Done starts false in a default-initialised value.
        /// </summary>
        public bool Done;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct PostMdHolder {
        public MvAuditStepModelsUnit.TPostMd PostMd;
    }
}
namespace MvPlanning_MaterialityNumberViewUnit {
    /// <summary>
    /// Three ordinal choices, 0 to 2. kAPTA, at 0, is the value of an unset field.
    /// </summary>
    public enum TKeyDlgChoise : byte {
        kAPTA = 0,
        kAPTAISA = 1,
        kISA = 2,
    }
}
namespace MvRoutineDescriptionUnit {
    using System.Runtime.InteropServices;
    using BaseAppStorageUnit;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct RoutineDescriptionState {
        public TBaseAppStorageUnit AppStorageUnit;
    }
    
    /// <summary>
    /// The Guid fixes the interface's COM identity. Changing it makes the interface a different one
    /// to any COM client.
    /// </summary>
    [GuidAttribute("523AFA12-D20F-4FA8-81A8-61AC95EA821C")]
    public interface IApplicationProcessList {
        void UpdateApplicationConnections();
        /// <summary>
        /// Both properties are get-only, so implementers expose them without a setter.
        /// </summary>
        MvModelUnit.TGridMd Grid { get; }
        MvModelUnit.TModelManager ModelManager { get; }
    }
}
namespace MvSummaryReviewUnit {
    using BaseAppStorageUnit;
    using Elrevia.Vcl;
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// scAll is a bit on its own (1) and not the union of the others. For example, scRR | scFR |
    /// scPU = 14 does not contain scAll, so code testing for "all" must check bit 1.
    /// </summary>
    [FlagsAttribute()]
    internal enum SummaryReviewScope : byte {
        scAll = 1,
        scRR = 2,
        scFR = 4,
        scPU = 8,
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct SummaryReviewListState {
        public TBaseAppStorageUnit AppStorageUnit;
        
        /// <summary>
        /// Both list references are null in a default-initialised value and must be assigned before
        /// use.
        /// </summary>
        public TList ExtraList;
        
        public TList List;
    }
}
namespace MvWorkPaperUnit {
    using BaseAppStorageUnit;
    using Elrevia.Vcl;
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Uses the same bit values as SummaryReviewScope but is a distinct type. Moving a value
    /// between the two needs an explicit cast.
    /// </summary>
    [FlagsAttribute()]
    internal enum WorkPaperScope : byte {
        scAll = 1,
        scRR = 2,
        scFR = 4,
        scPU = 8,
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct WorkPaperState {
        public TBaseAppStorageUnit AppStorageUnit;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct WorkPaperListState {
        public TBaseAppStorageUnit AppStorageUnit;
        
        public TList ExtraList;
        
        public TList List;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct WorkPaperViewState {
        public TBaseAppStorageUnit AppStorageUnit;
        
        /// <summary>
        /// Defaults to sivoStep (0) when the struct is default-initialised.
        /// </summary>
        public TStepItemViewOption StepItemViewOption;
    }
    
    public enum TStepItemViewOption : byte {
        sivoStep = 0,
        sivoStepAndSelectionQuery = 1,
        sivoStepSelectionQueryAndReport = 2,
    }
}
namespace MvWorkPaperViewUnit {
    using AuditStorageUnit;
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct TaNotifyState {
        public TaStatementUnit.ITaNotifyApp TaNotifyApp;
        public TAuditStorageUnit AuditStorageUnit;
    }
    
    /// <summary>
    /// Bundles the canvas, cell column and row, and a ushort format, so they can be passed as one
    /// value.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct GridCellDrawState {
        public TControlCanvas Canvas;
        public int Col;
        public int Row;
        public ushort Format;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct GridIndexHolder {
        public int GridIndex;
    }
    
    /// <summary>
    /// Same coordinate idea as GridCellDrawState, with ACol and ARow named differently and an extra
    /// TextOffset.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct GridTextDrawState {
        public int ACol;
        public int ARow;
        public TControlCanvas Canvas;
        public int TextOffset;
    }
}
namespace NavigationViewInterface {
    public interface INavigationView {
        /// <summary>
        /// Browsable(false) hides the property from the designer's property grid. It has no effect
        /// at run time.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        NavigationViewTypesUnit.TActiveStage ActiveStage {
            get;
            set;
        }
        
        [System.ComponentModel.Browsable(false)]
        MvNavigationTreeUnit.TItemMd ActiveItem {
            get;
            set;
        }
        
        /// <summary>
        /// Get-only, so implementers need not accept assignments.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        NavigationViewTypesUnit.TWorkPaperFilterOptions WorkPaperFilter {
            get;
        }
        
        void Idle();
        
        void SetDefaultPage();
        
        void ActivateStartPage();
        
        /// <summary>
        /// aForward chooses the direction in which the next item is searched for.
        /// </summary>
        MvNavigationTreeUnit.TItemMd GetNextMenuItemToFocus(bool aForward);
    }
    
    /// <summary>
    /// Ordinals run contiguously from 0 to 4. nveInterfaceChanged, at 0, is the value of an unset
    /// field.
    /// </summary>
    public enum TNavigationViewEvent : byte {
        nveInterfaceChanged = 0,
        nveActiveNodeUpdated = 1,
        navSelectItemChanged = 2,
        navHoveredItemChanged = 3,
        RedrawTree = 4,
    }
    
    /// <summary>
    /// The event kind comes first and Sender second, the reverse of the usual (sender, args) order.
    /// Handlers must match this order.
    /// </summary>
    public delegate void TNotifyNavigationViewEvent(TNavigationViewEvent NavigationViewEvent, object Sender);
}
namespace NavigationViewTypesUnit {
    using System;
    
    /// <summary>
    /// asNone is bit 1, matching TActiveStage.asNone = 0. An empty set (0) and a set containing
    /// asNone are therefore different values.
    /// </summary>
    [Flags]
    public enum TActiveStages : byte {
        asNone = 1,
        asFundamentalData = 2,
        asPlane = 4,
        asExamening = 8,
        asConclusion = 16,
        asReporting = 32,
        asAnalysis = 64,
    }
    
    public enum TActiveStage : byte {
        asNone = 0,
        asFundamentalData = 1,
        asPlane = 2,
        asExamening = 3,
        asConclusion = 4,
        asReporting = 5,
        asAnalysis = 6,
    }
    
    /// <summary>
    /// ssNone is 0, so an unset status reads as ssNone.
    /// </summary>
    public enum TStageStatus : byte {
        ssNone = 0,
        ssLineNone = 1,
        ssNotAproved = 2,
        ssHasSaldo = 3,
        ssAproved = 4,
        ssError = 5,
    }
    
    /// <summary>
    /// wpfoAll is 0, so an unset filter reads as "all".
    /// </summary>
    public enum TWorkPaperFilterOptions : byte {
        wpfoAll = 0,
        wpfoAccountsOrNotes = 1,
        wpfoHighMateriality = 2,
        wpfoHighCombinedRisk = 3,
    }
}
namespace NewYearDocumentationPdfUnit {
    using System;
    
    public enum TNewYearDocumentationPdfOptions : byte {
        nydoLock = 0,
        nydoPdf = 1,
        nydoPdfWithExtDoc = 2,
        nydoCancel = 3,
        nydoAskOldWay = 4,
    }
    
    /// <summary>
    /// nydoUnknown is 0, the empty set. HasFlag(nydoUnknown) returns true for any value, so testing
    /// for "unknown" must use ==. The other members are 1 &lt;&lt; the ordinal from
    /// TNewYearDocumentationPdfOptions. For example, nydoPdfWithExtDoc is 4 = 1 &lt;&lt; 2.
    /// </summary>
    [FlagsAttribute()]
    public enum TAskResultNewYearDocumentationPdf : byte {
        nydoUnknown = 0,
        nydoLock = 1,
        nydoPdf = 2,
        nydoPdfWithExtDoc = 4,
        nydoCancel = 8,
        nydoAskOldWay = 16,
    }
    
    public interface INewYearDocumentationPdf {
        /// <summary>
        /// Returns the flag type, so an implementation can report a combination of bits or
        /// nydoUnknown.
        /// </summary>
        TAskResultNewYearDocumentationPdf AskNewYearDocumentationPdf();
    }
}
namespace NoTextImportFormUnit {
    /// <summary>
    /// icAmountPreviousYearN has ordinal N + 3. For example, icAmountPreviousYear5 is 8. icNoImport
    /// (0) is the value of an unset column.
    /// </summary>
    public enum TImportColumnKind : byte {
        icNoImport = 0,
        icAccountNo = 1,
        icAccountName = 2,
        icAmountThisYear = 3,
        icAmountPreviousYear1 = 4,
        icAmountPreviousYear2 = 5,
        icAmountPreviousYear3 = 6,
        icAmountPreviousYear4 = 7,
        icAmountPreviousYear5 = 8,
        icAmountPreviousYear6 = 9,
        icAmountPreviousYear7 = 10,
        icAmountPreviousYear8 = 11,
        icAmountPreviousYear9 = 12,
    }
}
namespace OpenDgdTemplatesService {
    public enum TOpenDgdTemplatesEvent : byte {
        odteListChanged = 0,
        odteListSaved = 1,
    }
    
    /// <summary>
    /// As with TNotifyNavigationViewEvent, the event kind is passed before Sender.
    /// </summary>
    public delegate void TOpenDgdTemplatesServiceEvent(TOpenDgdTemplatesEvent OpenDgdTemplatesEvent, object Sender);
}
namespace OptionsUnit {
    using System;
    
    /// <summary>
    /// Uses ushort because its twelve bits reach ctRinseLYExtDoc = 2048 = 1 &lt;&lt; 11, matching
    /// TConvType.ctRinseLYExtDoc = 11.
    /// </summary>
    [Flags]
    public enum TConvTypes : ushort {
        ctEmptSign = 1,
        ctEmptAccRef = 2,
        ctEmptCheckL = 4,
        ctUpdCheckL = 8,
        ctUpdAudStep = 16,
        ctUpdTempl = 32,
        ctEmptPL5 = 64,
        ctEmptIRisc = 128,
        ctRinseExtDoc = 256,
        ctCreatePDF = 512,
        ctLockFile = 1024,
        ctRinseLYExtDoc = 2048,
    }
    
    public enum TConvType : byte {
        ctEmptSign = 0,
        ctEmptAccRef = 1,
        ctEmptCheckL = 2,
        ctUpdCheckL = 3,
        ctUpdAudStep = 4,
        ctUpdTempl = 5,
        ctEmptPL5 = 6,
        ctEmptIRisc = 7,
        ctRinseExtDoc = 8,
        ctCreatePDF = 9,
        ctLockFile = 10,
        ctRinseLYExtDoc = 11,
    }
    
    /// <summary>
    /// The callback receives the Expand flag and returns the folder path as a string.
    /// </summary>
    public delegate string TGetFolderPathCallBack(bool Expand);
}
namespace OwnReportOptionsFormUnit {
    /// <summary>
    /// ordrCancel is 0, so an unset result reads as cancel.
    /// </summary>
    public enum TOwnReportDlgResult : byte {
        ordrCancel = 0,
        ordrPreview = 1,
        ordrMakeWp = 2,
    }
}
namespace PostConnectionUnit {
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;
    
    [GuidAttribute("7A0F8194-6081-4B11-817D-42F8F67A0462")]
    public interface IFormMemoList {
        /// <summary>
        /// Both get_Memos and the indexer take an int position, and FormCount gives the count to
        /// bound it by.
        /// </summary>
        string get_Memos(int I);
        int FormCount { get; }
        string this[int I] { get; }
        
        /// <summary>
        /// C# compiles a default value such as Clear = true into each call site. Changing the
        /// default takes effect only when callers are recompiled.
        /// </summary>
        void FillControl(TMemo Memo, bool Clear = true);
        
        /// <summary>
        /// This overload differs from the others by its extra FontSize argument, which sits before
        /// the optional Clear.
        /// </summary>
        void FillControl(TRichEdit RichEdit, int FontSize, bool Clear = true);
        
        void FillControl(TStringList StringList, bool Clear = true);
    }
    
    public interface IPostConnections {
        string MakeCommaList();
        int PostConnectionCount { get; }
        /// <summary>
        /// Index this with values bounded by PostConnectionCount.
        /// </summary>
        TPostConnection this[int I] { get; }
    }
}
namespace PreserveBKJournalInfoUnit {
    using AccountsManagerInterfaceUnit;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct JournalsHolder {
        public IJournalList Journals;
    }
}
namespace PrintAssignmentEntryUnit {
    using AuditPrint;
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// In a default-initialised value, the three Sum fields start at 0.0 and can be added to
    /// directly. TariffArray and SumTimeArray start null and must be allocated before indexing.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct AssignmentPrintState {
        public int DescriptionUsedWidth;
        public MvModelUnit.TGridMd AssignmentGridModel;
        public TAuditMvPrintout Report;
        public double[] TariffArray;
        public TStringList StringList;
        public MvModelUnit.TGridMd GridModel;
        public double[] SumTimeArray;
        public double SumBudgetOperationHours;
        public double SumBudgetOperationCost;
        public double SumBudgetOperationCostLastYear;
    }
}
namespace PrintAuditReportSettingsSveUnit {
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct AuditReportSettingsPrintState {
        public AuditPrint.TAuditMvPrintout Report;
        /// <summary>
        /// BasicAddress is null, not empty, until assigned.
        /// </summary>
        public string BasicAddress;
    }
}
namespace PrintCompanyDescriptionUnit {
    using AuditPrint;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct CompanyDescriptionPrintState {
        public TAuditMvPrintout Report;
    }
}
namespace PrintDlgUnit {
    using AuditStorageUnit;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct PrintDialogState {
        public TAuditStorageUnit AuditStorageUnit;
        public PdfExportSettingsUnit.TPdfExportSettings ExportSettings;
    }
}
namespace PrintFundamentalDataUnit {
    using AuditPrint;
    using Elrevia.Vcl;
    using FormatListUnit;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct FundamentalDataPrintState {
        public TAuditMvPrintout Report;
        public TStringList StringList;
        public bool Data;
        public string TempText1;
        public string TempText2;
        public string TempText3;
        /// <summary>
        /// Alongside the three scratch strings and the Data flag, holds a TFormatFloat formatter.
        /// </summary>
        public TFormatFloat FD_0Dec;
    }
}
namespace PrintKeyRatioSummaryReviewUnit {
    using AuditPrint;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct KeyRatioPrintState {
        public TAuditMvPrintout Report;
    }
}
namespace PrintMvAptaTestUnit {
    using AuditPrint;
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct AptaTestPrintState {
        public TAuditMvPrintout Report;
        public TStringList LangStringList;
    }
}
namespace PrintPlanningUnit {
    using AuditPrint;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct PlanningPrintState {
        public TAuditMvPrintout Report;
    }
}
namespace PrintRoutineDescriptionUnit {
    using AuditPrint;
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct RoutineDescriptionPrintState {
        public TAuditMvPrintout Report;
        public TObjectList PostGridList;
    }
}
namespace PrintSummaryReviewUnit {
    using AuditPrint;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct SummaryReviewPrintState {
        public TAuditMvPrintout Report;
    }
}
namespace ReMultiUserUnit {
    /// <summary>
    /// Uses the conventional sender-first order, unlike the navigation and template event
    /// delegates.
    /// </summary>
    public delegate void TUserChanged(object Sender, TTopicTreeNode Topic);
}
namespace ReObserverUnit {
    using System.Runtime.InteropServices;
    
    [Guid("B0CDEB4F-5DBB-44B5-AC77-A910B51A1FE6")]
    public interface IReObserver {
        /// <summary>
        /// Sender is passed by ref, so the callee can replace the reference the caller sees. [In]
        /// affects only interop marshalling of Msg.
        /// </summary>
        void ObserverNotification([In] string Msg, ref object Sender);
    }
}
namespace RePrintTreeClassUnit {
    /// <summary>
    /// The STPPS_ names share values 0 to 2 with the pts names. They compare equal, and a switch
    /// cannot list both names for one value.
    /// </summary>
    public enum TPrintTreePrintingStatus : byte {
        ptsNormal = 0,
        ptsNoPagebreak = 1,
        ptsNoPageBreak_ReportsThatMustBeSeparated = 2,
        STPPS_ELEMENTS = ptsNormal,
        STPPS_NO_PAGE_BREAK_PART = ptsNoPagebreak,
        STPPS_FORM = ptsNoPageBreak_ReportsThatMustBeSeparated,
    }
}
namespace ReRowManagerDocumentUnit {
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct AccountNameState {
        public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
        public string AccountName;
    }
}
namespace ReSRegnskap {
    using AccountVisualRows;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Index is 0 in a default-initialised value, which is indistinguishable from a real first
    /// position.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct RegnskapChildState {
        public TVisualAccountRow Child;
        public int Index;
        public TSRegnskapReportItem SRegnskapReportItem;
    }
}
namespace ReSimpleTypesUnit {
    using System;
    
    public enum TReWpType : byte {
        wtNormal = 0,
        wtSelectionQueryReport = 1,
        wtTestQueryReport = 2,
        // The report-type names TAuditConversion.YearConvertInternalWp keeps (another version's); mapped onto this
        // version's three types so that none of this version's documents counts as "other" and is deleted.
        wprtYouDefined = wtNormal, wprtCyveviaDefined = wtSelectionQueryReport, wprtAptaDefined = wtTestQueryReport,
    }
    
    /// <summary>
    /// ttNoType is a bit of its own (1), so the empty set 0 differs from a set holding ttNoType.
    /// For example, ttISA is 16 = 1 &lt;&lt; 4, matching TTemplateType.ttISA = 4.
    /// </summary>
    [FlagsAttribute()]
    public enum TTemplateTypes : byte {
        ttNoType = 1,
        ttBFL = 2,
        ttARL = 4,
        ttARL_RS = 8,
        ttISA = 16,
    }
    
    public enum TTemplateType : byte {
        ttNoType = 0,
        ttBFL = 1,
        ttARL = 2,
        ttARL_RS = 3,
        ttISA = 4,
    }
    
    /// <summary>
    /// Ordinals run contiguously from 0 to 4. wprOpenWpMall, at 0, is the value of an unset field.
    /// </summary>
    public enum TWpRange : byte {
        wprOpenWpMall = 0,
        wprMall = 1,
        wprNotYearDep = 2,
        wprWithConnect = 3,
        wprYearDependent = 4,
    }
    
    /// <summary>
    /// wtsStandard is 0, so an unset scope reads as standard.
    /// </summary>
    public enum TWpTemplateScope : byte {
        wtsStandard = 0,
        wtsMaster = 1,
        wtsUser = 2,
    }
}
namespace ReTypes {
    using System;
    
    [FlagsAttribute()]
    public enum TAuditStepTempVersions : byte {
        astvVer100 = 1,
        astvVer101 = 2,
    }
    
    /// <summary>
    /// The alias ast_MvAuditStepTemp equals astvVer101 = 1, whose bit in TAuditStepTempVersions is
    /// 2.
    /// </summary>
    public enum TAuditStepTempVersion : byte {
        astvVer100 = 0,
        astvVer101 = 1,
        ast_nonMvAuditStepTemp = astvVer100, ast_MvAuditStepTemp = astvVer101, // the WPF template guide's (013) names
    }
    
    /// <summary>
    /// The callback takes a ushort command and word parameter plus an int parameter, and returns an
    /// int.
    /// </summary>
    public delegate int TCallBackProc(ushort Command, ushort wParam, int lParam);
    
    /// <summary>
    /// Each bit is 1 &lt;&lt; the ordinal of the same-named TPostAccountType member: pacBalance = 1
    /// and pacIncome = 2.
    /// </summary>
    [FlagsAttribute()]
    public enum TPostAccountTypeSet : byte {
        pacBalance = 1,
        pacIncome = 2,
    }
    
    public enum TPostAccountType : byte {
        pacBalance = 0,
        pacIncome = 1,
    }
    
    /// <summary>
    /// Its seven bits fit in a byte. For example, roConclusionMarkedWithModification is 64 = 1
    /// &lt;&lt; 6.
    /// </summary>
    [FlagsAttribute()]
    public enum TReportIncludeOptionSet : byte {
        roNotesMarkedWithAddToPM = 1,
        roNotesMarkedWithAddToLetterForBoardOfDirectors = 2,
        roNotesMarkedWithModification = 4,
        roDefinedRisks = 8,
        roConclusionMarkedWithAddToPM = 16,
        roConclusionMarkedWithAddToLetterForBoardOfDirectors = 32,
        roConclusionMarkedWithModification = 64,
    }
    
    public enum TReportIncludeOption : byte {
        roNotesMarkedWithAddToPM = 0,
        roNotesMarkedWithAddToLetterForBoardOfDirectors = 1,
        roNotesMarkedWithModification = 2,
        roDefinedRisks = 3,
        roConclusionMarkedWithAddToPM = 4,
        roConclusionMarkedWithAddToLetterForBoardOfDirectors = 5,
        roConclusionMarkedWithModification = 6,
    }
    
    /// <summary>
    /// Two ordinals only: ncNotes is 0 and ncConclusion is 1.
    /// </summary>
    public enum TReportIncludeNCOption : byte {
        ncNotes = 0,
        ncConclusion = 1,
    }
    
    /// <summary>
    /// Uses ushort because its eleven bits reach pgPageGroup10 = 1024. pgPageGroup5pre occupies bit
    /// 4, so groups 1 to 4 sit at bit (group − 1), for example pgPageGroup3 = 4 = 1 &lt;&lt; 2.
    /// From group 5 onward, the bit number equals the group number.
    /// </summary>
    [FlagsAttribute()]
    public enum TReportIncludePageSet : ushort {
        pgPageGroup1 = 1,
        pgPageGroup2 = 2,
        pgPageGroup3 = 4,
        pgPageGroup4 = 8,
        pgPageGroup5pre = 16,
        pgPageGroup5 = 32,
        pgPageGroup6 = 64,
        pgPageGroup7 = 128,
        pgPageGroup8 = 256,
        pgPageGroup9 = 512,
        pgPageGroup10 = 1024,
    }
    
    public enum TReportIncludePageGroup : byte {
        pgPageGroup1 = 0,
        pgPageGroup2 = 1,
        pgPageGroup3 = 2,
        pgPageGroup4 = 3,
        pgPageGroup5pre = 4,
        pgPageGroup5 = 5,
        pgPageGroup6 = 6,
        pgPageGroup7 = 7,
        pgPageGroup8 = 8,
        pgPageGroup9 = 9,
        pgPageGroup10 = 10,
    }
    
    /// <summary>
    /// Each bit is 1 &lt;&lt; the ordinal of the same-named TRiskType member. For example,
    /// rtControlRisk is 4 = 1 &lt;&lt; 2.
    /// </summary>
    [FlagsAttribute()]
    public enum TRiskTypes : byte {
        rtInherentRisk = 1,
        rtInherentSpecRisk = 2,
        rtControlRisk = 4,
    }
    
    public enum TRiskType : byte {
        rtInherentRisk = 0,
        rtInherentSpecRisk = 1,
        rtControlRisk = 2,
    }
    
    /// <summary>
    /// wssNoStatus is 0, the empty set, and HasFlag(wssNoStatus) is true for any value. The named
    /// bits run to wsNote = 2048 = 1 &lt;&lt; 11, which needs a ushort.
    /// </summary>
    [FlagsAttribute()]
    public enum TWhenStatusSet : ushort {
        wssNoStatus = 0,
        wsNotSet = 1,
        wsToAuditMemo = 2,
        wsLetterToBoardOfDirectors = 4,
        wsModification = 8,
        wsNoRemark = 16,
        wsNotApplicable = 32,
        wsNoAuditAction = 64,
        wsRemark = 128,
        wsYes = 256,
        wsNo = 512,
        wsNotApplicableChklst = 1024,
        wsNote = 2048,
    }
    
    /// <summary>
    /// wsConflict, wsComplete and wsNone (12 to 14) have no bit in TWhenStatusSet. Shifting them
    /// gives 4096, 8192 and 16384, values the set type does not name.
    /// </summary>
    public enum TWhenStatus : byte {
        wsNotSet = 0,
        wsToAuditMemo = 1,
        wsLetterToBoardOfDirectors = 2,
        wsModification = 3,
        wsNoRemark = 4,
        wsNotApplicable = 5,
        wsNoAuditAction = 6,
        wsRemark = 7,
        wsYes = 8,
        wsNo = 9,
        wsNotApplicableChklst = 10,
        wsNote = 11,
        wsConflict = 12,
        wsComplete = 13,
        wsNone = 14,
    }
    
    /// <summary>
    /// pkNormal is 0, so an unset kind reads as normal.
    /// </summary>
    public enum TMvWorkPaperKind : byte {
        pkNormal = 0,
        pkFR = 1,
        pkSK = 2,
        pkRR = 3,
        pkAR = 4,
    }
}
namespace ReportNameFormUnit {
    using System;
    
    /// <summary>
    /// Each bit is 1 &lt;&lt; the ordinal of the same-named TReportNameFormOption member. For
    /// example, rnfoShowReference is 4 = 1 &lt;&lt; 2.
    /// </summary>
    [FlagsAttribute()]
    public enum TReportNameFormOptions : byte {
        rnfoShowYearDependent = 1,
        rnfoPrevInstances = 2,
        rnfoShowReference = 4,
    }
    
    public enum TReportNameFormOption : byte {
        rnfoShowYearDependent = 0,
        rnfoPrevInstances = 1,
        rnfoShowReference = 2,
    }
    
    /// <summary>
    /// The callback receives the deleted work paper's int id and returns nothing.
    /// </summary>
    public delegate void TReportDeleted(int WpId);
}
namespace RiskFrameUnit {
    using BaseAppStorageUnit;
    using System.Runtime.InteropServices;
    
    [StructLayout(LayoutKind.Auto)]
    internal struct RiskFrameState {
        public TBaseAppStorageUnit AppStorageUnit;
    }
}
