/*
 * Handles application startup, shutdown and event work for the audit application object. The
 * constructor creates the idle and DDE hooks and a named mutex, then sets up the storage unit
 * list, client IDs, version data and a row-manager factory. ConnectTiger sets and then checks the
 * connection server state behind a progress message. Word-processor and document-generator
 * created/deleted notifications find the owning audit storage unit by id and refresh its tree
 * builder. InitModelManager routes each settings or manager object to its storage unit or to the
 * shared settings. The idle handlers read the AppStatusSet flags before any background work, and
 * SaveBureauFileState must run before RestoreBureauFileState.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace AuditAppUnit
{
	public abstract partial class TAuditApp : DataModelTypes.IMEPModelManagerInitializator, System.IDisposable
	{
		/// <summary>
		/// Returns an empty string and never assigns DeleteDgdFile, so the caller's flag keeps the
		/// value it passed in.
		/// </summary>
		internal string GetTemplateDgdFile(DocumentGeneratorModelUnit.TDocumentGeneratorModel aModel, ref bool DeleteDgdFile)
		{
			return "";
		}

		/// <summary>
		/// Forwards the data provider to the active storage unit; when no storage unit is active,
		/// the call does nothing.
		/// </summary>
		internal void GetDataProvider([System.Runtime.InteropServices.In] DocumentGeneratorModelUnit.TDocumentGeneratorModel aModel, [System.Runtime.InteropServices.In] DataProviderInterfaceUnit.IDataProvider DataProvider)
		{
			if (ActiveStorageUnit != null)
				ActiveStorageUnit.GetDataProvider(DataProvider);
		}

		/// <summary>
		/// Returns -1 for every model.
		/// </summary>
		internal int OnGetDelfRootId(DocumentGeneratorModelUnit.TDocumentGeneratorModel aModel)
		{
			return -1;
		}

		internal void ConnectTiger()
		{
			// The progress message is shown only when the bureau is used outside the transfer
			// wizard, but the finally block hides it on every path, whether or not it was shown.
			if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && !TigerCommandLineParametersUnit.TTigerCommandLineParameters.GetInstance().StartTransferWizard)
				WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.ShowMessage(WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.FormClassRef.Instance, "Tilslutter ClientView...");
			try
			{
				tiTigerConnectionUnit.TServerState bureauCheck;
				// The requested state follows the same test as the message: a bureau start check
				// when the bureau is used and the wizard is not running, otherwise Offline.
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && !TigerCommandLineParametersUnit.TTigerCommandLineParameters.GetInstance().StartTransferWizard)
					bureauCheck = tiTigerConnectionUnit.TServerState.BureauCheckIsOnTrueBureauStart;
				else
					bureauCheck = tiTigerConnectionUnit.TServerState.Offline;
				// The state is written and then read back at once, so the comparison below runs
				// only when the stored state differs from the one requested.
				TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState = bureauCheck;
				if ((int)TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState != (int)bureauCheck)
				{
					// A Failed result for a requested network state is left alone. Otherwise
					// bureau users are asked to retry, a non-bureau Failed state takes the state
					// returned by the failure dialog, and any other mismatch raises system error
					// 851.
					if (!((int)TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == (int)tiTigerConnectionUnit.TServerState.Failed && TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.IsNetworkServerState(bureauCheck)))
						if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
							tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AskTryConnectToBureau();
						else
							if ((int)TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == (int)tiTigerConnectionUnit.TServerState.Failed)
								TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState = TiConnectNetworkFailedFormUnit.TTiConnectNetworkFailedForm.ShowDialog(TiConnectNetworkFailedFormUnit.TTiConnectNetworkFailedForm.FormClassRef.Instance);
							else
								CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emSys, 851, "Tilkoblingen til ClientView fejlede. Revisionsprogrammet har, for at kunne starte, fjernet tilkoblingen ClientView. Tilkoblingen finder du under Værktøj/Indstillinger.", "", "");
				}
				// Whichever branch ran, the final server state is written out, including one
				// chosen in the failure dialog.
				tiTigerUtilsUnit.TTigerUtils.WriteServerState(TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState);
			}
			finally
			{
				WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.HideMessage(WorkInProgressMessageFormUnit.TWorkInProgressMessageForm.FormClassRef.Instance);
			}
		}

		internal void SetAppStatusSet([System.Runtime.InteropServices.In] TAppStatusSet Value)
		{
			// Observers are notified only on a real change, so assigning the same flag set again
			// sends no AppStatusChanged message.
			if (FAppStatusSet != Value)
			{
				FAppStatusSet = Value;
				NotifyObservers(cNotificationMsg_AppStatusChanged, this);
			}
		}

		internal void SetSystemIsCitrix([System.Runtime.InteropServices.In] bool Value)
		{
			if (FSystemIsCitrix != Value)
				FSystemIsCitrix = Value;
		}

		/// <summary>
		/// Empty handler; the model and value are ignored.
		/// </summary>
		internal void OnSetAnythingChanged([System.Runtime.InteropServices.In] WordProcessorModelUnit.TWordProcessorModel Model, [System.Runtime.InteropServices.In] bool Value)
		{
		}

		internal void FileTransferWizard()
		{
			// Sets the asKlientFileTransfer bit on the global AuditApp instance and keeps every
			// other status bit.
			AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet | TAppStatusSet.asKlientFileTransfer;
			try
			{
				TigerConnectionUnit.TReTigerConnection.ConvertAuditToClient(Elrevia.Delphi.Units.System.ClassRefOf(TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger) as TigerConnectionUnit.TReTigerConnection.TReTigerConnectionMethods, TransferToKlientDataModuleUnit.Units.TransferToKlientDataModuleUnit.TransferToKlientDataModule.StorageImportManager);
				// DeleteAll(false) runs only if the conversion returns without an exception.
				AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
			}
			finally
			{
				// Clears only the transfer bit, even when the conversion throws, so flags set by
				// others during the transfer stay in place.
				AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & ~TAppStatusSet.asKlientFileTransfer;
			}
		}

		internal void WpCreatedNotification(WordProcessorModelUnit.TWordProcessorModel aModel)
		{
			AuditStorageUnit.TAuditStorageUnit FindStorageUnit;
			// The storage unit id comes from the model's manager cast to
			// TWordProcessorModelManager; a model with any other manager type makes the cast
			// throw.
			int StorageUnitID = ((WordProcessorModelManagerUnit.TWordProcessorModelManager)((CYVEVIAModelUnit.TMEPModel)aModel).ModelManager).StorageUnit.Id;
			FindStorageUnit = FAuditStorageUnitList.Find(StorageUnitID);
			// Ids with no matching audit storage unit are ignored without logging.
			if (FindStorageUnit != null)
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{5DD48693-07ED-4926-8A79-629383E799F4}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "=> TAuditApp.WpCreatedNotification");
				FindStorageUnit.WpItemMdTreeBuilder.DataUpdated();
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A5C4FA47-BB72-4100-843F-FF698D22DA73}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.WpCreatedNotification =>");
			}
		}

		internal void WpDeletedNotification(int StorageUnitId, int Identifier)
		{
			// Deletion carries the storage unit id directly, so no model cast is needed; an
			// unknown id is ignored.
			AuditStorageUnit.TAuditStorageUnit FindStorageUnit = FAuditStorageUnitList.Find(StorageUnitId);
			if (FindStorageUnit != null)
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{65F95D19-AB7B-4A67-B6D8-604830DA46F4}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "=> TAuditApp.WpDeletedNotification");
				FindStorageUnit.WpItemMdTreeBuilder.DataUpdated();
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{6F77314D-FB4F-4E5D-8415-02E52CB2FD8B}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.WpDeletedNotification =>");
			}
		}

		internal void DgdCreatedNotification(DocumentGeneratorModelUnit.TDocumentGeneratorModel aModel)
		{
			AuditStorageUnit.TAuditStorageUnit FindStorageUnit;
			// Same lookup as for word-processor models, but through
			// TDocumentGeneratorModelManager; it refreshes the same WpItemMdTreeBuilder.
			int StorageUnitID = ((DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)((CYVEVIAModelUnit.TMEPModel)aModel).ModelManager).StorageUnit.Id;
			FindStorageUnit = FAuditStorageUnitList.Find(StorageUnitID);
			if (FindStorageUnit != null)
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{C57B573B-30A1-4A3F-BED8-04B8FF040082}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "=> TAuditApp.DgdCreatedNotification");
				FindStorageUnit.WpItemMdTreeBuilder.DataUpdated();
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{292D7572-1864-4E56-9301-5CBDD3C8A6A9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.DgdCreatedNotification =>");
			}
		}

		internal void DgdDeletedNotification(int StorageUnitId, int Identifier)
		{
			// Looks up the storage unit by the given id and refreshes its tree builder, as the
			// word-processor deletion handler does.
			AuditStorageUnit.TAuditStorageUnit FindStorageUnit = FAuditStorageUnitList.Find(StorageUnitId);
			if (FindStorageUnit != null)
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{7B3D8A11-1C20-446D-9058-A79E23C0AB33}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "=> TAuditApp.DgdDeletedNotification");
				FindStorageUnit.WpItemMdTreeBuilder.DataUpdated();
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{AA6781E7-1FDC-473E-BF28-6DDE4DAA7D59}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.DgdDeletedNotification =>");
			}
		}

		internal void SaveBureauFileState()
		{
			// A fresh IDs object is created and filled by CopyIDS, so later changes to the current
			// client IDs do not change the snapshot. ActiveStorageUnit must be non-null when this
			// runs.
			SavedStateCurrentClientIDS = new TigerConnectionUnit.TCurrentClientIDS();
			AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.CopyIDS(ref SavedStateCurrentClientIDS);
			SavedStateIsBureauFile = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.IsBureauFile;
			SavedStateTigerFilePath = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.TigerFilePath;
			SavedStateFileName = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName;
			SavedStatePeriodId = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.PeriodId;
		}

		/// <summary>
		/// Writes back what SaveBureauFileState captured; call it only after a save, because the
		/// finally block frees the saved IDs object.
		/// </summary>
		internal void RestoreBureauFileState()
		{
			try
			{
				AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.PasteToCurrentClientIDS(SavedStateCurrentClientIDS);
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.IsBureauFile = SavedStateIsBureauFile;
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.TigerFilePath = SavedStateTigerFilePath;
				// PersonId and PeriodId are first taken from the just-restored client IDs and
				// ServiceId is set to -3; PeriodId is then replaced by the saved period.
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.PersonId = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id;
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.PeriodId = AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id;
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.ServiceId = -3;
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName = SavedStateFileName;
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.PeriodId = SavedStatePeriodId;
			}
			finally
			{
				// FreeAndNil on a local object lets the field take back the nil result through the
				// cast.
				if (SavedStateCurrentClientIDS != null)
				{
					object o = SavedStateCurrentClientIDS;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
					SavedStateCurrentClientIDS = o as TigerConnectionUnit.TCurrentClientIDS;
				}
				// The saved bureau flag is set to the storage unit's current value, not to false,
				// while the string snapshots are emptied.
				SavedStateIsBureauFile = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.IsBureauFile;
				SavedStateTigerFilePath = "";
				SavedStateFileName = "";
				SavedStatePeriodId = "";
				SavedStateStageId = "";
			}
		}

		internal void MvEndlessInitProc(MvEndlessControlUnit.TMvEndless Endless)
		{
			if (Endless != null)
			{
				// Only an active-cell colour still equal to 0xbfffff is replaced by the default
				// scheme's cell and row colours; any other colour already on the control is kept.
				if ((int)Endless.ColorActiveCell == 0xbfffff)
				{
					Endless.ColorActiveCell = ColorStyleUnit.TColorStyle.GetEndlessActiveCellColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
					Endless.ColorActiveRow = ColorStyleUnit.TColorStyle.GetEndlessActiveRowColor(ColorStyleUnit.TColorStyle.ColorStyleClassRef.DefaultScheme);
				}
			}
		}

		protected internal bool UserNameAllwaysActive()
		{
			// Returns true for every caller.
			return true;
		}

		protected internal void InitModelManager(object Settings)
		{
			// Each branch tests one concrete type and returns on a match, so only the first
			// matching branch runs. Manager types are passed to the Init method of the audit
			// storage unit whose id the manager carries.
			if (Settings is FinancialYearsManagerUnit.TFinancialYearsManager)
			{
				FinancialYearsManagerUnit.TFinancialYearsManager FinancialYearsManager = (FinancialYearsManagerUnit.TFinancialYearsManager)Settings;
				FAuditStorageUnitList.Find(FinancialYearsManager.StorageUnit.Id).InitFinancialYearsManager((FinancialYearsManagerUnit.TFinancialYearsManager)Settings);
				return;
			}
			if (Settings is AccountRowModelManagerUnit.TAccountRowModelManager)
			{
				AccountRowModelManagerUnit.TAccountRowModelManager AccountRowModelManager = (AccountRowModelManagerUnit.TAccountRowModelManager)Settings;
				FAuditStorageUnitList.Find(AccountRowModelManager.StorageUnit.Id).InitAccountRowModelManager((AccountRowModelManagerUnit.TAccountRowModelManager)Settings);
				return;
			}
			{
				KeyRatioModelManagerClassUnit.TKeyRatioModelManager IKeyRatioModelManager;
				if (Settings is KeyRatioModelManagerClassUnit.TKeyRatioModelManager)
				{
					IKeyRatioModelManager = (KeyRatioModelManagerClassUnit.TKeyRatioModelManager)Settings;
					bool Flag;
					object SupportedIntf;
					// The key ratio manager's storage unit is found through the IMEPModelManager
					// interface. When Supports reports no such interface, the manager is not
					// initialized, but the method still returns.
					Flag = Elrevia.Vcl.Units.SysUtils.Supports(IKeyRatioModelManager, typeof(DataModelTypes.IMEPModelManager).TypeHandle, out SupportedIntf);
					DataModelTypes.IMEPModelManager modelManager = SupportedIntf as DataModelTypes.IMEPModelManager;
					if (Flag)
						FAuditStorageUnitList.Find(((CYVEVIAStorageUnitUnit.TMEPStorageUnit)modelManager.GetStorageUnit()).Id).InitKeyRatioModelManager((KeyRatioModelManagerClassUnit.TKeyRatioModelManager)Settings);
					return;
				}
				if (Settings is AccountsManagerUnit.TAccountsManager)
				{
					AccountsManagerUnit.TAccountsManager AccountsManager = (AccountsManagerUnit.TAccountsManager)Settings;
					// The accounts manager is cast straight to IMEPModelManager with no Supports
					// check, and false is passed as the second Init argument.
					int StorageUnitId = ((CYVEVIAStorageUnitUnit.TMEPStorageUnit)((DataModelTypes.IMEPModelManager)AccountsManager).GetStorageUnit()).Id;
					FAuditStorageUnitList.Find(StorageUnitId).InitAccountsManager((AccountsManagerUnit.TAccountsManager)Settings, false);
					return;
				}
				if (Settings is AptaQueryManagerUnit.TAptaQueryManager)
				{
					AptaQueryManagerUnit.TAptaQueryManager AptaQueryManager = (AptaQueryManagerUnit.TAptaQueryManager)Settings;
					FAuditStorageUnitList.Find(AptaQueryManager.StorageUnit.Id).InitAptaQueryManager((AptaQueryManagerUnit.TAptaQueryManager)Settings);
					return;
				}
				if (Settings is TaQueryManagerUnit.TTaQueryManager)
				{
					TaQueryManagerUnit.TTaQueryManager TaQueryManager = (TaQueryManagerUnit.TTaQueryManager)Settings;
					FAuditStorageUnitList.Find(TaQueryManager.StorageUnit.Id).InitTaQueryManager((TaQueryManagerUnit.TTaQueryManager)Settings);
					return;
				}
				if (Settings is DGDStyleModelManagerUnit.TDGDStyleModelManager)
				{
					DGDStyleModelManagerUnit.TDGDStyleModelManager DGDStyleManager = (DGDStyleModelManagerUnit.TDGDStyleModelManager)Settings;
					FAuditStorageUnitList.Find(DGDStyleManager.StorageUnit.Id).InitDGDStyleModelManager((DGDStyleModelManagerUnit.TDGDStyleModelManager)Settings);
					return;
				}
				if (Settings is ExternalDocumentUnit.TExternalDocumentManager)
				{
					ExternalDocumentUnit.TExternalDocumentManager ExternalDocumentManager = (ExternalDocumentUnit.TExternalDocumentManager)Settings;
					bool Flag;
					object SupportedIntf;
					// Handled like the key ratio manager: the storage unit comes from the
					// interface, and nothing is initialized when the interface is not supported.
					Flag = Elrevia.Vcl.Units.SysUtils.Supports(ExternalDocumentManager, typeof(DataModelTypes.IMEPModelManager).TypeHandle, out SupportedIntf);
					DataModelTypes.IMEPModelManager modelManager = SupportedIntf as DataModelTypes.IMEPModelManager;
					if (Flag)
						FAuditStorageUnitList.Find(((CYVEVIAStorageUnitUnit.TMEPStorageUnit)modelManager.GetStorageUnit()).Id).InitExternalDocumentManager((ExternalDocumentUnit.TExternalDocumentManager)Settings);
					return;
				}
				// Settings objects are not tied to a storage unit; they update the shared
				// word-processor or document-generator settings. An object of any other type is
				// ignored.
				if (Settings is WordProcessorModelManagerSettingsUnit.TWordProcessorModelManagerSettings)
					FWpSettings.UpdateSettings(Settings as WordProcessorModelManagerSettingsUnit.TWordProcessorModelManagerSettings);
				else
					if (Settings is DocumentGeneratorModelManagerSettingsUnit.TDocumentGeneratorModelManagerSettings)
						FDgdSettings.UpdateSettings(Settings as DocumentGeneratorModelManagerSettingsUnit.TDocumentGeneratorModelManagerSettings);
			}
		}

		void DataModelTypes.IMEPModelManagerInitializator.InitModelManager(object Settings)
		{
			// The explicit interface member forwards to the class method, so both entry points
			// follow the same routing.
			InitModelManager(Settings);
		}

		protected internal void CheckAutoSoreFilesInOldPath(string TempRootPath)
		{
			bool Found;
			// Both calls add a trailing backslash, giving "<temp>\AutoStoreFiles\", which the copy
			// target below adds the file name to.
			string TempPath = Elrevia.Vcl.Units.SysUtils.IncludeTrailingBackslash(Elrevia.Vcl.Units.SysUtils.IncludeTrailingBackslash(CyveviaSystemUtils.TFileUtils.GetTempPath()) + "AutoStoreFiles");
			string Dir, FileName;
			Elrevia.Vcl.TSearchRec sr = default(Elrevia.Vcl.TSearchRec);
			if (!Elrevia.Vcl.Units.SysUtils.DirectoryExists(TempPath))
				if (Elrevia.Vcl.Units.SysUtils.ForceDirectories(TempPath))
				{
					FileName = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(TempRootPath) + "*.RE~";
					Found = Elrevia.Vcl.Units.SysUtils.FindFirst(FileName, Elrevia.Vcl.Units.SysUtils.faArchive, ref sr) == 0;
					try
					{
						while (Found)
						{
							Dir = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(TempRootPath) + sr.Name;
							Elrevia.Vcl.Units.Windows.CopyFile(Dir, TempPath + sr.Name, false);
							Found = Elrevia.Vcl.Units.SysUtils.FindNext(ref sr) == 0;
						}
					}
					finally
					{
						// The search handle is closed in the finally block, so it is released even
						// when a copy throws.
						Elrevia.Vcl.Units.SysUtils.FindClose(ref sr);
					}
				}
		}

		protected internal void CreateLockDirFileAndRemoveOldDirs()
		{
			bool Found;
			string TempPath = CyveviaSystemUtils.TFileUtils.GetTempPath("SessionLocks", true);
			string Dir, FileName, FullPath;
			Elrevia.Vcl.TSearchRec sr = default(Elrevia.Vcl.TSearchRec);
			if (Elrevia.Vcl.Units.SysUtils.ForceDirectories(TempPath))
			{
				FileName = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(TempPath) + "*.~L~";
				Found = Elrevia.Vcl.Units.SysUtils.FindFirst(FileName, Elrevia.Vcl.Units.SysUtils.faArchive, ref sr) == 0;
				try
				{
					while (Found)
					{
						Dir = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(TempPath) + sr.Name;
						// A lock file held open with exclusive sharing by another running instance
						// cannot be deleted, so that session's folder is left alone.
						if (Elrevia.Vcl.Units.SysUtils.DeleteFile(Dir))
						{
							// The folder name is the lock file name without its extension:
							// "abc.~L~" becomes "abc", and that temp subfolder is deleted
							// recursively.
							string RemSubDir = CyveviaSystemUtils.TFileUtils.GetTempPath(Elrevia.Vcl.Units.SysUtils.ChangeFileExt(sr.Name, ""), true);
							if (Elrevia.Vcl.Units.SysUtils.DirectoryExists(RemSubDir))
								System.IO.Directory.Delete(RemSubDir, true);
						}
						Found = Elrevia.Vcl.Units.SysUtils.FindNext(ref sr) == 0;
					}
				}
				finally
				{
					Elrevia.Vcl.Units.SysUtils.FindClose(ref sr);
				}
				FullPath = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(TempPath) + CyveviaSystemUtils.TFileUtils.SessionSubPath + ".~L~";
				// fmCreate creates or empties the file, which is freed and reopened read-only with
				// exclusive sharing. FLockFile keeps it open, so other instances cannot delete it
				// during this session.
				FLockFile = new Elrevia.Vcl.TFileStream(FullPath, Elrevia.Vcl.Units.Classes.fmCreate);
				FLockFile.Free();
				FLockFile = new Elrevia.Vcl.TFileStream(FullPath, Elrevia.Vcl.Units.SysUtils.fmOpenRead | Elrevia.Vcl.Units.SysUtils.fmShareExclusive);
			}
		}

		public bool GetIsBurauConnected()
		{
			return tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected();
		}

		public string GetBureauAdministratorGUID()
		{
			return AuditBasicUnit.TAuditBasic.CreateGUID(false);
		}

		public void IdleAction()
		{
			// Builds five boolean texts in this order: starting, loading storage unit, delete-all,
			// destroying, and start page shown. They are logged at state level.
			string DebugText = BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Default, (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asAppUpStarting) != TAppStatusSet.None) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Default, (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asLoadingStorageUnit) != TAppStatusSet.None) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Default, (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asDeleteAll) != TAppStatusSet.None) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Default, (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asDestroying) != TAppStatusSet.None) + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Default, ShowStartPage);
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{0D29D9BF-9552-40C9-B964-7A739FA22587}", LogNetUnit.TLogLevel.llState, LogNetUnit.TLogType.ltInfo, DebugText);
			// During a Sie import or while a storage unit is loading, the idle pass stops before
			// the main form's Idle and before any auto-store check.
			if ((AppStatusSet & TAppStatusSet.asSieImport) != TAppStatusSet.None || (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asLoadingStorageUnit) != TAppStatusSet.None)
				return;
			else
			{
				if (AuditAppUnit.Units.AuditAppUnit.NewMainForm != null)
					AuditAppUnit.Units.AuditAppUnit.NewMainForm.Idle();
				// The auto-store check runs only when the application is not starting, loading,
				// deleting all, being destroyed or creating a new document, and the start page is
				// hidden. The active storage unit must also be absent or not locked by the user.
				if ((AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asAppUpStarting) == TAppStatusSet.None && (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asLoadingStorageUnit) == TAppStatusSet.None && (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asDeleteAll) == TAppStatusSet.None && (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asDestroying) == TAppStatusSet.None && (AuditAppUnit.Units.AuditAppUnit.AuditApp.AppStatusSet & TAppStatusSet.asNewDocument) == TAppStatusSet.None && !ShowStartPage)
					if (AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit == null || !AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.UserHasLockedFile)
						CheckTimeToAutoStore();
			}
		}

		public void ProcessAppMsg(ref Elrevia.Vcl.tagMSG Msg, ref bool Handled)
		{
			// Only when the instance check is on does a message with FInstanceMsgID restore and
			// bring the application to the front. It is marked handled so it goes no further;
			// other messages pass through unchanged.
			if (FAppUtils.UseInstanceCheck())
				if ((int)Msg.message == (int)FInstanceMsgID)
				{
					Elrevia.Vcl.Units.Forms.Application.Restore();
					Elrevia.Vcl.Units.Forms.Application.BringToFront();
					Handled = true;
				}
		}

		public void ExceptionEvent(object Sender, System.Exception E)
		{
			// A non-null exception is logged twice with the same key: first its class name,
			// message and active storage unit, then its stack trace.
			if (E != null)
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{34BB517B-2D65-4274-9678-0E384851CED6}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, Elrevia.Vcl.Units.SysUtils.Format("TAuditApp.ExceptionEvent %S \"%S\"", new object[]{Elrevia.Delphi.TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassRefOf(E)), E.Message}) + "[" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{34BB517B-2D65-4274-9678-0E384851CED6}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "StackTrace <<< \r\n" + E.StackTrace + "\r\n" + ">>>");
			}
			// The exception dialog is always shown, and the cursor is reset to the default so a
			// busy cursor set before the failure does not remain.
			Elrevia.Vcl.Units.Forms.Application.ShowException(E);
			Elrevia.Vcl.Units.Forms.Screen.Cursor = Elrevia.Vcl.TCursor.crDefault;
		}

		public string GetUserName()
		{
			// The user name lives on the TMEPGlobal singleton, so the getter and setter share it
			// with any other code that uses that instance.
			return CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName;
		}

		public void SetUserName([System.Runtime.InteropServices.In] string Value)
		{
			CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName = Value;
		}

		public void Appconnectionidle()
		{
			// The Done value set by the connection manager is kept in a local variable and then
			// dropped.
			bool Done = false;
			// The connection manager's idle runs only after startup has finished, while the bureau
			// is connected and a manager instance exists.
			if ((AppStatusSet & TAppStatusSet.asAppUpStarting) == TAppStatusSet.None)
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected())
					if (AppConnectionManagerUnit.TApplicationConnectionManager.GetInstance() != null)
						AppConnectionManagerUnit.TApplicationConnectionManager.GetInstance().IdleAction(null, ref Done);
		}
		public TAuditApp()
		{
			// The idle event routes to CApplicationEventsIdle, and the DDE conversation is owned
			// by Application; macros sent to it go to AarsafslutDdeServerConvExecuteMacro.
			CApplicationEvents = new CSharpApplicationEventsUnit.TCSharpApplicationEvents(null);
			CApplicationEvents.OnIdle = new Elrevia.Vcl.TIdleEvent(CApplicationEventsIdle);
			AarsafslutDdeServerConv = new Elrevia.Vcl.TDdeServerConv(Elrevia.Vcl.Units.Forms.Application);
			AarsafslutDdeServerConv.Name = "WeltaTixDdeServerConv";
			AarsafslutDdeServerConv.OnExecuteMacro = new Elrevia.Vcl.TMacroEvent(AarsafslutDdeServerConvExecuteMacro);
			// The mutex is requested with initial ownership; error 183 means another process
			// already created "WELTATIX", so the handle is cleared to mark this instance as not the
			// first one.
			FWkMutex = Elrevia.Vcl.Units.Windows.CreateMutex(System.IntPtr.Zero, true, "WELTATIX");
			if (Elrevia.Vcl.Units.Windows.GetLastError() == 183)
				FWkMutex = System.IntPtr.Zero;
			NavigationViewInterface.TNavigationViewServices.Init();
			AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
			FAppStatusSet = TAppStatusSet.None;
			FSystemIsCitrix = false;
			FMenuState = TMenuState.msNormalFileActive;
			FSimpleCheckoutManager = null;
			FApplicationEvents = null;
			FAuditStorageUnitList = new AuditStorageUnitList.TAuditStorageUnitList();
			FNavigatorList = new CYVEVIANavigationUnit.TMEPNavigatorList();
			FCurrentClientIDS = new TigerConnectionUnit.TCurrentClientIDS();
			FWriteStatus = TWriteStatus.wsNone;
			FWriteAuditStorageUnit = null;
			string strDelphiVisualVersion = "2014.1";
			ACCMAN = false;
			ROWMAN = false;
			FCompileLang = "Denmark";
			// Only this later assignment reaches TCyveviaAppVersion below.
			strDelphiVisualVersion = "2021.4";
			// The reports service is taken from the DelphiUnity container instead of being created
			// here.
			FReports = (AuditPrint_FormToReport.IReports)DelphiUnityUnit.TDelphiUnity.GetInstance().Resolve(typeof(AuditPrint_FormToReport.IReports));
			string strInternalVersion = "2021.1B";
			FAppUtils = new CountryAppSpecificDanUnit.TDanAppUtils();
			FVersion = new VersionUnit.TCyveviaAppVersion(strDelphiVisualVersion, strInternalVersion);
			InitAppFileSystem();
			FOpenCheckedOutFiles = false;
			ushort H = default(ushort), M = default(ushort), S = default(ushort), mS = default(ushort);

			Elrevia.Vcl.Units.SysUtils.DecodeTime(Elrevia.Vcl.Units.SysUtils.Time(), ref H, ref M, ref S, ref mS);
			// The construction time is recorded as the last auto-store time.
			FTimeLastAutoStore = Elrevia.Vcl.Units.SysUtils.Now();
			FPrinterOpionsInitialized = false;
			FObserverHandler = new ReObserverUnit.TObserverHandler();
			FOpenDgdTemplates = null;
			NoOfAutoStorageAttempts = 0;
			// Registers the income statement and balance sheet row-manager getters as callbacks
			// for the row-to-account-id address factory.
			ARM_RowToAddressFactoryUnit.TARM_RowToAccountIdAddressFactory.RegisterFactroy(ARM_RowToAddressFactoryUnit.TARM_RowToAccountIdAddressFactory.RowToAccountIdAddressFactoryCreator.Instance, new ARM_RowToAddressFactoryUnit.TOnGetVisualRowManager(GetIncomeStatementRowManager), new ARM_RowToAddressFactoryUnit.TOnGetVisualRowManager(GetBalanceSheetRowManager));
		}

		public virtual void LogCompileInfoAndCulture()
		{
			// Writes the compile language and the internal and visual versions set in the
			// constructor to the audit log.
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{7B98242C-285D-4A91-BEF8-CE7EF0122DF3}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Delphi: Lang=" + FCompileLang + " ; InternalVersion=" + FVersion.Internal.ToString() + " ; VisualVersion=" + FVersion.Visual);
		}

		public virtual bool CheckForUpdates()
		{
			// The base class reports that no update is available; it is virtual so subclasses can
			// override it.
			return false;
		}

		public virtual void RegisterNeededClasses()
		{
			RegisterNeededDelphiClassesUnit.TRegisterNeededDelphiClasses.Run();
		}

		public virtual MainFormInterface.IMainForm InitMainForm()
		{
			// The base class creates no main form and returns null.
			return null;
		}

		public virtual void AppDone()
		{
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{B9576857-681A-43F0-8911-56E039EB5954}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.AppDone START [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
			// Stays "Error" unless both the auto-store cleanup and the sentence save finish. The
			// END log in the finally block records which, while any exception still propagates.
			string UserClosedFirstState = "Error";
			try
			{
				DeleteAutoStoreFiles(false);

				// Sentence data is saved to the templates path after the auto-store files are
				// deleted.
				SentenceHandlerUnit.TSentenceHandler.GetInstance(SentenceHandlerUnit.TSentenceHandler.SentenceHandlerKind.Default).Save(RePaths.Units.RePaths.GetTemplatesPath(true));
				UserClosedFirstState = "Ok";
			}
			finally
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{73468946-D709-4F90-9825-25C62A759F51}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.AppDone END [" + UserClosedFirstState + "] [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
			}
		}
	}
}
