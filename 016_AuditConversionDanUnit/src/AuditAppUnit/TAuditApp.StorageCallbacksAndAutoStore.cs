/*
 * Handles the storage layer's file events for the audit application and runs its periodic
 * auto-store. Before a save, FS_InitFileName works out where the file goes: it may register the
 * file with a client through the Tiger connection, move a bureau file to the local save path, or
 * place the file in the client's folder. FS_InitMetaData takes the unit held in
 * FWriteAuditStorageUnit and stamps its details into the file's metadata. AutoWrite sets that
 * field for each unit it writes, and CheckTimeToAutoStore decides when AutoWrite runs.
 * OkToReadAutoStoreFiles and ReadAutoStoreFiles offer to load leftover auto-store files and delete
 * them when the offer is declined. The rest read and write a settings flag, the main form caption
 * and the DoNotCompile flag of document generator models.
 */
namespace AuditAppUnit
{
    using System;
    using AuditConversionUnit;
    using AuditStorageUnit;
    using AuditStorageUnitList;
    using CompDataUnit;
    using CustomCompUnit;
    using DataModelTypes;
    using DocumentGeneratorModelManagerUnit;
    using DocumentGeneratorModelUnit;
    using DockingFormsUnit;
    using FileTransferNetUnit;
    using GlobalVarsUnit;
    using LogNetUnit;
    using CyveviaGuiUnit;
    using CYVEVIAManagerUnit;
    using CYVEVIAMessagesUnit;
    using CYVEVIAModelManagerUnit;
    using CYVEVIAModelUnit;
    using CYVEVIASettingsUnit;
    using CYVEVIAStorageUnitUnit;
    using CYVEVIAUnit;
    using OptionsUnit;
    using ReCustomerinfoUnit;
    using ScreenCursorStackUnit;
    using StorageAccessManagerUnit;
    using StorageMemberListUnit;
    using StorageTypes;
    using StorageUnit;
    using TigerConnectionUnit;
    using VersionUnit;
    using WordProcessorModelManagerUnit;
    using WordProcessorModelUnit;
    using RePaths;
    using BasicFunctionsUnit;
    using KeyRatioModelManagerClassUnit;
    using CyveviaSystemTypes;
    using AuditBasicUnit;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    public abstract partial class TAuditApp : IDisposable, IMEPModelManagerInitializator
    {
        /// <summary>
        /// Returns false when the user cancels the destination choice or writing the client data
        /// fails. Otherwise it returns true, and FileName may have been rewritten to the template
        /// folder, the local save path, a default name or the client's folder.
        /// </summary>
        internal bool FS_InitFileName(System.Object Sender, ref System.String FileName, System.Boolean SaveAs)
        {
            // The request carries SaveAs and the audit unit into DecideSaveDestination, which
            // receives it by ref.
            AuditSaveAsRequest Request = new AuditSaveAsRequest();
            Request.SaveAs = SaveAs;
            TLog.Msg(TLog.LogFactory.Audit, "{A2741D96-4052-4617-AD39-5ADEF84062C0}", TLogLevel.llState, TLogType.ltInfo, "start");
            TLog.Msg(TLog.LogFactory.Audit, "{9EAFB52C-D47F-47F1-B304-CAB917C8BEE3}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_InitFileName START");
            // Sender must be a TMEPStorageUnit, because the hard cast throws for any other type.
            // Its Id is the key used to find the matching audit unit in the list.
            TMEPStorageUnit AMEPStorageUnit = (TMEPStorageUnit)Sender;
            Request.AuditStorageUnit = AuditStorageUnitList.Find(AMEPStorageUnit.Id);
            Request.AuditStorageUnit.AddToClient = false;
            String FileNameOnly;
            Boolean AddToClientChosen = false;
            Boolean Cancelled = false;
            // This is cleared on every call, so the flag only reports a bureau attachment made
            // during this particular save.
            JustAddedToBureau = false;
            if (Request.AuditStorageUnit != null)
            {
                // The prompt appears only for units flagged AskKlient. For all other units,
                // AddToClientChosen and Cancelled keep their initial false.
                if (Request.AuditStorageUnit.AskKlient)
                    DecideSaveDestination(this, ref Request, out AddToClientChosen, out Cancelled);
                if (Cancelled)
                    return false;
                if (AddToClientChosen)
                {
                    // The result of the write becomes AddToClient. FS_PostSave reads that flag
                    // later to decide whether to update stages and statuses.
                    Request.AuditStorageUnit.AddToClient = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.WriteDataToTiger(Request.AuditStorageUnit, Request.AuditStorageUnit.ClientInfo, "PARAM_NO_CHANGE");
                    if (!Request.AuditStorageUnit.AddToClient)
                        return false;
                    // A unit becomes a bureau file here only when a bureau is in use and the unit
                    // was not one already. JustAddedToBureau records that this save made the
                    // change.
                    if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && !Request.AuditStorageUnit.IsBureauFile)
                    {
                        Request.AuditStorageUnit.IsBureauFile = Request.AuditStorageUnit.AddToClient;
                        JustAddedToBureau = true;
                    }
                    // A missing stage id defaults to the text of -6, which is "-6". An existing
                    // stage id is kept.
                    if (string.IsNullOrEmpty(CurrentClientIDS.TgStage_id))
                        CurrentClientIDS.TgStage_id = SysUtils.IntToStr(-6);
                    // The current client ids are overwritten with those of the client just chosen,
                    // so later code sees this client.
                    CurrentClientIDS.Klient_Id = Request.AuditStorageUnit.ClientInfo.PersonId;
                    CurrentClientIDS.TgPeriod_id = Request.AuditStorageUnit.ClientInfo.PeriodId;
                    CurrentClientIDS.TgService_id = SysUtils.IntToStr(Request.AuditStorageUnit.ClientInfo.ServiceId);
                }
                else if (Request.AuditStorageUnit.IsBureauFile)
                {
                    // A bureau file that is not being attached to a client is taken off the
                    // bureau. Its state is saved, it is disconnected and its lock released, and
                    // then its name is moved under the local save path. For example,
                    // "\\srv\x\case.wka" becomes GetSavePath(true, false) + "case.wka".
                    SaveBureauFileState();
                    DisconnectBureauFile();
                    Units.AuditAppUnit.AuditApp.ActiveStorageUnit.UnlockFile();
                    Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName = RePaths.Units.RePaths.GetSavePath(true, false) + SysUtils.ExtractFileName(Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName);
                    // The backup path is switched to match the local save location.
                    StorageManagerUnit.TStorageManager.BackupPath = RePaths.Units.RePaths.GetBackupPath(true);
                    // FileName is passed by ref, so the caller now saves to the new local path.
                    FileName = Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName;
                }
                // Templates and units whose default extension is "*.rem" are saved in the
                // templates folder. A ".wka" name is discarded first; the comparison uses
                // LowerCase, so "Case.WKA" is dropped too and replaced by the templates path.
                if (IsClientTemplate(Request.AuditStorageUnit) || Request.AuditStorageUnit.StorageUnit.FileStorage.Options.DefaultFileExtention == "*.rem")
                {
                    if (!string.IsNullOrEmpty(FileName) && SysUtils.LowerCase(SysUtils.ExtractFileExt(FileName)) == ".wka")
                        FileName = "";
                    if (string.IsNullOrEmpty(FileName))
                        FileName = TOptions.GetInstance().GetTemplatesPath(true);
                }
                else
                {
                    // For ordinary files, an empty name falls back to the unit's default wka file
                    // name.
                    if (string.IsNullOrEmpty(FileName))
                        FileName = TAuditBasic.GetDefaultWkaFileName(Request.AuditStorageUnit);
                    // The client folder is looked up only when no bureau is connected or the file
                    // is a bureau file. It is also looked up only when no folder is already known
                    // and the folder structure is active. If the lookup returns nothing, an error
                    // is shown but the save continues with FileName unchanged.
                    if (!tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() || Request.AuditStorageUnit.IsBureauFile)
                    {
                        if (string.IsNullOrEmpty(Request.AuditStorageUnit.TigerFilePath) && TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.FolderStructureIsActive)
                        {
                            Request.AuditStorageUnit.TigerFilePath = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.GetCurrentServicePath(Request.AuditStorageUnit, Request.AuditStorageUnit.ClientInfo);
                            if (string.IsNullOrEmpty(Request.AuditStorageUnit.TigerFilePath))
                                TMEPMessages.ErrMsg(TErrMsgKind.emk_Error, 855, SysUtils.Format("Kan ikke downloade mappen for den aktuelle klient, fordi det ikke er registreret i ClientView.", new System.Object[] { tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName }), "", "");
                        }
                    }
                    // When a client folder is known and the user has not locked the file, the
                    // folder is created if needed and only the name part of FileName is kept. For
                    // example, folder "C:\Clients\42" with "D:\tmp\a.wka" gives
                    // "C:\Clients\42\a.wka". If the folder cannot be created, an error is shown
                    // and FileName stays as it was.
                    if (!string.IsNullOrEmpty(Request.AuditStorageUnit.TigerFilePath) && !Request.AuditStorageUnit.UserHasLockedFile)
                    {
                        if (SysUtils.ForceDirectories(Request.AuditStorageUnit.TigerFilePath))
                        {
                            FileNameOnly = SysUtils.ExtractFileName(FileName);
                            FileName = SysUtils.IncludeTrailingBackslash(Request.AuditStorageUnit.TigerFilePath) + FileNameOnly;
                        }
                        else
                            TMEPMessages.ErrMsg(TErrMsgKind.emk_Error, 240, "Kan ikke håndtere mappen for den aktuelle klient, fordi det ikke kunne oprettes.", "", "");
                    }
                }
            }
            TLog.Msg(TLog.LogFactory.Audit, "{109A5080-3AAA-4325-8E09-1D32D7D84552}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_InitFileName UserHasLockedFile [" + (StrUtils.IfThen(Request.AuditStorageUnit.UserHasLockedFile, "FileLocked=YES", "FileNOTLocked=NO")) + "]");
            TLog.Msg(TLog.LogFactory.Audit, "{7224FF17-B757-4021-95F8-AAC04C899E4E}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_InitFileName END [" + FileName + "] [" + (StrUtils.IfThen(Request.SaveAs, "SaveAs=true", "SaveAs=false")));
            TLog.Msg(TLog.LogFactory.Audit, "{002B8B8B-630B-4383-9C7F-F81D376E2769}", TLogLevel.llState, TLogType.ltInfo, "end");
            return true;
        }

