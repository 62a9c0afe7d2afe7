/*
 * Creates a new audit document and supplies the storage hooks that vet, prepare and gate the
 * reading and saving of client files. Private_NewAppDocument sets the asNewDocument bit in
 * AppStatusSet for as long as it runs. It may discard the current document, lets the user load a
 * template file or start empty, and then makes sure a tree model exists and runs the template
 * guide when no models are present. FS_ValidateMetadata and FS_PreRead inspect file metadata and
 * throw to refuse checked-out, foreign, too-new or too-old files. FS_PreRead also copies bureau
 * and lock flags onto the storage unit found by Id in FAuditStorageUnitList and primes Converter
 * with the file's version. FS_UseExtPathCompose, FS_PostPath and FS_OkToWrite act on the save
 * path: picking a bureau location, restoring or resetting the saved bureau state, and vetoing
 * writes.
 */
namespace AuditAppUnit
{
    using System;
    using Elrevia.Vcl.Units;
    using DataModelTypes;
    using AuditBasicUnit;
    using LogNetUnit;
    
    public abstract partial class TAuditApp : IMEPModelManagerInitializator, IDisposable
    {
        /// <summary>
        /// Returns true only when a storage unit is active after the user either loaded a template
        /// or confirmed a plain new document. It returns false when the user cancels the dialog or
        /// refuses to drop the open document. In the shown code, DoNotCreateFinancialYear only
        /// picks the label written to the log.
        /// </summary>
        internal bool Private_NewAppDocument(bool DoNotCreateFinancialYear)
        {
            string MallName = default(string);
            UpdateSignAndDateFormUnit.TUpdateSignAndDateOptions SignAndDateOptions = default(UpdateSignAndDateFormUnit.TUpdateSignAndDateOptions);
            SignAndDateOptions.__Initialize__( );
            AuditStorageUnit.TAuditStorageUnit AStorageUnit;
            ChooseMallFormUnit.TChooseMallReturn ChooseMallResult;
            bool CanOpenFile;
            TemplateGuideTypeUnit.TCalledFromType TemplateGuideCalledFrom;
            string StrResult; string StrReason;
            string ALogDescription = ( !DoNotCreateFinancialYear ? "OkToCreateYear" : "DoNotCreateYear" );
            TLog.Msg( TLog.LogFactory.Audit, "{8E45D643-801B-43F9-A19D-01DBD9F311B7}", TLogLevel.llNormal, TLogType.ltInfo, $"TAuditApp.NewAppDocument [{ALogDescription}][{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
            // StrResult stays "Error" unless the try body reaches its end, so the closing log
            // entry also marks the early cancel return and any exception.
            StrResult = "Error"; StrReason = "";
            CanOpenFile = default(bool);
            // Setting the asNewDocument bit here is paired with the finally block that clears it,
            // so the bit is removed on every exit: a normal return, the cancel return, or an
            // exception.
            AppStatusSet = ( AppStatusSet ) | TAppStatusSet.asNewDocument;
            TemplateGuideCalledFrom = TemplateGuideTypeUnit.TCalledFromType.cftNew;

            try
            {
                TLog.Msg( TLog.LogFactory.Audit, "{A5266548-820F-4686-8190-C5048F69D6BA}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument 1" );
                // The block runs when nothing is open, or when the user agrees to discard the open
                // document. If the user refuses, everything is skipped: the method logs "Ok" but
                // returns false.
                if (ActiveStorageUnit == null || OkToDeleteAll( ))
                {
                    // DeleteAll is called only when something exists to delete; with no active
                    // unit, the confirmation above was never asked.
                    if (ActiveStorageUnit != null)
                        DeleteAll( false );
                    // When IfShowDlg says the dialog is not needed, the result is treated as
                    // cmrOk, which means an empty new document with MallName left at its default.
                    if (ChooseMallFormUnit.TChooseMallForm.IfShowDlg( ChooseMallFormUnit.TChooseMallForm.ChooseMallFormClassRef.Instance ))
                    {
                        ChooseMallResult = (ChooseMallFormUnit.TChooseMallReturn)ChooseMallFormUnit.TChooseMallForm.ShowDlg( ChooseMallFormUnit.TChooseMallForm.ChooseMallFormClassRef.Instance, ref MallName, ref SignAndDateOptions );
                    }
                    else
                        ChooseMallResult = ChooseMallFormUnit.TChooseMallReturn.cmrOk;
                    if (ChooseMallResult == ChooseMallFormUnit.TChooseMallReturn.cmrCancel)
                    {
                        // The early return still passes through finally, which clears the status
                        // bit and logs the result as "Error".
                        return CanOpenFile;
                    }
                    if (ChooseMallResult == ChooseMallFormUnit.TChooseMallReturn.cmrChooseMall)
                    {
                        TLog.Msg( TLog.LogFactory.Audit, "{F5330765-267F-48AA-B400-E87BBD46B83E}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument read REM-file [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                        // MallName holds the full path chosen in the dialog; it is split into file
                        // name and folder because ReadAll takes them separately.
                        ReadAll( SysUtils.ExtractFileName( MallName ), SysUtils.ExtractFilePath( MallName ), "", false );
                        TLog.Msg( TLog.LogFactory.Audit, "{52AC6146-FE9D-41DC-B2AC-6CFFFC854D8F}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument after REM-file 2 [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                        // If ReadAll left no active unit, ForceActiveStorageUnit supplies one so
                        // the next steps have a unit to work on.
                        AStorageUnit = ActiveStorageUnit;
                        if (AStorageUnit == null)
                            AStorageUnit = ForceActiveStorageUnit;
                        // After the template is read, its file is unlocked, its user data is
                        // cleared and its FileName is blanked, so the loaded content is no longer
                        // tied to the template file it came from.
                        AStorageUnit.UnlockFile( );
                        Cnv.ClearUserDataInRemFile( ActiveStorageUnit );
                        AStorageUnit.FileName = "";
                        TLog.Msg( TLog.LogFactory.Audit, "{952DE7A8-5E60-4B8A-8F49-B1661CF96F0D}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument after REM-file 3 [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                    }
                    TLog.Msg( TLog.LogFactory.Audit, "{1711D1A2-C32A-49E1-B4A6-BFF5EBDA7C30}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument 2" );
                    // The tree model is handled only when a navigation view exists. It is inserted
                    // only if the unit has none yet, and the default page is then selected so the
                    // view shows the new tree.
                    if (NavigationViewInterface.TNavigationViewServices.NavigationView != null)
                    {
                        TLog.Msg( TLog.LogFactory.Audit, "{DB0F8CAD-D0B6-4C5C-BD6A-5585646B048D}", TLogLevel.llNormal, TLogType.ltInfo, $"Add tree [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                        AStorageUnit = ForceActiveStorageUnit;
                        if (AStorageUnit != null && AStorageUnit.GetTreeModel( false ) == null)
                        {
                            TLog.Msg( TLog.LogFactory.Audit, "{9E584D32-ECDF-4F83-AF77-EAEA215A30DD}", TLogLevel.llNormal, TLogType.ltInfo, $"Add tree2 [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                            AStorageUnit.InsertTreeModel( );
                            NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage( );
                        }
                        TLog.Msg( TLog.LogFactory.Audit, "{ABE51427-CB71-4535-8B08-E6A31B15E6DC}", TLogLevel.llNormal, TLogType.ltInfo, $"Add tree3 [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                    }
                    TLog.Msg( TLog.LogFactory.Audit, "{39A7278F-A070-43F0-B9EE-71A5605522D7}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument 3 [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                    // Results other than cmrChooseMall and cmrOk (cancel has already returned)
                    // skip document setup and turn the start page on instead.
                    if (ChooseMallResult == ChooseMallFormUnit.TChooseMallReturn.cmrChooseMall || ChooseMallResult == ChooseMallFormUnit.TChooseMallReturn.cmrOk)
                    {
                        TLog.Msg( TLog.LogFactory.Audit, "{F829324C-708F-4837-9EC6-8E1B2102C28D}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument 4 [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                        AStorageUnit = ForceActiveStorageUnit;
                        // The template guide runs only for an empty model manager. A plain cmrOk
                        // usually leads here, while a template that already held models skips the
                        // guide.
                        if (AStorageUnit.DgdModelManager.ModelsCount == 0)
                        {
                            TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide( AStorageUnit, false, TemplateGuideCalledFrom, "");
                        }
                        TLog.Msg( TLog.LogFactory.Audit, "{35D973D0-646E-40E1-AC64-25E1195296D8}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument GUIDE [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
                        TLog.Msg( TLog.LogFactory.Audit, "{3E1947EA-A83A-4F40-80C7-DA34C4B88EB7}", TLogLevel.llNormal, TLogType.ltInfo, $"NewAppDocument 5" );
                        // Success requires an active unit at this point; the start page is hidden
                        // because a document is now open.
                        if (ActiveStorageUnit != null)
                        {
                            if (ShowStartPage)
                                ShowStartPage = false;
                            CanOpenFile = true;
                        }
                    }
                    else
                        ShowStartPage = true;
                }
                // This only adds a note to the closing log entry; it does not affect the return
                // value.
                if (ShowStartPage)
                    StrReason += "[Show StartPage]";
                StrResult = "Ok";
            }
            finally
            {
                AppStatusSet = ( AppStatusSet ) & ~TAppStatusSet.asNewDocument;
                TLog.Msg( TLog.LogFactory.Audit, "{A2CC3891-5F08-4A0F-87DC-91CBF70F494A}", TLogLevel.llNormal, TLogType.ltInfo, $"TAuditApp.NewAppDocument END [{StrResult}] [{StrReason}] [{TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit)}]" );
            }
            return CanOpenFile;
        }
        
        /// <summary>
        /// Does its checks only when Reading is true; on writing it just logs. The checks run in a
        /// fixed order, and the first failure throws. The order is: a simple checkout lock, the
        /// checkout flag, an application id mismatch, a file version newer than this build, and a
        /// file version older than Converter can handle.
        /// </summary>
        internal void FS_ValidateMetadata(StorageTypes.TStorageMetaData MetaData, bool Reading)
        {
            StorageMetaHolder MetaHolder;
            
            MetaHolder.MetaData = MetaData;
            TLog.Msg( TLog.LogFactory.Audit, "{E607BD47-EDF2-4B54-A735-0E186BB9E9CB}", TLogLevel.llState, TLogType.ltInfo, $"start" );

            string CyveviaAppIdentification;

            VersionUnit.TBuildVersion ReadVersion = default(VersionUnit.TBuildVersion);
            if (Reading)
            {
                // FileVersion is parsed before any check, but it is used only by the two version
                // comparisons at the end.
                ReadVersion.ParseVersion( MetaHolder.MetaData.get_MetaData( "FileVersion" ) );
                if (MetaHolder.MetaData.get_MetaData( "SCO_CHECKEDOUT" ) == "LOCKED")
                    throw new AuditExceptionUnit.EStorageSimpleCheckedOut( $"Utcheckad av: {MetaHolder.MetaData.get_MetaData( "SCO_CHECKEDOUT_NAME" )}, {MetaHolder.MetaData.get_MetaData( "SCO_CHECKEDOUT_TIME" )}" );
                if (MetaHolder.MetaData.get_MetaData( "CheckedOut" ) == "True")
                    throw new AuditExceptionUnit.EStorageCheckedOut( $"Utcheckad av: {MetaHolder.MetaData.get_MetaData( "Handläggare" )}, {MetaHolder.MetaData.get_MetaData( "CheckedOutTime" )}" );
                CyveviaAppIdentification = CyveviaSystemTypes.TMEPGlobal.GetInstance( ).ApplicationId.Data;
                // A missing or empty BaseId is accepted. A non-empty one must equal the running
                // application's id, compared with SameText so letter case is ignored.
                if ( ! string.IsNullOrEmpty( MetaHolder.MetaData.get_MetaData( "BaseId" ) ) && ! SysUtils.SameText( MetaHolder.MetaData.get_MetaData( "BaseId" ), CyveviaAppIdentification ))
                {
                    throw new AuditExceptionUnit.EStorageWrongApplication( "Denne fil er ikke gemt i Revision. Den kan ikke åbnes i programmet." );
                }
                // A file saved by a later build, one whose version compares greater than
                // FVersion.Internal, is refused rather than read with a newer layout.
                if (ReadVersion.Compare( FVersion.Internal ) == VersionUnit.TCmpValue.cvGreaterThan)
                    throw new AuditExceptionUnit.EStorageTooNewVersion( "Klientfilen (.wka) er fra en senere version af programmet." );
                VersionUnit.TBuildVersion ACnvOldestVersion = Converter.GetOldestConvertedVersion();
                // If the oldest version Converter can convert is greater than the file's version,
                // the file is too old to upgrade and is refused.
                if (ACnvOldestVersion.Compare( ReadVersion ) == VersionUnit.TCmpValue.cvGreaterThan)
                    throw new AuditExceptionUnit.EStorageOldVersion( "Klientfilen (.wka)er gemt i en tidligere version \r\n" + "af programmet som ikke kan åbnes i denne aktuelle version." );
                ReadVersion.Compare( FVersion.Internal );
            }
            TLog.Msg( TLog.LogFactory.Audit, "{0BB677BC-FC6B-44F1-BE9D-E8DA6993A959}", TLogLevel.llState, TLogType.ltInfo, $"end" );
        }
        
        /// <summary>
        /// Acts only when aInfo is a TMEPStorageUnit whose Id matches a unit in
        /// FAuditStorageUnitList and the read manager yields metadata; otherwise it only logs.
        /// Converter.InitCnv is reached only if neither checkout test throws.
        /// </summary>
        internal void FS_PreRead(StorageTypes.IReadManager aReadManager, object aInfo)
        {
            VersionUnit.TBuildVersion AReadVersion = default(VersionUnit.TBuildVersion);
            TLog.Msg( TLog.LogFactory.Audit, "{70F480C0-C67F-406A-851C-33C357943018}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PreRead START" );
            if (aReadManager != null && aInfo != null && aInfo is CYVEVIAStorageUnitUnit.TMEPStorageUnit)
            {
                StorageTypes.TStorageMetaData AMetaData = aReadManager.GetMetaData( );
                AuditStorageUnit.TAuditStorageUnit AStorageUnit = FAuditStorageUnitList.Find(((CYVEVIAStorageUnitUnit.TMEPStorageUnit) aInfo).Id);
                if (AMetaData != null && AStorageUnit != null)
                {
                    // The bureau flag is true only for the exact text "1". Client ids are copied
                    // only for bureau files with a non-empty buPersonid, so other files keep the
                    // ClientInfo they already had.
                    AStorageUnit.IsBureauFile = AMetaData.get_MetaData( "Bureau" ) == "1";
                    if (AStorageUnit.IsBureauFile && ! string.IsNullOrEmpty( AMetaData.get_MetaData( "buPersonid" ) ))
                    {
                        AStorageUnit.ClientInfo.PersonId = AMetaData.get_MetaData( "buPersonid" );
                        AStorageUnit.ClientInfo.PeriodId = AMetaData.get_MetaData( "buPeriodid" );
                        AStorageUnit.ClientInfo.ServiceId = SysUtils.StrToInt( AMetaData.get_MetaData( "buServiceid" ) );
                    }
                    // The lock date is kept only while the lock flag is set and is emptied
                    // otherwise, so the two stay consistent for FS_PostPath.
                    AStorageUnit.UserHasLockedFile = AMetaData.get_MetaData( "FISLocked" ) == "1";
                    if (AStorageUnit.UserHasLockedFile)
                        AStorageUnit.UserHasLockedFileDate = AMetaData.get_MetaData( "FISLockedDate" );
                    else
                        AStorageUnit.UserHasLockedFileDate = "";
                    AReadVersion.ParseVersion( AMetaData.get_MetaData( "FileVersion" ) );
                    if (AMetaData.get_MetaData( "SCO_CHECKEDOUT" ) == "LOCKED")
                    {
                        // When FOpenCheckedOutFiles is set and the user answers Yes, the unit is
                        // marked CheckedOut and reading continues. If the option is off or the
                        // answer is No, the exception stops the read before InitCnv.
                        if (FOpenCheckedOutFiles && AStorageUnit != null
                            && CYVEVIAMessagesUnit.TMEPMessages.AskMsg( 10657, SysUtils.Format( "Filen er tjekket ud af %0:S, %1:S. \r\nFilen er \"Read only\". Vil du åbne den alligevel?", new object[] {AMetaData.get_MetaData( "SCO_CHECKEDOUT_NAME" ), AMetaData.get_MetaData( "SCO_CHECKEDOUT_TIME" )} ), CYVEVIAMessagesUnit.TAskMsgBtn.abYesNo ) == CYVEVIAMessagesUnit.TAskMsgResult.amYes)
                        {
                            AStorageUnit.CheckedOut = true;
                        }
                        else
                            throw new AuditExceptionUnit.EStorageSimpleCheckedOut( $"Utcheckad av: {AMetaData.get_MetaData( "SCO_CHECKEDOUT_NAME" )}, {AMetaData.get_MetaData( "SCO_CHECKEDOUT_TIME" )}" );
                    }
                    // Same prompt for the other checkout marker. Here the refusal throws only when
                    // no import is running; during an import the file is read without CheckedOut
                    // being set.
                    if (AMetaData.get_MetaData( "CheckedOut" ) == "True")
                    {
                        if (FOpenCheckedOutFiles && AStorageUnit != null
                            && CYVEVIAMessagesUnit.TMEPMessages.AskMsg( 10657, SysUtils.Format( "Filen er tjekket ud af %0:S, %1:S. \r\nFilen er \"Read only\". Vil du åbne den alligevel?", new object[] {AMetaData.get_MetaData( "Handläggare" ), AMetaData.get_MetaData( "CheckedOutTime" )} ), CYVEVIAMessagesUnit.TAskMsgBtn.abYesNo ) == CYVEVIAMessagesUnit.TAskMsgResult.amYes)
                        {
                            AStorageUnit.CheckedOut = true;
                        }
                        else
                        if ( ! TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.IsImporting)
                            throw new AuditExceptionUnit.EStorageCheckedOut( $"Utcheckad av: {AMetaData.get_MetaData( "Handläggare" )}, {AMetaData.get_MetaData( "CheckedOutTime" )}" );
                    }
                    // The converter is given the file's version and the target unit, so later
                    // conversion steps know where to start.
                    Converter.InitCnv( AReadVersion, AStorageUnit );
                }
            }
            TLog.Msg( TLog.LogFactory.Audit, "{6A2AD428-E854-494B-BE69-B91BD7F626E5}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PreRead END" );
        }
        
        /// <summary>
        /// Writes START and END log entries around a lookup of the storage unit whose Id matches
        /// aInfo.
        /// </summary>
        internal void FS_PostRead(StorageTypes.IReadManager aReadManager, object aInfo, bool ReadingOk)
        {
            TLog.Msg( TLog.LogFactory.Audit, "{D60FFC30-AE3D-4CED-9A9D-87EC2BABCFE6}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PostRead START" );
            if (aInfo != null && aInfo is CYVEVIAStorageUnitUnit.TMEPStorageUnit)
            {
                AuditStorageUnit.TAuditStorageUnit AStorageUnit = FAuditStorageUnitList.Find(((CYVEVIAStorageUnitUnit.TMEPStorageUnit) aInfo).Id);
            }
            TLog.Msg( TLog.LogFactory.Audit, "{8122F4E4-DDF3-404C-9C01-EFA25B24A7D0}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_PostRead END" );
        }
        
        /// <summary>
        /// Returns true when a bureau connection exists and the active unit is a bureau file; both
        /// tests are evaluated again at the if below. In that case ResultOk reports whether the
        /// external save dialog was confirmed. Otherwise ResultOk stays false and FileName is left
        /// unchanged.
        /// </summary>
        internal bool FS_UseExtPathCompose(object Sender, ref string FileName, ref bool ResultOk)
        {
            bool Result = default(bool);
            TLog.Msg( TLog.LogFactory.Audit, "{38D5CE37-91C1-45D8-9527-56452E255A7B}", TLogLevel.llState, TLogType.ltInfo, $"start" );
            ResultOk = false;
            Result = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected( ) && Units.AuditAppUnit.AuditApp.ActiveStorageUnit.IsBureauFile;
            string FilePath;
            string BFileName;
            // The name is split so the external dialog can edit folder and file name by reference;
            // on confirmation the two parts are joined back into FileName.
            BFileName = SysUtils.ExtractFileName( FileName);
            FilePath = SysUtils.ExtractFilePath( FileName);
            if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && Units.AuditAppUnit.AuditApp.ActiveStorageUnit.IsBureauFile)
            {
                ResultOk = TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.OpenSaveFileDialog(ref FilePath, ref BFileName);
                // If the dialog is cancelled for a file that was just added to the bureau,
                // DisconnectBureauFile undoes that addition.
                if ( ResultOk)
                    FileName = FilePath + BFileName;
                else
                if (JustAddedToBureau)
                    DisconnectBureauFile( );
            }
            else
                TLog.Msg( TLog.LogFactory.Audit, "{7DF3B534-FAF0-4765-B4B4-D5126C8D87C4}", TLogLevel.llState, TLogType.ltInfo, $"end {BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Instance, ResultOk)} {FileName}" );
            return Result;
        }
        
        /// <summary>
        /// Always returns true; its work is done through side effects on the active unit, the saved
        /// bureau fields and FileName.
        /// </summary>
        internal bool FS_PostPath(object Sender, ref string FileName, bool Reading)
        {
            TLog.Msg( TLog.LogFactory.Audit, "{3A48ABC7-397D-44D7-B7D8-AB5E02E01812}", TLogLevel.llState, TLogType.ltInfo, $"start" );
            bool Result = true;
            // On writing, a lock flag with no recorded date is cleared, so a lock is never saved
            // without its date.
            if ( ! Reading && Units.AuditAppUnit.AuditApp.ActiveStorageUnit.UserHasLockedFile && string.IsNullOrEmpty( Units.AuditAppUnit.AuditApp.ActiveStorageUnit.UserHasLockedFileDate ))
                Units.AuditAppUnit.AuditApp.ActiveStorageUnit.UserHasLockedFile = false;
            // When writing with a bureau in use and saved client ids present, the saved bureau
            // state is restored. The backup path is then recomputed, and FileName is replaced by
            // the active unit's FileName.
            if ( ! Reading && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && SavedStateCurrentClientIDS != null)
            {
                RestoreBureauFileState( );
                StorageManagerUnit.TStorageManager.BackupPath = RePaths.Units.RePaths.GetBackupPath( true);
                FileName = Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName;
            }
            else
            if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
            {
                // In every other case where a bureau is in use, the saved state is discarded. Any
                // saved client ids are freed, and the remaining fields are reset, apart from
                // recording whether the current file is a bureau file.
                if (SavedStateCurrentClientIDS != null)
                {
                    // FreeAndNil needs an object variable passed by reference, so the field is
                    // copied into one. Writing the null result back leaves
                    // SavedStateCurrentClientIDS null.
                    object AClientIDS = SavedStateCurrentClientIDS;
                    SysUtils.FreeAndNil( ref AClientIDS );
                    SavedStateCurrentClientIDS = AClientIDS as TigerConnectionUnit.TCurrentClientIDS;
                }
                SavedStateIsBureauFile = Units.AuditAppUnit.AuditApp.ActiveStorageUnit.IsBureauFile;
                SavedStateTigerFilePath = "";
                SavedStateFileName = "";
                SavedStatePeriodId = "";
                SavedStateStageId = "";
            }
            TLog.Msg( TLog.LogFactory.Audit, "{E420C4EB-52A0-49EA-B477-06EA1CD2C73A}", TLogLevel.llState, TLogType.ltInfo, $"end" );
            return Result;
        }
        
        internal void FS_KeepOldValues(StorageTypes.TStorageMetaData OldMetaData, StorageTypes.TStorageMetaData NewMetaData)
        {
        }
        
        /// <summary>
        /// Returns false in demo mode when saving is not allowed, or when the storage unit matching
        /// the sender fails CheckEmbeddedFiles. A sender that is not a TMEPStorageUnit skips the
        /// embedded-file check.
        /// </summary>
        internal bool FS_OkToWrite(object Sender)
        {
            TLog.Msg( TLog.LogFactory.Audit, "{B80083C4-A809-41FD-80D4-E0C7EF8F0B13}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.FS_OkToWrite START" );
            TLog.Msg( TLog.LogFactory.Audit, "{C85119F4-719F-4E72-BB18-4CBAFB5952EA}", TLogLevel.llState, TLogType.ltInfo, $"start" );
            bool Result = true;
            if (CyveviaSystemTypes.TMEPGlobal.GetInstance( ).CustomerInfo.DemoActive && !CyveviaSystemTypes.TMEPGlobal.GetInstance( ).CustomerInfo.DemoOkToSave)
                Result = false;
            else
            {
                if (Sender != null && Sender is CYVEVIAStorageUnitUnit.TMEPStorageUnit)
                {
                    AuditStorageUnit.TAuditStorageUnit AStorageUnit = FAuditStorageUnitList.Find(((CYVEVIAStorageUnitUnit.TMEPStorageUnit) Sender).Id);
                    if ( ! AStorageUnit.CheckEmbeddedFiles( ))
                    {
                        Result = false;
                    }
                }
                // The END log entries are written only when writing is allowed; a refusal returns
                // false without them.
                if (Result)
                {
                    TLog.Msg( TLog.LogFactory.Audit, "{2425C949-E9A2-4541-AD2F-45C64C006BE7}", TLogLevel.llNormal, TLogType.ltInfo, $"TAuditApp.FS_OkToWrite END [{(Result ? "OkToWrite=Yes" : "OkToWrite=No")}]" );
                    TLog.Msg( TLog.LogFactory.Audit, "{92504068-DBF1-4C75-A52C-E40BFA6BD839}", TLogLevel.llState, TLogType.ltInfo, $"end" );
                }
            }
            return Result;
        }
    }
}
