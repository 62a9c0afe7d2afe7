/*
 * Manages the models of one audit document and builds the views for them. It owns a path-addressed
 * model tree, an access manager, client info and a key ratio manager that is created on first use.
 * It also holds a country-specific helper, chosen from the locale abbreviation of the document's
 * language ID and rebuilt when that language changes. Most sub-models are kept to one instance per
 * type through find-or-add methods. Form items are found by a depth-first search of the
 * "/root/tree" node, and writing adds archive entries plus zip index entries. Destroy frees the
 * owned helpers before the base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using MvModelUnit;
using MvNavigationTreeUnit;
using CYVEVIAModelUnit;
using CyveviaSystemTypes;
using DataModelTypes;
using ZipStorageUnit;
using StorageTypes;
using MvAuditStepUnit;
using MvEmptyDocUnit;
using AccountsBalancesUnit;
using ReRowManagerDocumentUnit;
using AuditMvModelUnit;
using AuditMvViewUnit;
using MvAuditStepViewUnit;
using EmptyViewUnit;
using AccountsBalancesDocumentViewUnit;
using ReRowManagerViewUnit;
using ImportControlModelUnit;
using TiClientInfoUnit;
using ISieImportControlServiceUnit;
using ReMultiUser;
using AuditKeyRatioUnit;
using MvAuditStepModelsUnit;
using static AuditAppUnit.Units.AuditAppUnit;
using StorageXmlIndexUnit;
using CYVEVIAModelManagerUnit;
using CountrySpecificBaseUnit;
using CountrySpecificSveUnit;
using CountrySpecificNorUnit;
using CountrySpecificDanUnit;
using CountrySpecificEnuUnit;
using DataModelManagerUnit;
using DGDStyleModelManagerUnit;
using WpfViewFactoryUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using LogNetUnit;

namespace AuditModelManagerUnit
{
    [TUnitNameAttribute("AuditModelManagerUnit")]
    public partial class TAuditModelManager : TMEPModelManager, IStorageWriteEntry, IStorageWriter
    {
        /// <summary>
        /// Path-addressed model tree, with nodes such as "/root/tree" and "/root/language-id". It
        /// is created in the constructor and freed in Destroy.
        /// </summary>
        internal TModelManager FModelManager;
        internal TAccessManager FAccessManager;
        internal TAuditKeyRatioManager FAuditKeyRatioManager;
        /// <summary>
        /// Cache for GetCountrySpecific. It is replaced whenever its LocalLanguage no longer
        /// matches this manager's LocalLanguage.
        /// </summary>
        internal TBaseCountrySpecific FCountrySpecific;
        internal TTiClientInfo FClientInfo;
        internal bool FAskKlient;
        internal bool FAddToClient;
        internal string FTigerFilePath;
        internal bool FIsBureauFile;
        internal bool FIsBureauOperationClosed;
        internal IImportHistory FImportHistory;
        
        /// <summary>
        /// Starts from the global locale ID and uses the integer model at "/root/language-id" in
        /// its place when the tree holds one. A missing model manager or node leaves the global
        /// value.
        /// </summary>
        internal uint GetLanguageID()
        {
            TIntMd IntMd;
            uint Result = (uint)TMEPGlobal.GetInstance().LocaleId;
            if (ModelManager != null)
            {
                IntMd = (TIntMd)ModelManager.GetModelWithAddress("/root/language-id");
                if (IntMd != null)
                    Result = (uint)IntMd.Value;
            }
            return Result;
        }
        
        internal string GetLocalLanguage()
        {
            // LOCALE_SABBREVLANGNAME yields the abbreviated language name that GetCountrySpecific
            // compares against "SVE", "NOR", "DAN" and "ENU".
            return GetLocalString(LanguageID, Windows.LOCALE_SABBREVLANGNAME);
        }
        
        /// <summary>
        /// When GetLocaleInfo returns zero, the result is the Win32 error code as decimal text.
        /// That text matches no supported language, so GetCountrySpecific then throws its "not
        /// supported" exception.
        /// </summary>
        internal string GetLocalString(uint aLanguage, int aLocalInfo)
        {
            System.Text.StringBuilder TempStr = new System.Text.StringBuilder();
            if (Windows.GetLocaleInfo(aLanguage, (uint)aLocalInfo, TempStr, IntPtr.Size) != 0)
                return TempStr.ToString();
            else
                return SysUtils.IntToStr((long)Windows.GetLastError());
        }
        
        internal TAccessManager GetAccessManager()
        {
            return FAccessManager;
        }
        
        /// <summary>
        /// Created lazily on first read and bound to the parent audit storage unit. Later reads
        /// return the same instance until Destroy frees it.
        /// </summary>
        internal TAuditKeyRatioManager GetAuditKeyRatioManager()
        {
            if (FAuditKeyRatioManager == null)
                FAuditKeyRatioManager = new TAuditKeyRatioManager(GetParentAppStorageUnit());
            return FAuditKeyRatioManager;
        }
        
        internal TModelManager GetModelManager()
        {
            return FModelManager;
        }
        
        internal TBaseCountrySpecific GetCountrySpecific()
        {
            // Rebuilds when there is no helper yet or the language changed since it was made. The
            // comparison ignores case, so "dan" and "DAN" count as equal.
            if ((FCountrySpecific == null) || !(SysUtils.AnsiSameText(LocalLanguage, FCountrySpecific.LocalLanguage)))
            {
                // The old helper is freed through an object local because FreeAndNil takes a ref
                // object. The field is null after this step, so an unsupported language leaves it
                // null when the exception below is thrown.
                object OldCountrySpecific = FCountrySpecific;
                SysUtils.FreeAndNil(ref OldCountrySpecific);
                FCountrySpecific = OldCountrySpecific as TBaseCountrySpecific;
                if (SysUtils.AnsiSameText(LocalLanguage, "SVE"))
                    FCountrySpecific = new TSveCountrySpecific(GetParentAppStorageUnit());
                else if (SysUtils.AnsiSameText(LocalLanguage, "NOR"))
                    FCountrySpecific = new TNorCountrySpecific(GetParentAppStorageUnit());
                else if (SysUtils.AnsiSameText(LocalLanguage, "DAN"))
                    FCountrySpecific = new TDanCountrySpecific(GetParentAppStorageUnit());
                else if (SysUtils.AnsiSameText(LocalLanguage, "ENU"))
                    FCountrySpecific = new TEnuCountrySpecific(GetParentAppStorageUnit());
                else
                    throw new System.Exception(LocalLanguage + " not supported in TReRoot.GetCountrySpecific.");
            }
            return FCountrySpecific;
        }
        
        /// <summary>
        /// No instance is kept here. Each read asks the storage unit to insert the style manager by
        /// class name.
        /// </summary>
        internal TDGDStyleModelManager GetStyleManager()
        {
            return (TDGDStyleModelManager)StorageUnit.InsertModelManager(TDGDStyleModelManager.ClassName());
        }
        
        /// <summary>
        /// Chooses a view class from the runtime type of the model instance, and any other model
        /// type gets a null view. RetVal becomes "Ok" only after a view constructor returns, so the
        /// end log shows "Error" when a constructor throws and the exception propagates.
        /// </summary>
        protected internal override IMEPView CreateView(Component AOwner, IMEPModel Model, object Options, IMEPView CurrentView)
        {
            IMEPView Result;
            string RetVal = "Error";
            TLog.Msg(TLog.LogFactory.Audit, "{10A94B04-7E09-4A66-A44B-DB0516DDF9F1}", TLogLevel.llNormal, TLogType.ltNone, "CREATE VIEW ------------ START : ");
            try
            {
                if (Model.GetInstance() is TAuditMvModel)
                    Result = new TAuditMvView(AOwner);
                else if (Model.GetInstance() is TMvAuditStepModel)
                    Result = new TAuditStepFrame(AOwner);
                else if (Model.GetInstance() is TEmptyModel)
                    Result = new TEmptyFrame(AOwner);
                else if (Model.GetInstance() is TAccountsBalancesModel)
                    Result = new TAccountsBalancesFrame(AOwner);
                else if (Model.GetInstance() is TReRowManagerModel)
                    Result = new TReRowManagerFrame(AOwner);
                else
                    Result = null;
                RetVal = "Ok";
            }
            finally
            {
                TLog.Msg(TLog.LogFactory.Audit, "{89D13740-A3A8-47BB-BAAF-0AA8E89EF865}", TLogLevel.llNormal, TLogType.ltNone, "CREATE VIEW ------------ END : [" + RetVal + "]");
            }
            return Result;
        }
        
        /// <summary>
        /// WPF views come entirely from the factory, and no current view is passed.
        /// </summary>
        protected internal override IMEPView CreateWpfView(IMEPModel Model, object Options)
        {
            return TWpfViewFactory.CreateView(Model, Options, null);
        }
        
        /// <summary>
        /// Client info and import history are set up last, after the model, access manager and
        /// empty caches exist.
        /// </summary>
        public TAuditModelManager()
        {
            FModelManager = new TModelManager(null);
            FCountrySpecific = null;
            FAccessManager = new TAccessManager();
            FAuditKeyRatioManager = null;
            FIsBureauOperationClosed = false;
            InitClientInfo();
            InsertImportHistory();
        }
        
        /// <summary>
        /// Disposed_ makes repeated calls do nothing. It is set only after the try block finishes,
        /// so if a free or base.Destroy throws, the flag stays false and the exception propagates
        /// after the END log.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                TLog.Msg(TLog.LogFactory.Audit, "{4C90F53C-AB28-4CA7-A0D1-03D6676C6D23}", TLogLevel.llNormal, TLogType.ltNone, "TAuditModelManager.Destroy START");
                try
                {
                    object OldModelManager = FModelManager;
                    SysUtils.FreeAndNil(ref OldModelManager);
                    FModelManager = OldModelManager as TModelManager;
                    object OldCountrySpecific = FCountrySpecific;
                    SysUtils.FreeAndNil(ref OldCountrySpecific);
                    FCountrySpecific = OldCountrySpecific as TBaseCountrySpecific;
                    object OldAccessManager = FAccessManager;
                    SysUtils.FreeAndNil(ref OldAccessManager);
                    FAccessManager = OldAccessManager as TAccessManager;
                    object OldKeyRatioManager = FAuditKeyRatioManager;
                    SysUtils.FreeAndNil(ref OldKeyRatioManager);
                    FAuditKeyRatioManager = OldKeyRatioManager as TAuditKeyRatioManager;
                    object OldClientInfo = FClientInfo;
                    SysUtils.FreeAndNil(ref OldClientInfo);
                    FClientInfo = OldClientInfo as TTiClientInfo;
                    base.Destroy();
                    TLog.Msg(TLog.LogFactory.Audit, "{A10D2894-06A9-425A-B75E-EDD599B50047}", TLogLevel.llNormal, TLogType.ltNone, "TAuditModelManager.Destroy OK");
                }
                finally
                {
                    TLog.Msg(TLog.LogFactory.Audit, "{A86029BA-2710-4DD0-B5B1-26E2620AA7AC}", TLogLevel.llNormal, TLogType.ltNone, "TAuditModelManager.Destroy END");
                }
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// The default-kind GUID list in TStepMd is cleared before each load. The stream is then
        /// read with the application's internal version string.
        /// </summary>
        public void LoadModelToManager(TStream Stream)
        {
            TStepMd.ClearGuidReadWriteList(TStepMd.GuidListKind.Default);
            ModelManager.LoadFromStream(AuditApp.Version.Internal.ToString(), Stream);
        }
        
        /// <summary>
        /// Every model except the import control model reports a Delphi view.
        /// </summary>
        public override bool HasDelphiView(IMEPModel Model)
        {
            return !(Model is TImportControlModel);
        }
        
        /// <summary>
        /// Frees any earlier client info and builds a fresh one. It sets the service ID and
        /// registers three stage IDs, each paired with -10.
        /// </summary>
        public void InitClientInfo()
        {
            FClientInfo?.Free();
            FClientInfo = new TTiClientInfo();
            FClientInfo.ServiceId = -3;
            FClientInfo.AddStageId(-6, -10);
            FClientInfo.AddStageId(-37, -10);
            FClientInfo.AddStageId(-38, -10);
        }
        
        public string GetDescription()
        {
            string Result = default(string);
            return Result;
        }
        
        public string GetEntryType()
        {
            string Result = default(string);
            return Result;
        }
        
        public bool OkToWrite()
        {
            return true;
        }
        
        public void WriteChildren(IWriteManager aWriteManager, [In] IXMLEntryType aParentEntry, TWriteSettings aSettings)
        {
        }
        
        public TStream WriteFirst(TWriteSettings aSettings)
        {
            return null;
        }
        
        public TStream WriteNext(TWriteSettings aSettings)
        {
            return null;
        }
        
        public void WriteToIndex(IXMLNode aNode, TWriteSettings aSettings)
        {
        }
        
        /// <summary>
        /// Queues three archive entries, for form pages, access and client info. When the write
        /// manager is also a zip write manager, it zips the "WeltaTix1.idx" index through a
        /// temporary memory stream, and it adds "shared.idx" only when the file is shared.
        /// </summary>
        public void Write(IWriteManager WriteManager, [In] IXMLEntryType ParentEntry = null)
        {
            IZipWriteManager ZipWriteManager;
            bool Is_;
            TStream ms;
            WriteManager.AddEntry(new TMvXmlFormArchiveWriteEntry(this, "mvaudit_formpages", ""), null);
            WriteManager.AddEntry(new TAccessArchivewriteEntry(this, "access", ""), null);
            WriteManager.AddEntry(new TClientInfoArchiveWriteEntry(this, "clientinfo", ""), null);
            // ZipWriteManager is used only when Supports succeeds.
            Is_ = SysUtils.Supports(WriteManager, typeof(IZipWriteManager).TypeHandle, out object ZipObject);
            ZipWriteManager = ZipObject as IZipWriteManager;
            if (Is_)
            {
                ms = new TMemoryStream();
                try
                {
                    ZipWriteManager.Zip(ms, "WeltaTix1.idx");
                    if (AccessManager.FileShared())
                    {
                        ZipWriteManager.Zip(ms, "shared.idx");
                    }
                }
                finally
                {
                    // The temporary stream is freed even when a Zip call throws.
                    ms.Free();
                }
            }
        }
        
        /// <summary>
        /// Finds the audit storage unit whose ID matches this manager's storage unit.
        /// </summary>
        public TBaseAppStorageUnit GetParentAppStorageUnit()
        {
            return AuditApp.AuditStorageUnitList.Find(StorageUnit.Id);
        }
        
        /// <summary>
        /// Reads "/root/tree" and builds it when it is absent and AutoCreate is true. The result is
        /// the tree node's only child: a node with zero or two children gives null, and so does a
        /// missing node when AutoCreate is false.
        /// </summary>
        public TItemMd GetTreeModel(bool AutoCreate = true)
        {
            ModelNode Md;
            TItemMd Result = null;
            if (FModelManager != null)
            {
                Md = FModelManager.GetModelWithAddress("/root/tree");
                if (Md == null)
                    if (AutoCreate)
                    {
                        InsertTreeModel();
                        // The lookup is repeated after building, because InsertTreeModel replaces
                        // the node.
                        Md = ModelManager.GetModelWithAddress("/root/tree");
                    }
                if (Md != null)
                    if (Md.ModelCount() == 1)
                        Result = (TItemMd)Md.GetModel(0);
            }
            return Result;
        }
        
        /// <summary>
        /// Deletes any existing tree node and adds a new "tree" node under the root, filled by the
        /// country-specific tree factory. That step can throw when the language is unsupported.
        /// </summary>
        public void InsertTreeModel()
        {
            if (ModelManager != null)
                ModelManager.DeleteModel(new TAddress("/root/tree", "", TAddress.AddressFlags.asINS));
            ModelNode TreeModels = ModelManager.AddModel(ModelManager.Model, new ModelNode("tree"));
            TreeModels.AddModel(CountrySpecific.TreeFactory(), true);
        }
        
        /// <summary>
        /// Scans all models for an audit model whose IsEqual accepts this storage unit's ID and the
        /// given form address. It returns the first match, or null.
        /// </summary>
        public TMEPModel FindAuditMvModel(string FormAddress)
        {
            TAuditMvModel TempModel;
            int I;
            TAuditStorageUnit ATAuditStorageUnit = AuditApp.AuditStorageUnitList.Find(StorageUnit.Id);
            int LastIndex = ModelsCount - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                if (get_Models(I) is TAuditMvModel)
                {
                    TempModel = get_Models(I) as TAuditMvModel;
                    if (TempModel.IsEqual(StorageUnit.Id, FormAddress))
                        return (TAuditMvModel)get_Models(I);
                }
            }
            return null;
        }
        
        /// <summary>
        /// Find-or-add keeps one audit model per form address in this storage unit.
        /// </summary>
        public TMEPModel InsertAuditMvModel(string FormAddress)
        {
            TMEPModel Model;
            TLog.Msg(TLog.LogFactory.Audit, "{F6B8EC1B-0143-4840-8253-791B0B402941}", TLogLevel.llNormal, TLogType.ltNone, "InsertAuditMvModel");
            Model = FindAuditMvModel(FormAddress);
            if (Model == null)
            {
                TAuditStorageUnit ATAuditStorageUnit = AuditApp.AuditStorageUnitList.Find(StorageUnit.Id);
                Model = new TAuditMvModel(StorageUnit.Id, FormAddress);
                AddModel(Model);
            }
            return Model;
        }
        
        /// <summary>
        /// Packs the class reference and form ID into one struct so the recursion passes a single
        /// ref. A tree that cannot be obtained and a search that finds nothing both end in the
        /// exception.
        /// </summary>
        public TMvFormItemMd FindTreeItemMd([TAliasType(typeof(ModelNode.ModelClassRef))] ModelNode.ModelClassRef AnyAuditFormMd, [In] string FormId)
        {
            ModelFormId LInit;
            LInit.FormId = FormId;
            LInit.AnyAuditFormMd = AnyAuditFormMd;
            TMvFormItemMd Result = null;
            TItemMd TreeItemMd = GetTreeModel();
            if (TreeItemMd != null)
                Result = FindTreeItemMdRec(ref LInit, TreeItemMd);
            if (Result == null)
                throw new System.Exception("Can not find tree node for " + LInit.FormId);
            return Result;
        }
        
        /// <summary>
        /// Returns the first step model found, whatever its Year, and only updates its Post. Year
        /// is used only on creation, so a later call with another Year still returns the existing
        /// model with the new Post.
        /// </summary>
        public TMEPModel InsertAuditStepModel(string Year, string Post)
        {
            TMvAuditStepModel AuditStepModel;
            TMEPModel Result;
            int I;
            int LastIndex = ModelsCount - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                if (get_Models(I) is TMvAuditStepModel)
                {
                    AuditStepModel = get_Models(I) as TMvAuditStepModel;
                    AuditStepModel.Post = Post;
                    return AuditStepModel;
                }
            }
            Result = new TMvAuditStepModel(this, Year, Post);
            AddModel(Result);
            return Result;
        }
        
        /// <summary>
        /// Find-or-add, as in the methods below it, so at most one empty model is added through
        /// this path.
        /// </summary>
        public TMEPModel InsertEmptyModel()
        {
            TEmptyModel Model;
            TMEPModel Result;
            int I;
            int LastIndex = ModelsCount - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                if (get_Models(I) is TEmptyModel)
                {
                    Model = get_Models(I) as TEmptyModel;
                    return Model;
                }
            }
            Result = new TEmptyModel(this);
            AddModel(Result);
            return Result;
        }
        
        /// <summary>
        /// Returns the existing accounts-balances model, or adds one.
        /// </summary>
        public TMEPModel InsertAccountsBalancesModel()
        {
            TAccountsBalancesModel Model;
            TMEPModel Result;
            int I;
            int LastIndex = ModelsCount - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                if (get_Models(I) is TAccountsBalancesModel)
                {
                    Model = get_Models(I) as TAccountsBalancesModel;
                    return Model;
                }
            }
            Result = new TAccountsBalancesModel(this);
            AddModel(Result);
            return Result;
        }
        
        /// <summary>
        /// Returns the existing row-manager model, or adds one.
        /// </summary>
        public TMEPModel InsertReRowManagerModel()
        {
            TReRowManagerModel Model;
            TMEPModel Result;
            int I;
            int LastIndex = ModelsCount - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                if (get_Models(I) is TReRowManagerModel)
                {
                    Model = get_Models(I) as TReRowManagerModel;
                    return Model;
                }
            }
            Result = new TReRowManagerModel(this);
            AddModel(Result);
            return Result;
        }
        
        /// <summary>
        /// Returns the existing import control model, or adds one. HasDelphiView reports that this
        /// model type has no Delphi view.
        /// </summary>
        public TMEPModel InsertImportControlModel()
        {
            TImportControlModel Model;
            TMEPModel Result;
            int I;
            int LastIndex = ModelsCount - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                if (get_Models(I) is TImportControlModel)
                {
                    Model = get_Models(I) as TImportControlModel;
                    return Model;
                }
            }
            Result = new TImportControlModel(this);
            AddModel(Result);
            return Result;
        }
        
        public void ClearImportHistory()
        {
            FImportHistory = null;
            InsertImportHistory();
        }
        
        public void InsertImportHistory()
        {
        }
        
        /// <summary>
        /// Recomputed on each read, so a change to "/root/language-id" shows up at once.
        /// </summary>
        [Browsable(false)]
        public uint LanguageID
        {
            get
            {
                return GetLanguageID();
            }
        }
        
        /// <summary>
        /// Calls the Windows locale API on each read.
        /// </summary>
        [Browsable(false)]
        public string LocalLanguage
        {
            get
            {
                return GetLocalLanguage();
            }
        }
        
        [Browsable(false)]
        public TModelManager ModelManager
        {
            get
            {
                return GetModelManager();
            }
        }
        
        [Browsable(false)]
        public TAccessManager AccessManager
        {
            get
            {
                return GetAccessManager();
            }
        }
        
        [Browsable(false)]
        public TAuditKeyRatioManager AuditKeyRatioManager
        {
            get
            {
                return GetAuditKeyRatioManager();
            }
        }
        
        [Browsable(false)]
        public TDGDStyleModelManager StyleManager
        {
            get
            {
                return GetStyleManager();
            }
        }
        
        /// <summary>
        /// A read can free and rebuild the helper when the language changed, so references kept
        /// from an earlier read may no longer be valid.
        /// </summary>
        [Browsable(false)]
        public TBaseCountrySpecific CountrySpecific
        {
            get
            {
                return GetCountrySpecific();
            }
        }
        
        /// <summary>
        /// The setter replaces the reference without freeing the old client info, unlike
        /// InitClientInfo.
        /// </summary>
        [Browsable(false)]
        public TTiClientInfo ClientInfo
        {
            get
            {
                return FClientInfo;
            }
            set
            {
                FClientInfo = value;
            }
        }
        
        [Browsable(false)]
        public bool AskKlient
        {
            get
            {
                return FAskKlient;
            }
            set
            {
                FAskKlient = value;
            }
        }
        
        [Browsable(false)]
        public string TigerFilePath
        {
            get
            {
                return FTigerFilePath;
            }
            set
            {
                FTigerFilePath = value;
            }
        }
        
        [Browsable(false)]
        public bool AddToClient
        {
            get
            {
                return FAddToClient;
            }
            set
            {
                FAddToClient = value;
            }
        }
        
        [Browsable(false)]
        public bool IsBureauFile
        {
            get
            {
                return FIsBureauFile;
            }
            set
            {
                FIsBureauFile = value;
            }
        }
        
        [Browsable(false)]
        public bool IsBureauOperationClosed
        {
            get
            {
                return FIsBureauOperationClosed;
            }
            set
            {
                FIsBureauOperationClosed = value;
            }
        }
        
        [Browsable(false)]
        public IImportHistory ImportHistory
        {
            get
            {
                return FImportHistory;
            }
        }
        
        /// <summary>
        /// Depth-first, pre-order search. A node matches when it is a form item, its AuditFormMdStr
        /// equals the class name of the requested class (ordinal, case-sensitive), its Year is 0
        /// and its FormId equals the requested ID (ordinal).
        /// </summary>
        private static TMvFormItemMd FindTreeItemMdRec([In] ref ModelFormId a, TItemMd ItemMd)
        {
            int I;
            TMvFormItemMd Result = null;
            if (ItemMd is TMvFormItemMd)
                if (System.String.Compare((ItemMd as TMvFormItemMd).AuditFormMdStr, ModelNode.ClassName(a.AnyAuditFormMd), StringComparison.Ordinal) == 0)
                    if ((ItemMd as TMvFormItemMd).Year == 0)
                        if (System.String.Compare((ItemMd as TMvFormItemMd).FormId, a.FormId, StringComparison.Ordinal) == 0)
                            return (ItemMd as TMvFormItemMd);
            // Children are searched in index order and the loop stops at the first non-null
            // result, so the earliest match in pre-order wins. Each child is cast to TItemMd.
            int LastIndex = ItemMd.ModelCount() - 1;
            for (I = 0; I <= LastIndex; I++)
            {
                Result = FindTreeItemMdRec(ref a, (TItemMd)ItemMd.GetModel(I));
                if (Result != null)
                    break;
            }
            return Result;
        }
    }
}
