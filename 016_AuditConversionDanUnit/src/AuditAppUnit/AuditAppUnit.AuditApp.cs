using System;
using System.Text;
using Elrevia.Delphi;
using LogNetUnit;

namespace AuditAppUnit {
	[TUnitName("AuditAppUnit")]
	public abstract partial class TAuditApp : DataModelTypes.IMEPModelManagerInitializator, IDisposable
		{
		internal CSharpApplicationEventsUnit.TCSharpApplicationEvents CApplicationEvents;
		internal int NoOfAutoStorageAttempts;
		internal Boolean FIsSystemTemplateMode;
		/// <summary>
		/// Event Listener
		/// </summary>
		internal Elrevia.Vcl.TApplicationEvents FApplicationEvents;
		internal VersionUnit.TCyveviaAppVersion FVersion;
		/// <summary>
		/// Stores the language in which the Cyvevia 2007 EasyPage Application is Compiled
		/// </summary>
		internal String FCompileLang;
		/// <summary>
		/// Stores the Application Status Set
		/// </summary>
		internal TAppStatusSet FAppStatusSet;
		/// <summary>
		/// Common Utilities used by Framework and AuditApp
		/// </summary>
		internal CountryAppSpecificBaseUnit.TBaseCountryAppUtils FAppUtils;
		internal SimpleCheckoutTypesUnit.TSimpleCheckoutManager FSimpleCheckoutManager;
		/// <summary>
		/// List of TAuditStorageUnits
		/// </summary>
		internal AuditStorageUnitList.TAuditStorageUnitList FAuditStorageUnitList;
		/// <summary>
		/// TReports ist das Klasse für das Reports. Aber die Programmiere muss die Calculation und den Textwert selber zurben. ReportsItem ist nur die GUI-Seiten. Die beiden Units sind von CA UI Projekt kopiert./// </summary>
		internal AuditPrint_FormToReport.IReports FReports;
		/// <summary>
		/// A ThreeState for Checkin Checkout
		/// </summary>
		internal TMenuState FMenuState;
		/// <summary>
		/// Mutex Handle for CYVEVIA WorkKlient - FW
		/// </summary>
		internal IntPtr FWkMutex;
		internal TWriteStatus FWriteStatus;
		public const String cNotificationMsg_PreAuditStorageUnitAdd = "PreAuditStorageUnitAdd";
		public const String cNotificationMsg_PostAuditStorageUnitAdd = "PostAuditStorageUnitAdd";
		public const String cNotificationMsg_PreAuditStorageUnitDelete = "PreAuditStorageUnitDelete";
		public const String cNotificationMsg_PostAuditStorageUnitDelete = "PostAuditStorageUnitDelete";
		public const String cNotificationMsg_PreActiveStorageUnitChanged = "PreActiveStorageUnitChanged";
		public const String cNotificationMsg_PostActiveStorageUnitChanged = "PostActiveStorageUnitChanged";
		public const String cNotificationMsg_AppDestroying = "AppDestroying";
		public const String cNotificationMsg_AppStatusChanged = "AppStatusChanged";
		internal AuditStorageUnit.TAuditStorageUnit FWriteAuditStorageUnit;
		/// <summary>
		/// Navigator list to StorageUnitList
		/// </summary>
		internal CYVEVIANavigationUnit.TMEPNavigatorList FNavigatorList;
		/// <summary>
		/// Holds Settings for WordProcessor.
		/// </summary>
		internal WordProcessorModelManagerSettingsComponentUnit.TWordProcessorModelManagerSettingsComponent FWpSettings;
		internal DocumentGeneratorModelManagerSettingsComponentUnit.TDocumentGeneratorModelManagerSettingsComponent FDgdSettings;
		internal Boolean FResetTiger;
		public String APPINParam_FileName;
		public Boolean ROWMAN;
		public Boolean ACCMAN;
		public String FromFile;
		public Boolean OLDROWMAN;
		public String APPINParam_FileNameTransfer;
		public Boolean NewFileFromBureau;
		public Boolean AutoStoredFileOpen;
		public Boolean OnCreatingFilelist;
		/// <summary>
		/// File zum speere nur 1 instanz des network gebrauch lauft.
		/// </summary>
		internal Elrevia.Vcl.TFileStream FNetWorkUniqFile;
		internal String FNetWorkUniqFileName;
		internal Boolean FOutOfProcServer;
		internal CYVEVIAStorageUnitManagerComponentUnit.TMEPStorageUnitManagerComponent FStorageUnitManagerComponent;
		internal FileStorageOptionsComponentUnit.TFileStorageOptionsComponent FFileStorageOptionsComponent;
		internal Boolean FOpenCheckedOutFiles;
		internal Boolean FAutoSaveInProgress;
		internal Elrevia.Delphi.TDateTime FTimeLastAutoStore;
		/// <summary>
		/// Used to make sure only one "user" use a storage at a time
		/// </summary>
		internal Elrevia.Vcl.TFileStream FLockFile;
		/// <summary>
		/// IDS set by the DDE message from Tiger
		/// </summary><remarks>
		/// Klient_Id    : Client ID
		/// RegNr        : VAT number
		/// User_password: User password
		/// Log_Id       : Log number
		/// Logged_per   : Period ID
		/// Logger_ste   : Stage ID
		/// Document_Id  : Document number
		/// Service_Id   : Service ID
		/// TigerUserName: User name
		/// </remarks>
		internal TigerConnectionUnit.TCurrentClientIDS FCurrentClientIDS;
		/// <summary>
		/// Holds the facade to application connection server
		/// </summary>
		internal AppConnectionManagerUnit.IAppConnectionServerConnector FAppConnectionServerConnector;
		/// <summary>
		/// When adding client via tiger we simply open the selected one directly (without asking), this flag is used to identify that.
		/// </summary>
		internal Boolean JustAddedToBureau;
		internal TigerConnectionUnit.TCurrentClientIDS SavedStateCurrentClientIDS;
		internal String SavedStateTigerFilePath;
		internal String SavedStateFileName;
		internal String SavedStatePeriodId;
		internal String SavedStateStageId;
		/// <summary>
		/// Used to connect a session in Bureau from audit , an unq msg
		/// applichation end point id is created.
		/// </summary>
		internal UInt32 FInstanceMsgID;
		/// <summary>
		/// Used to stop initializing Printer options at the start of the application.
		/// </summary>
		internal Boolean FPrinterOpionsInitialized;
		/// <summary>
		/// Reference observer klass for this Application
		/// </summary>
		internal ReObserverUnit.TObserverHandler FObserverHandler;
		internal Boolean SavedStateIsBureauFile;
		/// <summary>
		/// we only check Invalid password error once
		/// </summary>
		internal Boolean FPassWordErrorChecked;
		/// <summary>
		/// Type that provides events for OpenDgd operation and stores AlternativeCells externally
		/// </summary>
		internal OpenDgdTemplatesUnit.TOpenDgdTemplates FOpenDgdTemplates;
		/// <summary>
		/// Saved Languague ID.
		/// </summary>
		internal UInt32 FLanguageID;
		internal Boolean ReadingExclusiveStorage;
		/// <summary>
		/// Bruges til at merge filer. Må kun bruges fra genvej med /forcemergefile.
		/// </summary>
		internal Boolean FForceMergeSharedFile;
		/// <summary>
		/// Fra ISAS da at Administrator skal hente username eller tilsendes det også.
		/// </summary>
		internal Boolean FAdministrator;
		/// <summary>
		/// Fra Bureau, til visualisering af klienten
		/// </summary>
		internal String FBureauSessionID;
		internal Boolean TransferAnnualAccount;
		internal Boolean FSystemIsCitrix;
		internal Elrevia.Vcl.TDdeServerConv AarsafslutDdeServerConv;
		internal void AarsafslutDdeServerConvExecuteMacro(Object Sender, Elrevia.Vcl.TStrings Msg) {
			TLog.Msg(TLog.LogFactory.Audit, "{155763B7-FF2D-49B5-874E-031CAF923544}", TLogLevel.llNormal, TLogType.ltInfo, "AarsafslutDdeServerConvExecuteMacro START");
			String s;
			Int32 A;
			Int32 B;
			Int32 I;
			Elrevia.Vcl.TStringList L;
			// Msg is a CRLF-separated macro text; only Msg[0] is parsed, uppercased, so keys and
			// values below are compared and passed on in upper case.
			s = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(Msg[0]);
			if (s == null) s = "";
			A = 1;
			// Removes every NUL and LF, leaving CR as the only line separator. A stays put after a
			// removal, so runs of such characters are all removed.
			while (A <= s.Length) {
				if ((s[A - 1] == '\0') || (s[A - 1] == '\n')) s = s.Remove(A - 1, 1); else A++;
			}
			L = new Elrevia.Vcl.TStringList();
			B = 0;
			// Splits on CR. Each CR-terminated piece goes to L, the consumed part is cut off, and
			// A = 0 restarts the scan at the front once the loop increments it. Text after the
			// last CR is not added. Example: "BKFILE=X\r\nREFILE=Y\r" becomes
			// "BKFILE=X\rREFILE=Y\r" and L = ["BKFILE=X", "REFILE=Y"].
			for (A = 1; A <= s.Length; A++) {
				if (s[A - 1] == '\r') {
					L.Add(s.Substring(0, A - 1));
					B++;
					s = s.Remove(0, A);
					A = 0;
				}
			}
			if (Msg.Count > 0) {
				for (I = 0; I < Msg.Count; I++) TLog.Msg(TLog.LogFactory.Audit, "", TLogLevel.llState, TLogType.ltInfo, "Msg[" + Elrevia.Vcl.Units.SysUtils.IntToStr(I) + "] = " + Msg[I]);
				// A minimized application is restored without taking focus; otherwise it is only
				// raised.
				if (Elrevia.Vcl.Units.Windows.IsIconic(Elrevia.Vcl.Units.Forms.Application.Handle)) Elrevia.Vcl.Units.Windows.ShowWindow(Elrevia.Vcl.Units.Forms.Application.Handle, Elrevia.Vcl.Units.Windows.SW_SHOWNOACTIVATE); else Elrevia.Vcl.Units.Windows.BringWindowToTop(Elrevia.Vcl.Units.Forms.Application.Handle);
				// Clears the file name and client IDs first, because CheckIfTransfer fills
				// APPINParam_FileName by ref for this request.
				APPINParam_FileName = "";
				CurrentClientIDS.Reset();
				// Pos runs on the comma-joined lines, so these flags match anywhere in the text,
				// including inside a value. Pos is 1-based and 0 means not found.
				if (Elrevia.Delphi.Units.System.Pos("REFILE", L.CommaText) > 0) {
					Boolean Transfer;
					Boolean TXACCMAN = false;
					if (Elrevia.Delphi.Units.System.Pos("TXACCMAN", L.CommaText) > 0) TXACCMAN = true;
					Boolean TXROWMAN = false;
					if (Elrevia.Delphi.Units.System.Pos("TXROWMAN", L.CommaText) > 0) TXROWMAN = true;
					Boolean OLDROWMAN_ = false;
					if (Elrevia.Delphi.Units.System.Pos("OLDROWMAN", L.CommaText) > 0) OLDROWMAN_ = true;
					String BkFile;
					BkFile = FindSettingValue(L, "BKFILE");
					TLog.Msg(TLog.LogFactory.Audit, "{155763B7-FF2D-49B5-874E-031CAF923544}", TLogLevel.llNormal, TLogType.ltInfo, "ParamFromFile: " + BkFile);
					String ReFile;
					ReFile = FindSettingValue(L, "REFILE");
					TLog.Msg(TLog.LogFactory.Audit, "{155763B7-FF2D-49B5-874E-031CAF923544}", TLogLevel.llNormal, TLogType.ltInfo, "ParamReFile: " + ReFile);
					Transfer = TransferAnnualAccountUnit.TTransferAnnualAccount.CheckIfTransfer(TransferAnnualAccountUnit.TTransferAnnualAccount.TransferAnnualAccountHandle.Instance, ActiveStorageUnit, ref APPINParam_FileName, BkFile, ReFile, TXACCMAN, TXROWMAN);
					// The audit file is loaded here only when no storage unit is active yet and
					// the returned file exists.
					if (Transfer && (ActiveStorageUnit == null) && !String.IsNullOrEmpty(APPINParam_FileName) && Elrevia.Vcl.Units.SysUtils.FileExists(APPINParam_FileName)) {
						TLog.Msg(TLog.LogFactory.Audit, "{ABA531BF-88B2-4873-8D23-6F45D71A3CB6}", TLogLevel.llNormal, TLogType.ltInfo, "AarsafslutDdeServerConvExecuteMacro: TransferAnnualAccount = true and the Auditfile is loaded");
						ReadAll(Elrevia.Vcl.Units.SysUtils.ExtractFileName(APPINParam_FileName), Elrevia.Vcl.Units.SysUtils.ExtractFilePath(APPINParam_FileName), CurrentClientIDS.Klient_Id, false);
						// A shared file, or one whose account manipulation is locked, aborts the
						// transfer with error 2712.
						if (ActiveStorageUnit != null) if (ActiveStorageUnit.AccessManager.FileShared() || ActiveStorageUnit.UserControlHandler.LockAccountManipulation()) {
								TLog.Msg(TLog.LogFactory.Audit, "{72C39145-C161-4645-B397-A3883287BC3B}", TLogLevel.llNormal, TLogType.ltInfo, "AarsafslutDdeServerConvExecuteMacro: TransferAnnualAccount = true and the Auditfile is loaded but shared or locked. TransferAnnualAccount ís set to false");
								Transfer = false;
								CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.ekError, 2712, "Overførslen fra Aårsafslutning afbrydes. Filen er enten en delt fil eller ”låst og ikke redigerbar", "", "");
							}
					}
					// Repeats the shared/locked test because a storage unit that was already
					// active skipped the check above.
					if (Transfer && (ActiveStorageUnit != null) && !(ActiveStorageUnit.AccessManager.FileShared() || ActiveStorageUnit.UserControlHandler.LockAccountManipulation())) TransferAnnualAccountUnit.TTransferAnnualAccount.TransferDataFromAnnualAccountProgram(TransferAnnualAccountUnit.TTransferAnnualAccount.TransferAnnualAccountHandle.Instance, ActiveStorageUnit, BkFile, ReFile, TXACCMAN, TXROWMAN, OLDROWMAN_, false, false);
					// Runs whenever REFILE was present, even if no transfer took place.
					NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
				}
			}
			TLog.Msg(TLog.LogFactory.Audit, "{155763B7-FF2D-49B5-874E-031CAF923544}", TLogLevel.llNormal, TLogType.ltInfo, "AarsafslutDdeServerConvExecuteMacro END");
		}
		/// <summary>
		/// ApplicationEvent idle message - forwards the idle action to the application connection manager
		/// </summary>
		internal void CApplicationEventsIdle(Object Sender, ref Boolean Done) {
			// Idle work is forwarded only after start-up has finished (asAppUpStarting cleared),
			// with a bureau connection and an existing connection manager.
			if (((AppStatusSet & TAppStatusSet.asAppUpStarting) == 0) && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && (AppConnectionManagerUnit.TApplicationConnectionManager.GetInstance() != null)) AppConnectionManagerUnit.TApplicationConnectionManager.GetInstance().IdleAction(null, ref Done);
		}
		/// <summary>
		/// create Appilcation Specific customer Info
		/// </summary>
		internal CustomerInfoUnit.TCustomerInfo CreateCustomerInfo() => new ReCustomerinfoUnit.TReCustomerInfo();
		internal void OnShowDemoEndedDialog() {
			// Only TCustomerInfo2011 supplies a material number and the backup logotype; any other
			// customer info gets the plain dialog. An ended demo always passes 0 days.
			if (CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo is CustomerInfo2011Unit.TCustomerInfo2011) DemoInfoFormUnit.TDemoInfoForm.ShowDialog(DemoInfoFormUnit.TDemoInfoForm.RejuvinateSelf.AuditAppMainForm, 0, (CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo as CustomerInfo2011Unit.TCustomerInfo2011).MaterialNum, DemoInfoFormUnit.TDemoInfoForm.TLogotype.lgtp_Backup, ""); else DemoInfoFormUnit.TDemoInfoForm.ShowDialog(DemoInfoFormUnit.TDemoInfoForm.RejuvinateSelf.AuditAppMainForm, 0);
		}
		internal void OnShowDemoDialog([TDate] Elrevia.Delphi.TDateTime DaysLeft) {
			// DaysLeft is truncated, so 3.75 days shows as 3.
			if (CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo is CustomerInfo2011Unit.TCustomerInfo2011) DemoInfoFormUnit.TDemoInfoForm.ShowDialog(DemoInfoFormUnit.TDemoInfoForm.RejuvinateSelf.AuditAppMainForm, (int)Elrevia.Delphi.TDateTime.op_Trunc(DaysLeft), (CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo as CustomerInfo2011Unit.TCustomerInfo2011).MaterialNum, DemoInfoFormUnit.TDemoInfoForm.TLogotype.lgtp_Backup, ""); else DemoInfoFormUnit.TDemoInfoForm.ShowDialog(DemoInfoFormUnit.TDemoInfoForm.RejuvinateSelf.AuditAppMainForm, (int)Elrevia.Delphi.TDateTime.op_Trunc(DaysLeft));
		}
		/// <summary>
		/// Shown if license is false, limiting to notification and demo dialogs
		/// </summary>
		internal void OnShowLicenseExpiredDialog([TDate] Elrevia.Delphi.TDateTime DaysLeft) {
			// Casts without a type test, so CustomerInfo must be a TCustomerInfo2011 here or the
			// cast throws InvalidCastException.
			LicenseExpiredFormUnit.TLicenseExpiredForm.ShowDialog(LicenseExpiredFormUnit.TLicenseExpiredForm.RejuvinateSelf.AuditAppMainForm, (int)Elrevia.Delphi.TDateTime.op_Trunc(DaysLeft), ((CustomerInfo2011Unit.TCustomerInfo2011)(CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo)).MaterialNum, LicenseExpiredFormUnit.TLicenseExpiredForm.TLogotype.lgtp_Backup, "");
		}
		/// <summary>
		/// Shown if license is false, limiting to notification and demo dialogs , but indicates that Time off is given by the system,
		/// </summary>
		internal void OnShowLicenseExpiredExceptionDialog([TDate] Elrevia.Delphi.TDateTime DaysLeft) {
			// Same precondition as OnShowLicenseExpiredDialog: CustomerInfo must be a
			// TCustomerInfo2011.
			LicenseExpiredExceptionFormUnit.TLicenseExpiredExceptionForm.ShowDialog(LicenseExpiredExceptionFormUnit.TLicenseExpiredExceptionForm.RejuvinateSelf.AuditAppMainForm, (int)Elrevia.Delphi.TDateTime.op_Trunc(DaysLeft), ((CustomerInfo2011Unit.TCustomerInfo2011)(CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo)).MaterialNum, LicenseExpiredExceptionFormUnit.TLicenseExpiredExceptionForm.TLogotype.lgtp_Backup, "");
		}
		internal tiTigerConnectionUnit.TTigerConnection CreateTigerConnection() => new TigerConnectionUnit.TReTigerConnection();
		/// <summary>
		/// Read all parameters from the command line
		/// </summary>
		internal void InitParams() {
			TigerCommandLineParametersUnit.TTigerCommandLineParameters CommandLine;
			Elrevia.Delphi.ShortString Param;
			String ParamText;
			Int32 QuotePos;
			// ShortString layout: byte 0 holds the length and bytes 1..255 the text, so the buffer
			// is always 256 bytes.
			Param.Data = new byte[256];
			CommandLine = TigerCommandLineParametersUnit.TTigerCommandLineParameters.GetInstance();
			FSimpleCheckoutManager = new SimpleCheckoutTypesUnit.TSimpleCheckoutManager();
			CurrentClientIDS.TgUserName = CommandLine.UserName;
			CurrentClientIDS.Respite_Id = CommandLine.Respite_Id;
			CurrentClientIDS.Respite_Form = CommandLine.Respite_Form;
			// A new session GUID is created on every start.
			BureauSessionID = AuditBasicUnit.TAuditBasic.CreateGUID(false);
			CurrentClientIDS.TgWinKlientConversion = CommandLine.WinKlientConversion;
			CurrentClientIDS.Klient_Id = CommandLine.Klient_Id;
			CurrentClientIDS.TgUser_password = CommandLine.UserPassword;
			CurrentClientIDS.TgPeriod_id = CommandLine.Period_Id;
			CurrentClientIDS.TgService_id = CommandLine.Service_Id;
			// The stage ID is always "-6"; it is not taken from the command line.
			CurrentClientIDS.TgStage_id = Elrevia.Vcl.Units.SysUtils.IntToStr(-6);
			CurrentClientIDS.TgDocument_id = CommandLine.Document_Id;
			CurrentClientIDS.TgAdmin_Id = CommandLine.Admin_Id;
			CurrentClientIDS.TgFolderPath = CommandLine.FolderPath;
			if (FindCommandLineParam(MakeShortString("/forcemergefile"), ref Param, false)) {
				AuditMessageDlg.Units.AuditMessageDlg.AuMessageDlg("You have started Audit with the parameter \"/forcemergefile\". This means that you can force a merge of shared files in to an open(shared) file\r\n\r\nIf you want to do that, you have to remember that those shall alone be put in the same folder.\r\n\r\nRemember!! There is no control, whether those files is supposed to be merged - this is up to the one who does this forced merge.", Elrevia.Vcl.TMsgDlgType.mtInformation, new Elrevia.Vcl.TMsgDlgBtn[] { Elrevia.Vcl.TMsgDlgBtn.mbYes }, 0);
				FForceMergeSharedFile = true;
			} else FForceMergeSharedFile = false;
			// Under /debug no file name is taken from the command line, and APPINParam_FileName
			// keeps its current value.
			if (!FindCommandLineParam(MakeShortString("/debug"), ref Param, false)) {
				if (FindCommandLineParam(MakeShortString("/D"), ref Param, true)) APPINParam_FileName = ShortStringToString(Param); else {
					// Without /D the first parameter is used. At most the first two double quotes
					// are removed, e.g. "\"C:\a b.aud\"" gives C:\a b.aud. The ShortString round
					// trip cuts it to 255 bytes of Encoding.Default.
					if (Elrevia.Delphi.Units.System.ParamCount() > 0) ParamText = ShortStringToString(MakeShortString(Elrevia.Delphi.Units.System.ParamStr(1))); else ParamText = "";
					QuotePos = ParamText.IndexOf('"');
					if (QuotePos >= 0) ParamText = ParamText.Remove(QuotePos, 1);
					QuotePos = ParamText.IndexOf('"');
					if (QuotePos >= 0) ParamText = ParamText.Remove(QuotePos, 1);
					// A parameter that is not an existing file leaves no file name to open.
					if (Elrevia.Vcl.Units.SysUtils.FileExists(ParamText)) APPINParam_FileName = ParamText; else APPINParam_FileName = "";
				}
			}
			// The else belongs to the inner if, so nothing is set when Tiger is null. With a
			// command-line user, that user's password is used; otherwise the global user name with
			// an empty password.
			if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger != null) if (!String.IsNullOrEmpty(CurrentClientIDS.TgUserName)) {
					tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName = CurrentClientIDS.TgUserName;
					tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorPassword = CurrentClientIDS.TgUser_password;
				} else {
					tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorName = CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName;
					tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AdministratorPassword = "";
				}
			// Check if OutOfProcServer
			FOutOfProcServer = FindCommandLineParam(MakeShortString("-Embedding"), ref Param, false);
		}
		/// <summary>
		/// The length byte is capped at 255. A 300-byte string keeps its first 255 bytes, which can
		/// cut a multi-byte character.
		/// </summary>
		private static Elrevia.Delphi.ShortString MakeShortString(String Value) {
			Elrevia.Delphi.ShortString Result;
			byte[] Bytes;
			Bytes = Encoding.Default.GetBytes(Value ?? "");
			Result.Data = new byte[256];
			Result.Data[0] = (byte)Math.Min(Bytes.Length, 255);
			Array.Copy(Bytes, 0, Result.Data, 1, Result.Data[0]);
			return Result;
		}
		/// <summary>
		/// Reads exactly Data[0] bytes starting at offset 1.
		/// </summary>
		private static String ShortStringToString(Elrevia.Delphi.ShortString Value) => Encoding.Default.GetString(Value.Data, 1, Value.Data[0]);
		/// <summary>
		/// Returns the default start directory. The default directory is the last
		/// directory used, if this is not possible the directory selected during
		/// the install is used. This is the default is no other directory could be
		/// found
		/// </summary>
		internal String GetStartDir() {
			String TheDirStart;
			// The current directory is the fallback in both branches.
			TheDirStart = GetCurrentDirectoryPath();
			// start with default (install) directory
			if (!String.IsNullOrEmpty(APPINParam_FileName)) {
				TheDirStart = CYVEVIASettingsUnit.TMEPAppSettings.Read("StartDir", TheDirStart, false);
				if (!Elrevia.Vcl.Units.SysUtils.DirectoryExists(TheDirStart)) TheDirStart = GetCurrentDirectoryPath();
			} else CYVEVIASettingsUnit.TMEPAppSettings.Write("StartDir", TheDirStart, false);
			return TheDirStart;
		}
		internal Boolean CheckForNetWorkUsers(CyveviaSystemTypes.TMEPApplicationId FileNameHead, Boolean ForceUserName) {
			FileNameOptions Options;
			Options = new FileNameOptions();
			Options.ForceUserName = ForceUserName;
			Options.FileNameHead = FileNameHead;
			Boolean CancelStart;
			CancelStart = false;
			// A user name from Tiger is taken as is; otherwise the user is asked, and cancelling
			// ends the start.
			if (!String.IsNullOrEmpty(CurrentClientIDS.TgUserName)) CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName = CurrentClientIDS.TgUserName; else CancelStart = !PromptUserName(this);
			// Asks again while the name is missing or ResolveUniqueUserName reports a conflict,
			// until the user cancels.
			while (!CancelStart && (IsUserNameMissing() || ResolveUniqueUserName(this, ref Options, !String.IsNullOrEmpty(CurrentClientIDS.TgUserName)))) {
				CancelStart = !PromptUserName(this);
			}
			// The lock file is skipped when the start was cancelled or a forced user name is
			// requested.
			if (!(CancelStart || Options.ForceUserName)) {
				try {
					// Creates or truncates the file, then reopens it with fmShareExclusive. The
					// handle held in FNetWorkUniqFile keeps other instances from opening the same
					// file while this one runs.
					FNetWorkUniqFile = new Elrevia.Vcl.TFileStream(FNetWorkUniqFileName, Elrevia.Vcl.Units.SysUtils.fmCreate);
					FNetWorkUniqFile.Free();
					FNetWorkUniqFile = new Elrevia.Vcl.TFileStream(FNetWorkUniqFileName, Elrevia.Vcl.Units.SysUtils.fmOpenRead | Elrevia.Vcl.Units.SysUtils.fmShareExclusive);
				} catch {
					CancelStart = true;
					Elrevia.Vcl.Units.Dialogs.ShowMessage("A unique network file could not be created.\r\n" + FNetWorkUniqFileName + "\r\n" + "The application is terminated.");
					throw;
				}
			}
			// Writes back the name finally chosen, which may differ from the one passed in by
			// Tiger.
			CurrentClientIDS.TgUserName = CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName;
			return !CancelStart;
		}
		/// <summary>
		/// Stops at the first changed storage unit; an empty list gives false.
		/// </summary>
		internal Boolean GetAnythingChanged() {
			Int32 I;
			Boolean RetVal;
			RetVal = false;
			I = 0;
			while (!RetVal && (I < FAuditStorageUnitList.Count)) {
				RetVal = FAuditStorageUnitList[I].AnythingChanged;
				I++;
			}
			return RetVal;
		}
		internal void SetAnythingChanged(Boolean Value) {
			Int32 I;
			for (I = 0; I < FAuditStorageUnitList.Count; I++) FAuditStorageUnitList[I].AnythingChanged = Value;
		}
		/// <summary>
		/// False when no main form exists yet.
		/// </summary>
		internal Boolean GetShowStartPage() {
			Boolean TempLocal;
			if (AuditAppUnit.Units.AuditAppUnit.NewMainForm != null && AuditAppUnit.Units.AuditAppUnit.NewMainForm.ShowStartPage) TempLocal = true; else TempLocal = false;
			return TempLocal;
		}
		/// <summary>
		/// Ignored when no main form exists yet.
		/// </summary>
		internal void SetShowStartPage(Boolean Value) {
			if (AuditAppUnit.Units.AuditAppUnit.NewMainForm != null) AuditAppUnit.Units.AuditAppUnit.NewMainForm.ShowStartPage = Value;
		}
		/// <summary>The shell's main window (the shell reads it here; the start keeps it in AuditAppUnit.NewMainForm).</summary>
		public MainFormInterface.IMainForm MainForm => AuditAppUnit.Units.AuditAppUnit.NewMainForm;
		internal AuditStorageUnit.TAuditStorageUnit GetActiveStorageUnit() => FAuditStorageUnitList.Active;
		internal AuditStorageUnit.TAuditStorageUnit GetForceActiveStorageUnit() => FAuditStorageUnitList.ForceActive;
		protected internal abstract Boolean CheckCompilationNeeded(WordProcessorModelUnit.TWordProcessorModel WordProcessorModel);
		public abstract Boolean GetTemplateClearOptions(AuditStorageUnit.TAuditStorageUnit StorageUnit);
		public abstract void EnqueueMessage(CYVEVIAMessagesUnit.TErrMsgKind Kind, int ErrCode, String Msg);
		public abstract void UserControlHandlerFactory(AuditStorageUnit.TAuditStorageUnit StorageUnit);
		public abstract Boolean QualifiedOpininionDialog();
		protected internal Boolean Disposed_;
		/// <summary>
		/// Used as a public source for reports for audit, for translation atleast
		/// </summary>
		protected internal AuditConversionUnit.TAuditConversion Converter;

	}
}