        /// <summary>
        /// Every value comes from FWriteAuditStorageUnit, not from Sender, so that field must point
        /// at the unit being written before the storage layer calls this. Flags are stored as "1"
        /// or "0", and the password is always cleared.
        /// </summary>
        internal void FS_InitMetaData(System.Object Sender, TStorageMetaData MetaData)
        {

            TLog.Msg(TLog.LogFactory.Audit, "{FB1997D7-774F-410D-9723-D25B4ADEA1FA}", TLogLevel.llState, TLogType.ltInfo, "start");
            MetaData.set_MetaData("BaseId", CyveviaSystemTypes.TMEPGlobal.GetInstance().ApplicationId.Data);
            MetaData.set_MetaData("FileVersion", FVersion.Internal.ToString());
            MetaData.Password = "";
            MetaData.Description = GetFileDescription(FWriteAuditStorageUnit);
            MetaData.set_MetaData("SSN", CompDataUnit.TCompData.GetCompanyIdNo(FWriteAuditStorageUnit));
            MetaData.set_MetaData("FinancialYear", CompDataUnit.TCompData.GetWholeFinancialYear(FWriteAuditStorageUnit, 1));
            MetaData.set_MetaData("Bureau", StrUtils.IfThen(FWriteAuditStorageUnit.IsBureauFile, "1", "0"));
            // Client ids are written only for bureau files that have a person id. Other files
            // carry just the Bureau flag.
            if (FWriteAuditStorageUnit.IsBureauFile && !string.IsNullOrEmpty(FWriteAuditStorageUnit.ClientInfo.PersonId))
            {
                MetaData.set_MetaData("buPersonid", FWriteAuditStorageUnit.ClientInfo.PersonId);
                MetaData.set_MetaData("buPeriodid", FWriteAuditStorageUnit.ClientInfo.PeriodId);
                MetaData.set_MetaData("buServiceid", SysUtils.IntToStr(FWriteAuditStorageUnit.ClientInfo.ServiceId));
            }
            // The shareguid key is written in both branches, as an empty string when there is no
            // access manager, so every saved file contains it.
            if (FWriteAuditStorageUnit.AccessManager != null)
                MetaData.set_MetaData("shareguid", FWriteAuditStorageUnit.AccessManager.ShareGuid);
            else
                MetaData.set_MetaData("shareguid", "");
            MetaData.set_MetaData("FISLocked", StrUtils.IfThen(FWriteAuditStorageUnit.UserHasLockedFile, "1", "0"));
            // The lock date is stamped only the first time, so repeated saves keep the original
            // lock time; it is written with every save of a locked file.
            if (FWriteAuditStorageUnit.UserHasLockedFile)
            {
                if (string.IsNullOrEmpty(FWriteAuditStorageUnit.UserHasLockedFileDate))
                {
                    FWriteAuditStorageUnit.UserHasLockedFileDate = CompDataUnit.TCompData.TodayDateXXXX_YY_ZZ(CompDataUnit.TCompData.DateFormat.TodayFormat) + "-" + AuditBasicUnit.TAuditBasic.TimeStr();
                }
                MetaData.set_MetaData("FISLockedDate", FWriteAuditStorageUnit.UserHasLockedFileDate);
            }
            // The compile language and visual version number are written last, alongside the
            // FileVersion written at the start.
            MetaData.set_MetaData("CompileLang", FCompileLang);
            MetaData.set_MetaData("VisualVerNo", FVersion.Visual);
            TLog.Msg(TLog.LogFactory.Audit, "{2F4B5DB1-F079-4CE1-A1A7-FA13B6362730}", TLogLevel.llState, TLogType.ltInfo, "end");
        }

