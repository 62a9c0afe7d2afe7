/*
 * Ties a navigation tree item to an audit form model that it finds or creates, shows, saves and
 * searches for. The form id comes either from the FFormId field or from the registered form
 * factory named by FAuditFormMdStr. That id, together with the factory's group string, forms a
 * lower-case model address, which the item uses to look up its model. Execute walks the full path:
 * it makes sure the model exists, creating it in its group model if needed, shows it in the main
 * form with a computed lock state, and records a navigator entry. The static Find* helpers search
 * an item subtree depth first and return the first match.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;

namespace MvNavigationTreeUnit
{
    [TUnitName("MvNavigationTreeUnit")]
    public partial class TMvFormItemMd : MvNavigationTreeUnit.TItemMd
    {
        /// <summary>
        /// Name of the registered form factory for this item. When it is empty, Execute does no
        /// form work and FormDataNeeded raises an exception, so only items that have it can open a
        /// form.
        /// </summary>
        internal string FAuditFormMdStr;
        internal string FReDocTypeStr;
        /// <summary>
        /// Explicit form id. When it is empty, GetFormId falls back to the factory's hard-coded id.
        /// </summary>
        internal string FFormId;
        /// <summary>
        /// Year offset. GetYearStr passes it to MakeYearsStr plus one. Both AuditFormMdStr
        /// constructors set it to 0.
        /// </summary>
        internal int FYear;
        /// <summary>
        /// Only stored here, exposed through GuideTextNumber, and written to and read from the
        /// "guide-text-no" XML element.
        /// </summary>
        internal int FGuideTextNumber;
        /// <summary>
        /// Returns FFormId when it is set; otherwise returns the factory's HardCodedFormId. It
        /// raises an exception when neither source exists, when the factory is not registered, or
        /// when the result is empty, so callers (including the FormId property and GetMvAddress)
        /// can propagate these exceptions.
        /// </summary>
        internal string GetFormId()
        {
            AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory formMdType;
            string Result = "";
            if (string.IsNullOrEmpty(FFormId))
            {
                if (!string.IsNullOrEmpty(FAuditFormMdStr))
                {
                    formMdType = AuditMvViewUnit.TAuditMvView.GetFormMdType(FAuditFormMdStr);
                    if (formMdType != null)
                    {
                        Result = formMdType.HardCodedFormId();
                    }
                    else
                        throw new Exception("Internal error: Form " + FAuditFormMdStr + " has no registered gui");
                }
                else
                    throw new Exception("Internal error: TMvFormItemMd.GetFormId \"" + FAuditFormMdStr + "\"");
            }
            else
                Result = FFormId;
            // Catches a factory that is registered but returns an empty id. The caption and tree
            // address are added to the message to identify the item.
            if (string.IsNullOrEmpty(Result))
                throw new Exception("TM" +
              "vFormItemMd.GetFormId has a blank result in [caption] " + Caption + 
              " [Address] " + GetAddress().GetAsString());
            return Result;
        }

        /// <summary>
        /// Looks up the model at this item's address without creating it, so a form that was never
        /// opened reports false. AppStorageUnit is cast directly to TAuditStorageUnit, so another
        /// storage type raises InvalidCastException.
        /// </summary>
        internal override bool HasData(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            MvModelUnit.ModelNode md;
            bool rslt = false;
            string address = GetMvAddress();
            if (!string.IsNullOrEmpty(address))
            {
                md = ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).ModelManager.GetModelWithAddress(address);
                // The model whose Id is "EvalOfMaterialityAndRisk" is checked through
                // GetHasMatRiskData. Every other form model uses GetHasData, and a model that is
                // not a TAuditFormMd yields false.
                if ((md != null) && (md.Id == "EvalOfMaterialityAndRisk"))
                    rslt = ((md != null) && (md is AuditFormMdUnit.TAuditFormMd) && (md as AuditFormMdUnit.TAuditFormMd).GetHasMatRiskData(AppStorageUnit));
                else
                    rslt = ((md != null) && (md is AuditFormMdUnit.TAuditFormMd) && (md as AuditFormMdUnit.TAuditFormMd).GetHasData(AppStorageUnit));
            }
            return rslt;
        }

        /// <summary>
        /// Reports true if the base check finds errors, or else if the error registry holds errors
        /// under this item's form id. GetFormId is called only when the base result is false.
        /// </summary>
        internal override bool HasErrors(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            bool Result = base.HasErrors(AppStorageUnit);
            if ((Result == false) && (ErrorRegistrationUnit.TRegisterError.GetInstance().ErrorsExist(GetFormId()) == true))
                return true;
            else
                return Result;
        }

        /// <summary>
        /// Creates the form model from its factory, adds it to the group model for this item's year
        /// and the factory's trimmed group string (the final true argument is passed to
        /// GetGroupModel), then calls InitPage with this item. It returns what AddModel returns, or
        /// null when the app, storage unit or group model is missing.
        /// </summary>
        internal MvModelUnit.ModelNode ExecuteCreateAuditFormMd()
        {
            AuditStorageUnit.TAuditStorageUnit storageUnit;
            AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory formMdType;
            MvModelUnit.ModelNode Result = null;
            storageUnit = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
            // Without the application object or a storage unit, nothing is created and null is
            // returned instead of raising an exception.
            if ((AuditAppUnit.Units.AuditAppUnit.AuditApp != null) && (storageUnit != null))
            {
                formMdType = AuditMvViewUnit.TAuditMvView.GetFormMdType(FAuditFormMdStr);
                if (formMdType != null)
                {
                    MvModelUnit.ModelNode groupModel = MvUtilsUnit.TMvUtil.GetGroupModel(storageUnit, GetYearStr(), SysUtils.Trim(formMdType.GroupString()), true);
                    if (groupModel != null)
                    {
                        AuditFormMdUnit.TAuditFormMd formMd = formMdType.CreateInstance(this) as AuditFormMdUnit.TAuditFormMd;

                        // The model is added to the group before InitPage runs, so the page is
                        // initialised on a model that already sits in the tree.
                        Result = groupModel.AddModel(formMd, true);
                        formMd.InitPage(this);
                    }
                }
                else
                    throw new Exception(FAuditFormMdStr + " is not registered");
            }
            return Result;
        }

        /// <summary>
        /// Main constructor; all other field-setting constructors chain to it. FAuditFormMdStr
        /// starts empty here, so an item built only through this path is keyed by ReDocTypeStr and
        /// needs a non-empty FormId for GetFormId to succeed.
        /// </summary>
        public TMvFormItemMd(string ReDocTypeStr, [In] string FormId, [In] string Caption, int Year,
          int GuideTextNumber, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool IsDefault,
          [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] bool Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked)
            : base(Caption, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked)
        {
            FItemType = ItemType;
            FAuditFormMdStr = "";
            FReDocTypeStr = ReDocTypeStr;
            FFormId = FormId;
            FYear = Year;
            FGuideTextNumber = GuideTextNumber;
        }

        /// <summary>
        /// Same as the main constructor but with no explicit form id. GetFormId will raise an
        /// exception unless FAuditFormMdStr is set later.
        /// </summary>
        public TMvFormItemMd(string ReDocTypeStr, [In] string Caption, int Year, int GuideTextNumber, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool IsDefault,
          [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] bool Signable)
            : this(ReDocTypeStr, "", Caption, Year, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable, TVisible.vsNotSet)
        {
        }

        /// <summary>
        /// Builds an item backed by a form factory. ReDocTypeStr becomes empty and Year becomes 0,
        /// and FAuditFormMdStr is assigned after the chained constructor has cleared it.
        /// </summary>
        public TMvFormItemMd(string AuditFormMdStr, [In] string FormId, [In] string Caption, int GuideTextNumber, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool IsDefault,
          [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] bool Signable, [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked)
            : this("", FormId, Caption, 0, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable, IsManuallyChecked)
        {
            FAuditFormMdStr = AuditFormMdStr;
        }

        /// <summary>
        /// Factory-backed item with no explicit id, so its form id comes from the factory's
        /// HardCodedFormId.
        /// </summary>
        public TMvFormItemMd(string AuditFormMdStr, [In] string Caption, int GuideTextNumber, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool IsDefault,
          [DefaultParameterValue(TItemType.itForm)] TItemType ItemType, [DefaultParameterValue(true)] bool Signable)
            : this("", "", Caption, 0, GuideTextNumber, Guid, IsMenu, IsDefault, ItemType, Signable, TVisible.vsNotSet)
        {
            FAuditFormMdStr = AuditFormMdStr;
        }

        /// <summary>
        /// Restores the five fields from child elements whose names match those written by
        /// ToXmlElement. A renamed tag in one place must also be renamed in the other, or the value
        /// will not load.
        /// </summary>
        [TIdentifier("CreateXml")]
        public TMvFormItemMd(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(default(MvModelUnit.ModelNode.OptionalModelFlag))] MvModelUnit.ModelNode.OptionalModelFlag vv)
            : base(ModelElement, FileVersion, default(MvModelUnit.ModelNode.OptionalModelFlag))
        {
            FReDocTypeStr = ChildTextValue(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, ModelElement, "re-doc-type");
            FAuditFormMdStr = ChildTextValue(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, ModelElement, "audit-form-md-str");
            FFormId = ChildTextValue(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, ModelElement, "formid");
            // Year and guide text number are saved as decimal strings and parsed back here with
            // StrToInt.
            FYear = SysUtils.StrToInt(ChildTextValue(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, ModelElement, "year"));
            FGuideTextNumber = SysUtils.StrToInt(ChildTextValue(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, ModelElement, "guide-text-no"));
        }

        /// <summary>
        /// The Disposed_ flag makes a second call do nothing, so base.Destroy runs at most once.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                base.Destroy();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Appends this item's five fields as text elements under the node the base class produced.
        /// Integers are written with IntToStr so that the XML constructor can parse them back.
        /// </summary>
        public override Elrevia.Vcl.IXMLNode ToXmlElement(Elrevia.Vcl.IXMLNode ParentElement, [DefaultParameterValue(null)] MvModelUnit.TWriteXmlParam Param)
        {
            Elrevia.Vcl.IXMLNode Result;
            Result = base.ToXmlElement(ParentElement, Param);
            AppendTextNode(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, Result, "re-doc-type", FReDocTypeStr);
            AppendTextNode(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, Result, "audit-form-md-str", FAuditFormMdStr);
            AppendTextNode(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, Result, "formid", FFormId);
            AppendTextNode(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, Result, "year", SysUtils.IntToStr(FYear));
            AppendTextNode(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TMvFormItemMd.FormItemHandle, Result, "guide-text-no", SysUtils.IntToStr(FGuideTextNumber));
            return Result;
        }

        /// <summary>
        /// Opens the item. PostData and ExpandParents run for every item. The form steps that
        /// follow run only when a factory name is set. The closing log line shows an empty address
        /// for items without one.
        /// </summary>
        public override void Execute()
        {
            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{836687D2-86EC-4AD9-850C-409E828707B4}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltNone,
              "=> TMvFormItemMd.Execute [" + Caption + "]");
            PostData();
            ExpandParents();
            AuditStorageUnit.TAuditStorageUnit storageUnit;
            string address = "";
            // MvModel address
            AuditFormMdUnit.TAuditFormMd formMd;
            bool viewLocked;
            AuditMvModelUnit.TAuditMvModel auditMvModel;
            // Items with no factory name skip the whole view sequence below.
            if (!string.IsNullOrEmpty(FAuditFormMdStr))
            {
                LatestItemMd = this;
                ExpandNodeInPath();
                storageUnit = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
                address = GetMvAddress();
                auditMvModel = storageUnit.AuditManager.InsertAuditMvModel(address) as AuditMvModelUnit.TAuditMvModel;
                // FormDataNeeded creates the model if it is missing. The item is then linked to
                // the model through ItemMd before any view is shown.
                formMd = FormDataNeeded() as AuditFormMdUnit.TAuditFormMd;
                formMd.ItemMd = this;
                if (AuditAppUnit.Units.AuditAppUnit.NewMainForm != null)
                {
                    // The view is locked when any of these holds: the user lacks access to this
                    // item's Id, the user control handler locks the item, the user has locked the
                    // file, or the item's own Lock is set.
                    viewLocked = !(storageUnit.AccessManager.HasAccess(Id) == true) || storageUnit.UserControlHandler.Lock(this) == true || storageUnit.UserHasLockedFile == true || Lock == true;
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(auditMvModel, new AuditMvViewUnit.TAuditMvViewOptions(viewLocked));
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewLocked = viewLocked;
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.HeaderText = Caption;
                }
                // Records the storage unit id and this item's tree address so the navigator list
                // can return to this view.
                AuditAppUnit.Units.AuditAppUnit.AuditApp.NavigatorList.InsertItem(new AuditViewNavigatorUnit.TAuditViewNavigator(storageUnit.StorageUnit.Id, GetAddress().GetAsString()));
                GenerateParentFormModelsInStage();
            }
            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{44D90069-3CF5-4575-BF6B-BBD01C740E95}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltNone,
              "TMvFormItemMd.Execute (" + address + ") =>");
        }

        /// <summary>
        /// Returns the form model at this item's address, creating it through
        /// ExecuteCreateAuditFormMd on the first request. It raises an exception when no factory
        /// name is set or when the model is still missing after creation, so it never returns null.
        /// </summary>
        public override MvModelUnit.ModelNode FormDataNeeded()
        {
            MvModelUnit.ModelNode Result = null;
            AuditStorageUnit.TAuditStorageUnit storageUnit;
            storageUnit = (AuditStorageUnit.TAuditStorageUnit)MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
            if (!string.IsNullOrEmpty(FAuditFormMdStr))
            {
                Result = storageUnit.ModelManager.GetModelWithAddress(GetMvAddress());
                if (Result == null)
                {
                    // The return value of the creation call is ignored. The model is looked up
                    // again by address, so success is measured by whether it can now be found
                    // there.
                    ExecuteCreateAuditFormMd();
                    Result = storageUnit.ModelManager.GetModelWithAddress(GetMvAddress());
                    if (Result == null)
                        throw new Exception("FormDataNeeded: Could not generate form");
                }
            }
            else
                throw new Exception("Internal error: TMvFormItemMd.FormDataNeeded should not get here");
            return Result;
        }

        /// <summary>
        /// With FYear = 0, as set by both factory constructors, this asks MakeYearsStr for 1.
        /// </summary>
        public string GetYearStr()
        {
            return CompDataUnit.TCompData.MakeYearsStr(FYear + 1);
        }

        /// <summary>
        /// Builds the model address from the factory's trimmed group string and GetFormId, then
        /// lower-cases the result. When the factory is not registered it raises an exception rather
        /// than falling back to the address without a group.
        /// </summary>
        public override string GetMvAddress()
        {
            AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory formMdType;
            string groupStr = "";
            if (!string.IsNullOrEmpty(FAuditFormMdStr))
            {
                formMdType = AuditMvViewUnit.TAuditMvView.GetFormMdType(FAuditFormMdStr);
                if (formMdType != null)
                {
                    groupStr = SysUtils.Trim(formMdType.GroupString());
                }
                else
                    throw new Exception("GetMvAddress failed: Type not registered " + FAuditFormMdStr);
            }
            // Example: group "Planning" and form id "F100" give "/root/years[1]/planning/f100".
            // With no factory name the address is "/root/years[1]/f100".
            if (!string.IsNullOrEmpty(groupStr))
                return SysUtils.AnsiLowerCase("/root/years[1]/" + groupStr + "/" + GetFormId());
            else
                return SysUtils.AnsiLowerCase("/root/years[1]/" + GetFormId());
        }

        /// <summary>
        /// Lookup only, with no creation, so the result is null until the form model has been
        /// created.
        /// </summary>
        public MvModelUnit.ModelNode GetAuditFormMd()
        {
            return base.ModelManager.GetModelWithAddress(GetMvAddress());
        }

        /// <summary>
        /// Asks the form model's own factory (taken from the model's metaclass) to build a print
        /// node captioned with this item. It returns null when the model has not been created.
        /// </summary>
        public override PrintTreeUnit.TPrintNode FactoryPrintNode()
        {
            AuditFormMdUnit.TAuditFormMd formMd;
            // A direct cast, so a model at this address that is not a TAuditFormMd raises
            // InvalidCastException rather than returning null.
            formMd = (AuditFormMdUnit.TAuditFormMd)GetAuditFormMd();
            if (formMd != null)
                return (Elrevia.Delphi.Units.System.GetMetaFromObject(formMd) as AuditFormMdUnit.TAuditFormMd.AuditFormMdFactory).ReturnPrintNode(Caption, this);
            else
                return null;
        }

        /// <summary>
        /// In the signing tree, a form item's visibility is the same as its general visibility for
        /// this storage unit.
        /// </summary>
        public override bool GetVisibleInSigningTree(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return GetVisible(AppStorageUnit);
        }

        [Browsable(false)]
        public string AuditFormMdStr
        {
            get
            {
                return FAuditFormMdStr;
            }
            set
            {
                FAuditFormMdStr = value;
            }

        }
        [Browsable(false)]
        public string ReDocTypeStr
        {
            get
            {
                return FReDocTypeStr;
            }
            set
            {
                FReDocTypeStr = value;
            }

        }
        /// <summary>
        /// Reading goes through GetFormId and can raise an exception. Writing sets only the
        /// explicit id, and setting it to empty makes reads fall back to the factory id.
        /// </summary>
        [Browsable(false)]
        public string FormId
        {
            get
            {
                return GetFormId();
            }
            set
            {
                FFormId = value;
            }

        }
        /// <summary>
        /// Read-only; it is set only by the constructors.
        /// </summary>
        [Browsable(false)]
        public int Year
        {
            get
            {
                return FYear;
            }

        }
        [Browsable(false)]
        public int GuideTextNumber
        {
            get
            {
                return FGuideTextNumber;
            }
            set
            {
                FGuideTextNumber = value;
            }

        }
        /// <summary>
        /// Depth-first, pre-order search for the first form item whose ReDocTypeStr or
        /// AuditFormMdStr equals the key exactly (case-sensitive). The children of a matching node
        /// are not searched, and children that are not TItemMd become null and are skipped.
        /// </summary>
        [TMethod(0x4)]
        public static TMvFormItemMd FindFormItemMd(FormItemHandle Self, [In] string ReDocTypeStr, TItemMd StartNode)
        {
            TMvFormItemMd Result = null;
            int I = 0;
            int StopAt = 0;
            if (StartNode != null)
            {
                // Each field-setting constructor leaves one of the two strings empty, so an empty
                // key matches the first such form item reached.
                if ((StartNode is TMvFormItemMd) && (((StartNode as TMvFormItemMd).ReDocTypeStr == ReDocTypeStr) || ((StartNode as TMvFormItemMd).AuditFormMdStr == ReDocTypeStr)))
                {
                    Result = StartNode as TMvFormItemMd;
                }
                else
                {
                    for (I = 0, StopAt = StartNode.ModelCount() - 1; I <= StopAt; I++)
                    {
                        Result = FindFormItemMd(Self, ReDocTypeStr, StartNode.GetModel(I) as TItemMd);
                        if (Result != null)
                            break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Like the overload above, but the FormId must also match, compared case-insensitively
        /// with SameText.
        /// </summary>
        [TMethod(0x4)]
        public static TMvFormItemMd FindFormItemMd(FormItemHandle Self, [In] string ReDocTypeStr, string FormId, TItemMd StartNode)
        {
            TMvFormItemMd Result = null;
            int I = 0;
            int StopAt = 0;
            if (StartNode != null)
            {
                // FormId is read only after a string match. An item that matches but has neither
                // an explicit id nor a factory name therefore raises an exception from GetFormId.
                if ((StartNode is TMvFormItemMd) && (((StartNode as TMvFormItemMd).ReDocTypeStr == ReDocTypeStr) || ((StartNode as TMvFormItemMd).AuditFormMdStr == ReDocTypeStr)) && (SysUtils.SameText((StartNode as TMvFormItemMd).FormId, FormId)))
                {
                    Result = StartNode as TMvFormItemMd;
                }
                else
                {
                    for (I = 0, StopAt = StartNode.ModelCount() - 1; I <= StopAt; I++)
                    {
                        Result = FindFormItemMd(Self, ReDocTypeStr, FormId, StartNode.GetModel(I) as TItemMd);
                        if (Result != null)
                            break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Search used for conversion. It matches on ReDocTypeStr against OldDocName, plus either
        /// an empty stored form id or one equal to FormId (case-sensitive).
        /// </summary>
        [TMethod(0x4)]
        public static TMvFormItemMd FindFormItemMd_Cnv(FormItemHandle Self, [TAliasType(typeof(MvModelUnit.ModelNode.ModelClassRef))] MvModelUnit.ModelNode.ModelClassRef NewModelClass,
string FormId, string OldDocName, [TAliasType(typeof(MvModelUnit.ModelNode.ModelClassRef))] MvModelUnit.ModelNode.ModelClassRef OldFormMdClass, TItemMd StartNode)
        {
            TMvFormItemMd Result = null;
            int I = 0;
            int StopAt = 0;
            if (StartNode != null)
            {
                // Reads the raw FFormId field instead of the FormId property, so items without an
                // id match instead of raising an exception.
                if ((StartNode is TMvFormItemMd) && ((StartNode as TMvFormItemMd).ReDocTypeStr == OldDocName)
                    && (string.IsNullOrEmpty((StartNode as TMvFormItemMd).FFormId) || (!string.IsNullOrEmpty((StartNode as TMvFormItemMd).FFormId) && ((StartNode as TMvFormItemMd).FFormId == FormId))))
                {
                    Result = StartNode as TMvFormItemMd;
                }
                else
                {
                    for (I = 0, StopAt = StartNode.ModelCount() - 1; I <= StopAt; I++)
                    {
                        Result = FindFormItemMd_Cnv(Self, NewModelClass, FormId, OldDocName, OldFormMdClass, StartNode.GetModel(I) as TItemMd);
                        if (Result != null)
                            break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the first item, in pre-order, whose FormId equals the key, compared
        /// case-sensitively with ==.
        /// </summary>
        public static TMvFormItemMd FindMvForm(TItemMd Item, [In] string FormId)
        {
            TMvFormItemMd Result = null;
            if (Item != null)
            {
                // FormId is read for every form item reached. One lacking both an explicit id and
                // a factory name stops the search with an exception from GetFormId.
                if ((Item is TMvFormItemMd) && ((Item as TMvFormItemMd).FormId == FormId))
                {
                    Result = Item as TMvFormItemMd;
                }
                else
                {
                    for (int I = 0; I <= Item.ModelCount() - 1; I++)
                    {
                        Result = FindMvForm(Item.GetModel(I) as TItemMd, FormId);
                        if (Result != null)
                            break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Finds the first item whose factory name equals ClassName exactly.
        /// </summary>
        public static TMvFormItemMd FindMvForm_FromModelClass(TItemMd Item, [In] string ClassName)
        {
            int I = 0;
            int StopAt = 0;
            TMvFormItemMd Result = null;
            // A null Item fails the type test and then the null check, so null is returned.
            if ((Item is TMvFormItemMd) && ((Item as TMvFormItemMd).AuditFormMdStr == ClassName))
            {
                Result = Item as TMvFormItemMd;
            }
            else if (Item != null)
            {
                for (I = 0, StopAt = Item.ModelCount() - 1; I <= StopAt; I++)
                {
                    Result = FindMvForm_FromModelClass(Item.GetModel(I) as TItemMd, ClassName);
                    if (Result != null)
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Returns the Id of the first form item whose FormId matches case-insensitively, or an
        /// empty string when none does. Reading FormId can raise an exception, as in FindMvForm.
        /// </summary>
        public static string FindGuidFromFormId([In] string aFormid, TItemMd StartNode)
        {
            string Result = "";
            int I = 0;
            int StopAt = 0;
            if (StartNode != null)
            {
                // A match returns this node's Id, so an item whose Id is empty is treated as no
                // match and the search continues.
                if ((StartNode is TMvFormItemMd) && (SysUtils.AnsiSameText((StartNode as TMvFormItemMd).FormId, aFormid)))
                    Result = StartNode.Id;
                else
                {
                    for (I = 0, StopAt = StartNode.ModelCount() - 1; I <= StopAt; I++)
                    {
                        Result = FindGuidFromFormId(aFormid, StartNode.GetModel(I) as TItemMd);
                        if (!string.IsNullOrEmpty(Result))
                            break;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Visits every node in the subtree, including the children of form items. ReloadHelpText
        /// is called only on form models that already exist, because GetAuditFormMd does not create
        /// them.
        /// </summary>
        public static void ForceUpdateOfGuideTextInModels(TItemMd StartNode)
        {
            TMvFormItemMd formItem;
            AuditFormMdUnit.TAuditFormMd formMd;
            int I = 0;
            int StopAt = 0;
            if (StartNode != null)
            {
                if (StartNode is TMvFormItemMd)
                {
                    formItem = StartNode as TMvFormItemMd;
                    formMd = formItem.GetAuditFormMd() as AuditFormMdUnit.TAuditFormMd;
                    if (formMd != null)
                        formMd.ReloadHelpText(formItem);
                }
                // Recursion happens whether or not the current node is a form item, unlike the
                // Find methods, which stop at a match.
                for (I = 0, StopAt = StartNode.ModelCount() - 1; I <= StopAt; I++)
                    ForceUpdateOfGuideTextInModels(StartNode.GetModel(I) as TItemMd);
            }
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this type is used, so unit-level
        /// initialisation comes first.
        /// </summary>
        static TMvFormItemMd()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
        }

        /// <summary>
        /// This constructor and the ones below leave the form fields unset (null strings, zero
        /// numbers). FormId then raises an exception until FFormId or FAuditFormMdStr is assigned.
        /// </summary>
        public TMvFormItemMd([In] string Caption, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool IsDefault, [DefaultParameterValue(true)] bool Signable,
           [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked)
            : base(Caption, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked)
        {
        }

        public TMvFormItemMd([In] string Caption, [In] string ActiveStageStr, string Guid, [DefaultParameterValue(false)] bool IsMenu, [DefaultParameterValue(false)] bool IsDefault, [DefaultParameterValue(true)] bool Signable,
           [DefaultParameterValue(TVisible.vsNotSet)] TVisible IsManuallyChecked) : base(Caption, ActiveStageStr, Guid, IsMenu, IsDefault, Signable, IsManuallyChecked)
        {
        }

        public TMvFormItemMd([In] string Id) : base(Id)
        {
        }

        public TMvFormItemMd([In] string Id, [In] string Caption) : base(Id, Caption)
        {
        }

        public TMvFormItemMd()
        {
        }

    }
}
