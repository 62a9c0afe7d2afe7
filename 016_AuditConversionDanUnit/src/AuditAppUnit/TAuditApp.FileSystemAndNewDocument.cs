/*
 * Sets up and releases the audit application's file-storage components and handles the document
 * lifecycle around them: creating new audit documents, asking whether unsaved changes should be
 * written before quitting or discarding, deleting every open storage unit, and splitting a full
 * path before reading. InitAppFileSystem builds the options component, whose FS_ handlers are
 * wired to open, read, save and path events, and hands it to the storage unit manager;
 * DoneAppFileSystem releases both. OkToQuit and OkToDeleteAll share one early-exit guard and one
 * save prompt, while DeleteAll empties FAuditStorageUnitList and resets client fields through
 * InitAppFields. The new-document and delete methods raise a flag in AppStatusSet for the duration
 * of their work and clear it in a finally block.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AuditAppUnit
{
    public abstract partial class TAuditApp : DataModelTypes.IMEPModelManagerInitializator, System.IDisposable
    {
        /// <summary>
        /// Builds the file-storage options, the storage unit manager and the word processor and
        /// document generator settings components, and wires their callbacks to this class's FS_
        /// handlers, InitModelManager and the Wp notifications.
        /// </summary>
        public void InitAppFileSystem()
        {
            FFileStorageOptionsComponent = new FileStorageOptionsComponentUnit.TFileStorageOptionsComponent();
            // The filter holds four description/pattern pairs separated by "|", each pattern list
            // split by ";", in the form a file dialog filter expects; the first pair matches all
            // files.
            FFileStorageOptionsComponent.DialogFileFilter = "Alle filer (*.*)|*.*|Revisionsfiler (*.wka)|*.wka;W*.???|Gamle revisionsfiler (*.rev)|" +
                                                            "*.rev;R*.???|Sikkerhedskopier af revisionsfiler (*.~wk; *.~re)|*.~wk;*.~re;~*.*";
            FFileStorageOptionsComponent.DefaultFileExtention = ".wka";
            // Files reach the most-recently-used list when saved but not when merely opened.
            FFileStorageOptionsComponent.AddToMRUOnSave = true;
            FFileStorageOptionsComponent.AddToMRUOnOpen = false;
            // Each handler assigned here is called back by the options component at its point in
            // the open, read, save or path-composition sequence, so renaming or removing an FS_
            // method changes that stage of file handling.
            FFileStorageOptionsComponent.OnOkToWrite = FS_OkToWrite;
            FFileStorageOptionsComponent.OnInitFileName = FS_InitFileName;
            FFileStorageOptionsComponent.OnInitMetaData = FS_InitMetaData;
            FFileStorageOptionsComponent.OnPreSave = FS_PreSave;
            FFileStorageOptionsComponent.OnPostSave = FS_PostSave;
            FFileStorageOptionsComponent.OnValidate = FS_ValidateMetadata;
            FFileStorageOptionsComponent.OnKeepOldValues = FS_KeepOldValues;
            FFileStorageOptionsComponent.OnOkToOverwriteEvent = FS_OkToOverwrite;
            FFileStorageOptionsComponent.OnPreOpen = FS_PreOpen;
            FFileStorageOptionsComponent.OnPostOpen = FS_PostOpen;
            FFileStorageOptionsComponent.OnPreRead = FS_PreRead;
            FFileStorageOptionsComponent.OnPostRead = FS_PostRead;
            FFileStorageOptionsComponent.OnUseExtPathCompose = FS_UseExtPathCompose;
            FFileStorageOptionsComponent.OnPostPath = FS_PostPath;
            // The manager is created after the options component so the options can be assigned to
            // it on the next line.
            FStorageUnitManagerComponent = new CYVEVIAStorageUnitManagerComponentUnit.TMEPStorageUnitManagerComponent(null);
            FStorageUnitManagerComponent.FileStorageOptions = FFileStorageOptionsComponent;
            // InitModelManager is the hook through which the manager prepares each storage unit's
            // model managers.
            FStorageUnitManagerComponent.OnInitModelManager = InitModelManager;
            // The word processor's and the document generator's settings, which InitModelManager copies into each audit
            // file's managers: these tell the file's tree of documents made or deleted.
            FWpSettings = new WordProcessorModelManagerSettingsComponentUnit.TWordProcessorModelManagerSettingsComponent(null);
            FWpSettings.OnModelCreated = WpCreatedNotification;
            FWpSettings.OnModelDeleted = WpDeletedNotification;
            FDgdSettings = new DocumentGeneratorModelManagerSettingsComponentUnit.TDocumentGeneratorModelManagerSettingsComponent(null);
            // The document generator settings are configured by a separate method, unlike the word
            // processor settings, which are configured inline above.
            InitializeDgdSettingsComponent(FDgdSettings);
        }
        
        public void DoneAppFileSystem()
        {
            // FreeAndNil takes its argument by reference as object, so each field is copied into
            // an object local, released, and then the local is cast back into the field; the cast
            // carries whatever FreeAndNil left in the local back into the field.
            object storageOptions = FFileStorageOptionsComponent;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref storageOptions);
            FFileStorageOptionsComponent = storageOptions as FileStorageOptionsComponentUnit.TFileStorageOptionsComponent;
            object storageManager = FStorageUnitManagerComponent;
            Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref storageManager);
            FStorageUnitManagerComponent = storageManager as CYVEVIAStorageUnitManagerComponentUnit.TMEPStorageUnitManagerComponent;
        }
        /// <summary>
        /// Does nothing unless FResetTiger is set; when set, the active unit's client info is
        /// reinitialised if a unit is open, and CurrentClientIDS is reset either way.
        /// </summary>
        public void InitAppFields()
        {
            if (FResetTiger)
            {
                if (ActiveStorageUnit != null)
                {
                    ActiveStorageUnit.AuditManager.InitClientInfo();
                }
                CurrentClientIDS.Reset();
            }
        }
        /// <summary>
        /// Returns whether the application may close, prompting to save unsaved changes first. A
        /// print-out customer or a file the user has locked returns true at once with no prompt and
        /// no views closed.
        /// </summary>
        public bool OkToQuit()
        {
            AuditStorageUnit.TAuditStorageUnit storageUnit;
            bool result;
            if (((ReCustomerinfoUnit.TReCustomerInfo) CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo).PrintOutVersion || ActiveStorageUnit != null && ActiveStorageUnit.UserHasLockedFile)
            {
                result = true;
            }
            else
            {
                // The active unit is captured before ProcessField runs, so the rest of the method
                // works on that unit.
                storageUnit = ActiveStorageUnit;
                // ProcessField runs before the AnythingChanged check so that an edit still pending
                // in the main form can be counted as a change.
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.ProcessField();
                result = true;
                FOpenDgdTemplates.Close(true);
                if (storageUnit != null && storageUnit.AnythingChanged)
                {
                    if (FMenuState == TMenuState.msTemplateFileActive)
                    {
                        string templateMessage = "Skabelonen for grundhandlinger og årshandlinger er ikke gemt.\rHar du kun foretaget ændringer i arbejdshandling" +
                                                 "er kan\rden gemmes/være gemt separat under menuen Skabeloner.\rHvis du har foretaget ændringer i grundhandli" +
                                                 "nger og årshandlinger\rbør du gemme som skabelon. Vil du gemme som skabelon?";
                        TMsgDlgType dialogType = TMsgDlgType.mtConfirmation;
                        ushort answer = AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(templateMessage, dialogType, new TMsgDlgBtn[] {TMsgDlgBtn.mbYes, TMsgDlgBtn.mbNo, TMsgDlgBtn.mbCancel}, 0);
                        // Only the answer value 2 refuses quitting; the value 6 saves; any other
                        // answer leaves result true and quits without saving. For example, answer
                        // 6 with WriteAll failing gives false.
                        if (answer != 2)
                        {
                            if (answer == 6)
                            {
                                // In template mode the first two WriteAll arguments are false and
                                // true, whereas the ordinary branch passes true and
                                // IsClientTemplate(storageUnit).
                                if (!WriteAll(false, true, storageUnit, true))
                                {
                                    result = false;
                                }
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        string saveMessage = "Filen er ikke gemt. Vil du gemme?";
                        TMsgDlgType dialogType = TMsgDlgType.mtConfirmation;
                        ushort answer = AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(saveMessage, dialogType, new TMsgDlgBtn[] {TMsgDlgBtn.mbYes, TMsgDlgBtn.mbNo, TMsgDlgBtn.mbCancel}, 0);
                        if (answer != 2)
                        {
                            if (answer == 6)
                            {
                                if (!WriteAll(true, IsClientTemplate(storageUnit), storageUnit, true))
                                {
                                    result = false;
                                }
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                // Reached whatever answer was given, so all views are closed even when result is
                // false.
                ViewUtils.TViewUtils.CloseAllViews();
            }
            return result;
        }
        /// <summary>
        /// Returns true only when a unit is given, APTA documentation is or was possible for it,
        /// and the guide's doUseAptaDocumentation option is on for that unit; a null unit returns
        /// false.
        /// </summary>
        public bool GetUseAptaDocumentation(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            AuditStorageUnit.TAuditStorageUnit auditStorageUnit;
            bool result = false;
            if (AppStorageUnit != null)
            {
                auditStorageUnit = (AuditStorageUnit.TAuditStorageUnit)AppStorageUnit;
                string possibleValue = auditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUseAptaDocPossibleOnInFinancialYear);
                // The possible-flag metadata is written only when it is empty, or when it is "F"
                // and documentation is possible now; once it reads "T" this method never changes
                // it. Example: empty and not possible writes "F"; a later call while possible
                // turns "F" into "T".
                if (string.IsNullOrEmpty(possibleValue) || possibleValue == "F" && GetUseAptaDocumentationPossible())
                {
                    auditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUseAptaDocPossibleOnInFinancialYear, Elrevia.Vcl.Units.StrUtils.IfThen(GetUseAptaDocumentationPossible(), "T", "F"));
                }
                int optionState;
                // Since && binds tighter than ||, the option is off when the stored flag is not
                // "T" and documentation is not possible now, or when the guide option is off.
                // Example: flag "T", not possible now, guide option on gives optionState 1 and a
                // true result.
                if (auditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUseAptaDocPossibleOnInFinancialYear) != "T" && !GetUseAptaDocumentationPossible() || !MvDocumentationGuideUnit.TMvDocumentationGuideModel.IsDocumentationOptionsOn(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, auditStorageUnit, MvDocumentationGuideUnit.TDocumentationOption.doUseAptaDocumentation))
                {
                    optionState = 0;
                }
                else
                {
                    optionState = 1;
                }
                result = optionState != 0;
            }
            return result;
        }

        /// <summary>
        /// APTA documentation is possible exactly when transaction analysis is on.
        /// </summary>
        public bool GetUseAptaDocumentationPossible()
        {
            return GetUseTransactionAnalysis();
        }

        public bool GetUseTransactionAnalysis()
        {
            return IsExtendedFunctionOn(TExtededFunction.efTransactionAnalysis);
        }

        public bool GetUseSimpleCheckOut()
        {
            return ((ReCustomerinfoUnit.TReCustomerInfo) CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo).SimpleCheckOut;
        }
        /// <summary>
        /// Creates a new audit document and sends analytics events for it. When the bureau
        /// connection is active the user is first asked to confirm, and any answer other than OK
        /// returns false before anything is created.
        /// </summary>
        public bool NewAppDocument()
        {
            bool result;
            string description, templateName;
            if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
            {
                int messageId = 0;
                string message = "ClientView er aktiveret. Oprettelse af nye opgaver skal foretages i ClientView for at opgaven bliver tilknytte" +
                                 "t den korrekte klientmappe. Ønskes opgaven oprettet udenfor ClientView vælg OK. Opgaven kan senere tilknyttes C" +
                                 "lientView.\r\n\r\nVil du oprette opgaven uden tilknytning til ClientView?";
                object[] args = new object[] {tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName};
                if (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(messageId, Elrevia.Vcl.Units.SysUtils.Format(message, args), CYVEVIAMessagesUnit.TAskMsgBtn.abOkCancel) != CYVEVIAMessagesUnit.TAskMsgResult.arOk)
                {
                    return false;
                }
            }
            // The false argument marks a creation not started from the bureau;
            // NewAppDocument_FromBureau passes true.
            result = Private_NewAppDocument(false);
            // Both metadata values are read from ActiveStorageUnit after creation, whatever
            // Private_NewAppDocument returned.
            description = ActiveStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription);
            templateName = ActiveStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName);
            // An empty accounts-manager description is reported as "UndefinedRowmanager" so the
            // event always carries a non-empty label.
            if (!string.IsNullOrEmpty(description))
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", description, "", "");
            }
            else
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", "UndefinedRowmanager", "", "");
            }
            // A second event carries only the template name in the last argument.
            AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", "", "", templateName);
            return result;
        }

        /// <summary>
        /// Same creation as NewAppDocument but with no bureau confirmation, a true argument, events
        /// tagged "Started_from_Bureau", and no template-name event.
        /// </summary>
        public bool NewAppDocument_FromBureau()
        {
            bool result = Private_NewAppDocument(true);
            string description = ActiveStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription);
            if (!string.IsNullOrEmpty(description))
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", description, "Started_from_Bureau", "");
            }
            else
            {
                AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("NewDocument", "UndefinedRowmanager", "Started_from_Bureau", "");
            }
            return result;
        }
        /// <summary>
        /// Creates a document for conversion only when no storage unit is active, and returns false
        /// if one already is. Example: with no active unit and a non-null forced unit, the template
        /// guide runs, and if the unit then has no word processor models, it runs a second time
        /// with cftNew; the result is true.
        /// </summary>
        public bool NewAppDocumentForCWConvert(bool EmptyAI = false)
        {
            AuditStorageUnit.TAuditStorageUnit storageUnit;
            bool result = false;
            // asNewDocument stays set while the document is built, and the finally block clears it
            // even when the guide or template update throws.
            AppStatusSet |= TAppStatusSet.asNewDocument;
            try
            {
                if (ActiveStorageUnit == null)
                {
                    if (NavigationViewInterface.TNavigationViewServices.NavigationView != null)
                    {
                        storageUnit = ForceActiveStorageUnit;
                        // When a navigation view exists, a unit without a tree model gets one
                        // inserted and the view is moved to its default page before the template
                        // guide runs.
                        if (storageUnit != null && storageUnit.GetTreeModel(false) == null)
                        {
                            storageUnit.InsertTreeModel();
                            NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
                        }
                    }
                    storageUnit = ForceActiveStorageUnit;
                    TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(storageUnit, false, TemplateGuideTypeUnit.TCalledFromType.cftOther, "");
                    if (storageUnit != null)
                    {
                        if (EmptyAI)
                        {
                            // EmptyAI swaps the row manager template for "AS_TOM.arm" after the
                            // first guide run.
                            storageUnit.UpdateRowManagerTemplate("AS_TOM.arm", false);
                        }
                        if (ShowStartPage)
                        {
                            ShowStartPage = false;
                        }
                        // A second guide run with cftNew happens only if the unit still has no
                        // word processor models after the first run.
                        if (storageUnit.WpModelManager.ModelsCount < 1)
                        {
                            TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(storageUnit, false, TemplateGuideTypeUnit.TCalledFromType.cftNew, "");
                        }
                        result = true;
                    }
                }
            }
            finally
            {
                AppStatusSet = AppStatusSet & ~TAppStatusSet.asNewDocument;
            }
            return result;
        }
        /// <summary>
        /// Follows the same steps as NewAppDocumentForCWConvert, but after the forced read it works
        /// on ActiveStorageUnit rather than on the local storageUnit.
        /// </summary>
        public bool NewAppDocumentForRevGrConvert(bool EmptyAI = false)
        {
            AuditStorageUnit.TAuditStorageUnit storageUnit;
            bool result = false;
            AppStatusSet |= TAppStatusSet.asNewDocument;
            try
            {
                if (ActiveStorageUnit == null)
                {
                    if (NavigationViewInterface.TNavigationViewServices.NavigationView != null)
                    {
                        storageUnit = ForceActiveStorageUnit;
                        if (storageUnit != null && storageUnit.GetTreeModel(false) == null)
                        {
                            storageUnit.InsertTreeModel();
                            NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
                        }
                    }
                    storageUnit = ForceActiveStorageUnit;
                    TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(ActiveStorageUnit, false, TemplateGuideTypeUnit.TCalledFromType.cftOther, "");
                    if (ActiveStorageUnit != null)
                    {
                        if (EmptyAI)
                        {
                            ActiveStorageUnit.UpdateRowManagerTemplate("AS_TOM.arm", false);
                        }
                        if (ShowStartPage)
                        {
                            ShowStartPage = false;
                        }
                        if (ActiveStorageUnit.WpModelManager.ModelsCount < 1)
                        {
                            TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(ActiveStorageUnit, false, TemplateGuideTypeUnit.TCalledFromType.cftNew, "");
                        }
                        result = true;
                    }
                }
            }
            finally
            {
                AppStatusSet &= ~TAppStatusSet.asNewDocument;
            }
            return result;
        }
        /// <summary>
        /// Returns whether every open document may be discarded, prompting to save unsaved changes;
        /// each step writes an audit log line with its own identifier.
        /// </summary>
        public bool OkToDeleteAll()
        {
            AuditAppUnit.Units.AuditAppUnit.NewMainForm.ProcessField();
            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{774F7644-989E-4821-88B2-37209311DAC3}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
            AuditStorageUnit.TAuditStorageUnit storageUnit;
            bool result;
            ExternalDocumentUnit.TExternalDocumentManager externalDocumentManager;
            ushort answer;
            // Unlike OkToQuit, this guard checks the type of CustomerInfo before casting, so
            // another customer-info type falls through to the save prompt instead of failing the
            // cast.
            if (CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo is ReCustomerinfoUnit.TReCustomerInfo && ((ReCustomerinfoUnit.TReCustomerInfo) CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo).PrintOutVersion || ActiveStorageUnit != null && ActiveStorageUnit.UserHasLockedFile)
            {
                result = true;
            }
            else
            {
                result = true;
                storageUnit = ActiveStorageUnit;
                if (storageUnit != null)
                {
                    externalDocumentManager = storageUnit.ExternalDocumentManager;
                    // If the external document manager refuses, the method returns false before
                    // any prompt, view closing or end log.
                    if (!externalDocumentManager.CanDeleteAll())
                    {
                        return false;
                    }
                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{8637DFA9-68D1-4514-8549-233C688B7D98}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 1");
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ProcessField();
                    FOpenDgdTemplates.Close(true);
                    // This checks the application-level AnythingChanged, whereas OkToQuit checks
                    // the captured unit's flag.
                    if (AnythingChanged)
                    {
                        LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{2DA73240-C36D-4AB1-A6D6-9133F9C9C5FD}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 2");
                        if (MenuState == TMenuState.msTemplateFileActive)
                        {
                            string templateMessage = "Skabelonen for grundhandlinger og årshandlinger er ikke gemt.\rHar du kun foretaget ændringer i arbejdshandling" +
                                                     "er kan\rden gemmes/være gemt separat under menuen Skabeloner.\rHvis du har foretaget ændringer i grundhandli" +
                                                     "nger og årshandlinger\rbør du gemme som skabelon. Vil du gemme som skabelon?";
                            TMsgDlgType dialogType = TMsgDlgType.mtConfirmation;
                            answer = AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg(templateMessage, dialogType, new TMsgDlgBtn[] {TMsgDlgBtn.mbYes, TMsgDlgBtn.mbNo, TMsgDlgBtn.mbCancel}, 0);
                            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{32001C8D-8F1B-402C-9388-31F22C0A4BD0}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 3");
                            if (answer != 2)
                            {
                                if (answer == 6)
                                {
                                    // In template mode the outcome of WriteAll becomes the result
                                    // directly, so a failed save returns false.
                                    result = WriteAll(false, true, storageUnit, true);
                                }
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{5ADDCA9D-F141-4355-BAD9-19262D6DFDFF}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 4");
                            // Message 794 is asked with Yes/No/Cancel; Yes returns WriteAll's
                            // outcome, No returns true, and Cancel returns at once, skipping
                            // CloseAllViews and the end log line.
                            switch (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(794, "Filen er ikke gemt. Vil du gemme?", CYVEVIAMessagesUnit.TAskMsgBtn.abYesNoCancel))
                            {
                                case CYVEVIAMessagesUnit.TAskMsgResult.arYes:
                                    result = WriteAll(true, IsClientTemplate(storageUnit), storageUnit, true);
                                    LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{43B078EC-6C6B-4ACE-986D-435E8EC1E48F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll 5");
                                    break;
                                case CYVEVIAMessagesUnit.TAskMsgResult.arNo:
                                    result = true;
                                    break;
                                case CYVEVIAMessagesUnit.TAskMsgResult.arCancel:
                                    return false;
                            }
                        }
                    }
                }
                // Reached after every path except the early returns, so a declined or failed save
                // still closes all views.
                ViewUtils.TViewUtils.CloseAllViews();
                LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{0E83C2A3-1A2E-4FDF-A559-CA8579D84AEC}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OkToDeleteAll end [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
            }
            return result;
        }
        /// <summary>
        /// Discards every open storage unit and resets client fields, optionally showing the start
        /// page. status stays "Error" unless the inner block completes, so the END log line records
        /// whether it did.
        /// </summary>
        public void DeleteAll(bool AShowStartPage)
        {
            LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{85984C5B-8A3E-4594-A9F1-0F79FBC07B84}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.DeleteAll [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
            int index;
            string status = "Error";
            try
            {
                // asDeleteAll is set for the duration of the teardown and cleared by the inner
                // finally block even if a step throws.
                AppStatusSet |= TAppStatusSet.asDeleteAll;
                try
                {
                    ViewUtils.TViewUtils.CloseAllViews();
                    FOpenDgdTemplates.Close(true);
                    ErrorRegistrationUnit.TRegisterError.GetInstance().RemoveAllErrors();
                    // Units are deleted from the last index down to zero. Example: Count 3 deletes
                    // indices 2, 1, then 0; Count 0 gives index -1 and the guard skips the loop,
                    // which is needed because a do-while body always runs at least once.
                    index = FAuditStorageUnitList.Count - 1;
                    if (index >= 0)
                    {
                        do
                        {
                            FAuditStorageUnitList.Delete(index);
                            index--;
                        } while (index != -1);
                    }
                    // Called after the list is emptied, so it always sees no active storage unit.
                    InitAppFields();
                    if (AShowStartPage)
                    {
                        ShowStartPage = true;
                    }
                }
                finally
                {
                    AppStatusSet = AppStatusSet & ~TAppStatusSet.asDeleteAll;
                }
                status = "Ok";
            }
            finally
            {
                LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{CA7A7324-0489-415C-A787-743DCEAA057E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.DeleteAll END [" + status + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
            }
        }
        /// <summary>
        /// Removes the given unit from the list, leaving the others open.
        /// </summary>
        public void DeleteExclusiveStorage(AuditStorageUnit.TAuditStorageUnit AppStorageUnit)
        {
            FAuditStorageUnitList.Delete(AppStorageUnit);
        }
        /// <summary>
        /// Splits the full path into file name and directory and reads with an empty client id and
        /// a false final flag. Example: "C:\Audits\Sample.wka" becomes "Sample.wka" and
        /// "C:\Audits\".
        /// </summary>
        public AuditStorageUnit.TAuditStorageUnit ReadAll(string FileNamePath)
        {
            return ReadAll(Elrevia.Vcl.Units.SysUtils.ExtractFileName(FileNamePath), Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FileNamePath), "", false);
        }

        /// <summary>
        /// Same split as the single-argument overload, but passes the given client id through.
        /// </summary>
        public AuditStorageUnit.TAuditStorageUnit ReadAll(string FileNamePath, string ClientId)
        {
            return ReadAll(Elrevia.Vcl.Units.SysUtils.ExtractFileName(FileNamePath), Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FileNamePath), ClientId, false);
        }
    }
}