        /// <summary>
        /// Only logs. Cancel and FileName are left untouched, so the save always goes ahead from
        /// this handler's side.
        /// </summary>
        internal void FS_PreSave(System.Object Sender, ref System.String FileName, ref System.Boolean Cancel, System.Boolean SaveAs)
        {
            TLog.Msg(TLog.LogFactory.Audit, "{D23F517C-00EA-4F94-B504-291967E985DD}", TLogLevel.llState, TLogType.ltInfo, "start");

            TLog.Msg(TLog.LogFactory.Audit, "{C53BD62B-64B0-4D2A-B23C-07AE7B20DF5E}", TLogLevel.llState, TLogType.ltInfo, "end " + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, Cancel) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, SaveAs) + " " + FileName);
        }

        /// <summary>
        /// Works on ActiveStorageUnit rather than on Sender.
        /// </summary>
        internal void FS_PostSave(System.Object Sender, ref System.String FileName, ref System.Boolean Cancel, System.Boolean SaveAs)
        {
            TLog.Msg(TLog.LogFactory.Audit, "{6EB9C3FD-3C17-40F4-8F7C-FB3B9C2C284C}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PostSave START");
            TLog.Msg(TLog.LogFactory.Audit, "{AA188918-D88E-47B7-86B1-AE0B81BBF946}", TLogLevel.llState, TLogType.ltInfo, "start");
            TAuditStorageUnit AuditStorageUnit = ActiveStorageUnit;
            // The client folder is cleared after each save, so the next FS_InitFileName looks it
            // up again.
            AuditStorageUnit.TigerFilePath = "";
            // Stages and statuses are updated only when this save attached the file to a client
            // and the file is not shared. A null access manager skips the update.
            if (AuditStorageUnit.AddToClient == true && AuditStorageUnit.AccessManager != null && AuditStorageUnit.AccessManager.FileShared() == false)
                TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.UpdateStagesAndStatuses(AuditStorageUnit, AuditStorageUnit.ClientInfo, AuditStorageUnit.FileName);
            TLog.Msg(TLog.LogFactory.Audit, "{9C273FEC-8023-4D02-8F88-D30C4B044509}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PostSave END");
            TLog.Msg(TLog.LogFactory.Audit, "{4EAF6AD9-7BBE-4716-A32A-53AD8BDCF534}", TLogLevel.llState, TLogType.ltInfo, "end " + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, Cancel) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, SaveAs));
        }

        /// <summary>
        /// Returns true only when the user answers Yes. FileName is a value parameter, so
        /// shortening it changes only the prompt text, not the caller's name.
        /// </summary>
        internal System.Boolean FS_OkToOverwrite(System.Object Sender, System.String FileName, System.Boolean SaveAs)
        {
            TLog.Msg(TLog.LogFactory.Audit, "{90C02E06-C3F9-4120-9AA1-5A0EDA8E6992}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_OkToOverwrite START");
            TLog.Msg(TLog.LogFactory.Audit, "{75244040-A2E1-40F6-B9B8-6153088FFA81}", TLogLevel.llState, TLogType.ltInfo, "start");
            Boolean result = false;
            // The type test means any other Sender simply shows the full path. For bureau files
            // only "\...\" plus the name is shown, for example "\...\case.wka".
            if (Sender != null && Sender is TMEPStorageUnit)
            {
                TMEPStorageUnit AMEPStorageUnit = (TMEPStorageUnit)Sender;
                TAuditStorageUnit AuditStorageUnit = FAuditStorageUnitList.Find(AMEPStorageUnit.Id);
                if (AuditStorageUnit.IsBureauFile)
                    FileName = @"\...\" + SysUtils.ExtractFileName(FileName);
            }
            result = TMEPMessages.AskMsg(101, SysUtils.Format("Filen %0:S findes allerede. Vil du overskrive filen?", new System.Object[] { FileName }), TAskMsgBtn.amb_YesNo) == TAskMsgResult.amr_Yes;
            TLog.Msg(TLog.LogFactory.Audit, "{D3F99DA6-16B4-4BE2-85C7-B5B00CD5439A}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_OkToOverwrite END [" + (StrUtils.IfThen(result, "Overwrite=YES", "Overwrite=NO")) + "]");
            TLog.Msg(TLog.LogFactory.Audit, "{398ED116-CEB5-496A-959C-BCA18DA3BB5C}", TLogLevel.llState, TLogType.ltInfo, "end " + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, result));
            return result;
        }

        /// <summary>
        /// Empty, so Cancel keeps the value the caller passed in.
        /// </summary>
        internal void FS_PreOpen(System.Object Sender, System.String FileName, ref System.Boolean Cancel)
        {
        }

        /// <summary>
        /// Finishes the conversion through Converter.DoneCnv first. It then re-enables key ratio
        /// calculation for the opened unit, skipping units that have no key ratio manager.
        /// </summary>
        internal void FS_PostOpen(System.Object Sender, System.String FileName, TStorageMetaData MetaData)
        {
            TLog.Msg(TLog.LogFactory.Audit, "{733EB2D1-048C-42FE-9876-62316990A5B5}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PostOpen START");
            TLog.Msg(TLog.LogFactory.Audit, "{D4E331F0-AA54-4C9A-8A39-63140522CBB7}", TLogLevel.llState, TLogType.ltInfo, "FS_PostOpen start");
            Converter.DoneCnv();
            TMEPStorageUnit AMEPStorageUnit = (TMEPStorageUnit)Sender;
            TAuditStorageUnit AuditStorageUnit = FAuditStorageUnitList.Find(AMEPStorageUnit.Id);
           
            TKeyRatioModelManager KeyRatioModelManager = AuditStorageUnit.KeyRatioManager;
            if (KeyRatioModelManager != null)
            {
                KeyRatioModelManager.CalculateOn = true;
            }
            TLog.Msg(TLog.LogFactory.Audit, "{EAFE6DF0-C0D0-4197-9C24-2209B3746B9F}", TLogLevel.llState, TLogType.ltInfo, "FS_PostOpen end");
            TLog.Msg(TLog.LogFactory.Audit, "{74FE8FBE-ACD5-42E0-A06F-B0975B88D0F2}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PostOpen END");
        }

        /// <summary>
        /// The list creates the unit, and the user control handler is attached before the unit is
        /// returned to the caller.
        /// </summary>
        internal TAuditStorageUnit InsertAuditStorageUnit()
        {
            TAuditStorageUnit AuditStorageUnit = FAuditStorageUnitList.InsertAuditStorage();
            UserControlHandlerFactory(AuditStorageUnit);
            return AuditStorageUnit;
        }

        /// <summary>
        /// Returns a new list, owned by the caller, holding the full path of each file matching the
        /// auto-store mask. The list is empty when nothing matches.
        /// </summary>
        internal TStringList GetFilesMatchingAutoStoreMask()
        {
            Boolean More;
            TStringList PathList = new TStringList();
            String DummyPath, FileMask;
            FileMask = GetAutoStoreFilePathMask(false);
            DummyPath = SysUtils.ExtractFilePath(FileMask);
            TSearchRec wSR = new TSearchRec();
            // With attribute 0, FindFirst matches only ordinary files. The search record holds
            // just the file name, so each name is joined to the mask's directory.
            More = SysUtils.FindFirst(FileMask, 0, ref wSR) == 0;
            try
            {
                while (More)
                {
                    PathList.Add(SysUtils.IncludeTrailingPathDelimiter(DummyPath) + wSR.Name);
                    More = SysUtils.FindNext(ref wSR) == 0;
                }
            }
            finally
            {
                // The search handle is released in finally, even if adding a path throws.
                SysUtils.FindClose(ref wSR);
            }
            return PathList;
        }

        /// <summary>
        /// Returns true only when this is not a print-out version, at least one auto-store file
        /// exists, and the user answers Yes. In that case the out list holds the paths.
        /// </summary>
        internal Boolean OkToReadAutoStoreFiles(out TStringList AutoStoredFileList)
        {
            AutoStoredFileList = null;
            Boolean result = (!((TReCustomerInfo)CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo).PrintOutVersion);
            if (result)
            {
                AutoStoredFileList = GetFilesMatchingAutoStoreMask();
                if (AutoStoredFileList.Count > 0)
                    result = TMEPMessages.AskMsg(189, "Sikkerhedskopi findes. Vil du indlæse den?", TAskMsgBtn.amb_YesNo) == TAskMsgResult.amr_Yes;
                else
                    result = false;
            }
            // In every other case the auto-store files are deleted and the list is freed. Because
            // FreeAndNil nulls the object variable and the cast of null gives null, the out
            // parameter ends up null.
            if (result == false)
            {
                DeleteAutoStoreFiles(false);
                System.Object FileListObject = AutoStoredFileList;
                SysUtils.FreeAndNil(ref FileListObject);
                AutoStoredFileList = FileListObject as TStringList;
            }
            return result;
        }
        /// <summary>
        /// Runs an auto-store only when none is already running, the interval option is above zero
        /// and a main form exists. Enough minutes must also have passed and something must have
        /// changed. The first flag text is built only for logging.
        /// </summary>
        internal void CheckTimeToAutoStore()
        {
            Boolean lTimeToAutoStore;
            String lStateText;
            if (Units.AuditAppUnit.NewMainForm != null)
                lStateText = BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, (!FAutoSaveInProgress)) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, (TOptions.GetInstance().GetAutoStoreMin() != 0)) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, (Units.AuditAppUnit.NewMainForm != null));
            else
                lStateText = BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, (!FAutoSaveInProgress)) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, (TOptions.GetInstance().GetAutoStoreMin() != 0));
            TLog.Msg(TLog.LogFactory.Audit, "{155763B7-FF2D-49B5-874E-031CAF9DF494}", TLogLevel.llState, TLogType.ltInfo, lStateText);
            if ((!FAutoSaveInProgress) // Re-entry fra diverse metoder
                && TOptions.GetInstance().GetAutoStoreMin() > 0 // Autostore i brug
                && (Units.AuditAppUnit.NewMainForm != null) // Der er en sag
               )
            {
                // MinutesBetween counts whole minutes. For example, with an interval of 10 and the
                // last store at 10:00, 10:09 gives 9 and no store, while 10:10 gives 10 and a
                // store.
                lTimeToAutoStore = DateUtils.MinutesBetween(FTimeLastAutoStore, SysUtils.Now()) >= TOptions.GetInstance().GetAutoStoreMin();
                TLog.Msg(TLog.LogFactory.Audit, "{FBF3B8C0-1D03-4462-A3CD-7067DA6BF959}", TLogLevel.llState, TLogType.ltInfo,
                    BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, lTimeToAutoStore)
                    + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.TrueFalse, AnythingChanged)
                  );
                if (lTimeToAutoStore == true
                    && AnythingChanged)
                {
                    // The flag is reset in finally, so an exception from the main form or
                    // AutoWrite cannot leave auto-store permanently blocked.
                    FAutoSaveInProgress = true;
                    try
                    {
                        // The time is taken before writing, so even a failed or throwing write
                        // waits a full interval before the next attempt.
                        FTimeLastAutoStore = SysUtils.Now();
                        Units.AuditAppUnit.NewMainForm.ProcessField();
                        AutoWrite();
                    }
                    finally
                    {
                        FAutoSaveInProgress = false;
                    }
                }
            }
        }
        /// <summary>
        /// Pushes an hourglass cursor and pops it in finally. It clears old auto-store files and
        /// renames the current ones into backups. It then writes each unit in the list and restores
        /// that unit's backup when its write fails.
        /// </summary>
        internal void AutoWrite()
        {
            TLog.Msg(TLog.LogFactory.Audit, "{F9B622B3-8985-4607-94CB-29C43ABA0B9D}", TLogLevel.llNormal, TLogType.ltInfo, ">AutoWrite " + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit));
            TScreenCursorStack.PushScreenCursor(TCursor.crHourGlass);
            try
            {
                // The attempt counter is shared by all units and by successive calls. Within this
                // method it is reset only when a failure happens with the counter above 2.
                NoOfAutoStorageAttempts++;
                TLog.Msg(TLog.LogFactory.Audit, "{8AF78F69-EAA5-4805-8469-9CC75DE9EC20}", TLogLevel.llNormal, TLogType.ltInfo, "AutoWrite " + SysUtils.IntToStr(FAuditStorageUnitList.Count));
                TLog.Msg(TLog.LogFactory.Audit, "{1D49DFC0-ABE6-4847-9839-FADFFBFC2EA1}", TLogLevel.llState, TLogType.ltInfo, SysUtils.DateToStr(SysUtils.Now()) + SysUtils.TimeToStr(SysUtils.Now()));
                DeleteAutoStoreFiles(true);
                RenameAutoStoreFilesIntoBackupFiles();

                for (var i = 0; i < FAuditStorageUnitList.Count; i++)
                {
                    TLog.Msg(TLog.LogFactory.Audit, "{197C9E52-2068-4070-BE40-6772BCE17783}", TLogLevel.llNormal, TLogType.ltInfo, "AutoWrite " + SysUtils.IntToStr(i));
                    // These two fields tell FS_InitMetaData which unit is being written. Both are
                    // reset after each unit, so nothing stale remains outside the loop.
                    FWriteStatus = TWriteStatus.wsAutoStore;
                    FWriteAuditStorageUnit = FAuditStorageUnitList[i];
                    TLog.Msg(TLog.LogFactory.Audit, "{A7D48302-388E-468A-BD2F-A4E567B9C70B}", TLogLevel.llNormal, TLogType.ltInfo, "AutoWrite file " + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, FWriteAuditStorageUnit));
                    if (FAuditStorageUnitList[i].AutoWrite())
                        FAuditStorageUnitList[i].AutoWriteFailed = false;
                    else
                    {
                        TLog.Msg(TLog.LogFactory.Audit, "{43B88F2D-A7CB-494C-A31D-721A0EC7CD0C}", TLogLevel.llNormal, TLogType.ltError, "WRITE ERROR");
                        RestoreAutoStoreBackupFile(FWriteAuditStorageUnit);
                        // A failure on the first or second counted attempt only restores the
                        // backup. For example, if the third call also fails, the counter is 3, so
                        // the unit is marked AutoWriteFailed and the counter goes back to 0.
                        if (NoOfAutoStorageAttempts > 2)
                        {
                            FAuditStorageUnitList[i].AutoWriteFailed = true;
                            NoOfAutoStorageAttempts = 0;
                        }
                    }
                    FWriteStatus = TWriteStatus.wsNone;
                    FWriteAuditStorageUnit = null;
                }
                // The same cleanup as at the start runs again once every unit has been processed.
                DeleteAutoStoreFiles(true);
                TLog.Msg(TLog.LogFactory.Audit, "{ADEE0469-B209-4D26-92EA-E58AB32EE736}", TLogLevel.llNormal, TLogType.ltInfo, "AutoWrite ready");
            }
            finally
            {
                TScreenCursorStack.PopScreenCursor();
                TLog.Msg(TLog.LogFactory.Audit, "{E9F2DBCB-2FD5-4AD5-A585-72FD3FF4E5D6}", TLogLevel.llNormal, TLogType.ltInfo, "AutoWrite> " + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit));

            }
        }
        /// <summary>
        /// Loads each listed file through ReadAll and skips null results. Each recovered unit is
        /// unlocked and its FileName cleared, so it is no longer tied to the auto-store file's
        /// path.
        /// </summary>
        internal void ReadAutoStoreFiles(TStringList AutoStoredFileList)
        {
            for (var i = 0; i < AutoStoredFileList.Count; i++)
            {
                TAuditStorageUnit AuditStorageUnit = ReadAll(AutoStoredFileList[i]);
                if (AuditStorageUnit != null)
                {
                    AuditStorageUnit.UnlockFile();
                    AuditStorageUnit.FileName = "";
                }
            }
        }
        /// <summary>
        /// Returns true when the stored integer is 0 or missing, since the default is 0.
        /// SetAboutCheckBoxState stores the inverse of its argument, so setting true and then
        /// reading gives true.
        /// </summary>
        internal Boolean GetAboutCheckBoxState()
        {
            return CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadInteger("SetGeneral", "CheckBox", 0, false) == 0;
        }
        internal void SetAboutCheckBoxState(Boolean aState)
        {
            // Besides the inverted check box value, this also writes the version number and sets
            // Conv to true in the same section.
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteVersionNr("SetGeneral", false);
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteInteger("SetGeneral", "CheckBox", (aState == false ? 1 : 0), false);
            CYVEVIASettingsUnit.TMEPSettings.GetInstance().WriteBool("SetGeneral", "Conv", true, false);
        }
        /// <summary>
        /// The caption is the title plus the visual version. A print-out version adds its suffix
        /// and takes precedence over the demo suffix. Nothing happens while there is no main form.
        /// </summary>
        internal void SetMainFormCaption()
        {
            if (Forms.Application.MainForm != null)
            {
                String lCaption = Forms.Application.Title + " " + Version.Visual;
                if (((TReCustomerInfo)TMEPGlobal.GetInstance().CustomerInfo).PrintOutVersion)
                    lCaption = lCaption + " " + ("(Udskrift-version)");
                else
                    if ((CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.DemoActive))
                        lCaption = lCaption + " " + ("(Demo-version)");
                Forms.Application.MainForm.Caption = lCaption;
            }
        }

        /// <summary>
        /// Finds the audit unit through the storage unit Id of the model's manager, then finds the
        /// generator model paired with the word processor model. If the generator manager or the
        /// generator model is missing, nothing changes.
        /// </summary>
        internal void SetDoNotCompile(TWordProcessorModel WordProcessorModel, System.Boolean aValue)
        {
            if (WordProcessorModel != null)
            {
                TAuditStorageUnit aAuditStorageUnit;

                aAuditStorageUnit = FAuditStorageUnitList.Find(WordProcessorModel.ModelManager.StorageUnit.Id);
                TDocumentGeneratorModelManager aDgdModelManager = aAuditStorageUnit.DgdModelManager;
                if (aDgdModelManager != null)
                {
                    TDocumentGeneratorModel aDocumentGeneratorModel = aDgdModelManager.FindModel(WordProcessorModel);
                    if (aDocumentGeneratorModel != null)
                    {
                        aDocumentGeneratorModel.DoNotCompile = aValue;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the model the same way as SetDoNotCompile. It returns false for a null
        /// argument, a missing generator manager or an unmatched model.
        /// </summary>
        internal System.Boolean GetDoNotCompile(TWordProcessorModel WordProcessorModel)
        {
            TAuditStorageUnit aAuditStorageUnit;
            Boolean Result = false;
            if (WordProcessorModel != null)
            {
                aAuditStorageUnit = FAuditStorageUnitList.Find(WordProcessorModel.ModelManager.StorageUnit.Id);
                TDocumentGeneratorModelManager aDgdModelManager = aAuditStorageUnit.DgdModelManager;
                if (aDgdModelManager != null)
                {
                    TDocumentGeneratorModel aDocumentGeneratorModel = aDgdModelManager.FindModel(WordProcessorModel);
                    if (aDocumentGeneratorModel != null)
                        Result = aDocumentGeneratorModel.DoNotCompile;
                }
            }
            return Result;
        }

        /// <summary>
        /// Always returns false, whatever model is passed in.
        /// </summary>
        internal System.Boolean HasTemplateDgdFile(TDocumentGeneratorModel aModel)
        {
            return false;
        } //HasTemplateDgdFile
    }
}
