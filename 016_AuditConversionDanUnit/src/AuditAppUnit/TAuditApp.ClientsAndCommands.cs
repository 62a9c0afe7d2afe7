/*
 * Takes client-switch commands, manages auto-store files, locks audit files and carries many
 * pass-through properties of the application object. ExecuteTigerMacro parses command-line-style
 * switches into CurrentClientIDS and local values, then hands them to ReplaceClientWithFileName or
 * ReplaceClientWithClientID; the latter either reloads the active storage unit or opens a new
 * document before reading client data through ReTiger. The auto-store helpers share one naming
 * scheme from GetAutoStoreFilePathMask, so deleting, renaming and restoring all find the same
 * files. CurrentClientIDS is shared state: it is reset at the start of a macro and at disconnect,
 * then filled field by field.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Drawing;
using Elrevia.Delphi.Vcl.Menus;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.StdActns;
using Elrevia.Delphi.Controls;
using Elrevia.Delphi.Forms;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.ButtonsActnCtrls;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.Mask;
using Elrevia.Delphi.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Delphi.Windows;
using Elrevia.Delphi.Messages;
using FinancialYearsUnit;
using UtExamUnit;
#pragma warning disable 1591

namespace AuditAppUnit
{
	using Cyvevia.System;
	using Elrevia.Vcl.Samples.TaskDialog;
	using Elrevia.Vcl.TRichEditConversion;
    using Cyvevia.System.RegForm;
    using Cyvevia.System.RegForm.Controls;
    using AuditAppRes.Properties;

	public abstract partial class TAuditApp : DataModelTypes.IMEPModelManagerInitializator, IDisposable
	{
		/// <summary>
		/// Re-reading data into the open document only happens when a storage unit is active and
		/// its PersonId equals NewClientid. Any other case first creates a document, through the
		/// bureau path for actBureau and the normal path otherwise. If creation returns false,
		/// nothing is changed, neither the IDs nor the server state.
		/// </summary>
		public void ReplaceClientWithClientID(string NewClientid, string NewPeriodid, string NewStageid, string NewPath, TAppConnectionType AppConnectionType)
		{
		  if ((ActiveStorageUnit != null) && (Elrevia.Delphi.Units.System.WStrCmp(NewClientid,ActiveStorageUnit.ClientInfo.PersonId) == 0))
		  {
			// PersonId is not set in this branch because the comparison above already proved it
			// equals NewClientid.
			CurrentClientIDS.Klient_Id = NewClientid;
			CurrentClientIDS.TgPeriod_id = NewPeriodid;
			CurrentClientIDS.TgStage_id = NewStageid;
			// The server state is forced to started and the bureau-closed flag cleared before
			// ReadDataFromTiger, so the read runs with the connection marked as usable.
			TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState = tiTigerConnectionUnit.TServerState.isServerStarted;
			ActiveStorageUnit.IsBureauOperationClosed = false;
			TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ReadDataFromTiger(ActiveStorageUnit,ActiveStorageUnit.ClientInfo,NewPath, false);
		  }
		  else
		  {
			bool DocumentCreated;
			if (AppConnectionType == TAppConnectionType.actBureau)
			  DocumentCreated = NewAppDocument_FromBureau();
			else
			  DocumentCreated = NewAppDocument();
			if (DocumentCreated)
			  {
				// The new document gets its client id here, right after creation and before the
				// read, so ReadDataFromTiger receives ClientInfo already carrying NewClientid.
				ActiveStorageUnit.ClientInfo.PersonId = NewClientid;
				CurrentClientIDS.Klient_Id = NewClientid;
				CurrentClientIDS.TgPeriod_id = NewPeriodid;
				CurrentClientIDS.TgStage_id = NewStageid;
				TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState = tiTigerConnectionUnit.TServerState.isServerStarted;
				ActiveStorageUnit.IsBureauOperationClosed = false;
				TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ReadDataFromTiger(ActiveStorageUnit,ActiveStorageUnit.ClientInfo,NewPath, false);
			  }
		  }
		}
		/// <summary>
		/// Each string in CommandStrings is matched by a case-insensitive substring test, and the
		/// first matching switch in the order below wins. Once all strings are read, a /D file name
		/// takes precedence over a /C client id. With neither, the macro only leaves the values it
		/// parsed in CurrentClientIDS.
		/// </summary>
		public void ExecuteTigerMacro(Elrevia.Vcl.TStrings CommandStrings)
		{
		  int i = 0;
		  int l = 0;
		  string APPINFile = null;
		  string NewClient = null;
		  string PeriodId = null, StageId = null;
		  string ParamSave = "";
		  string tmp, UpperTmp;
		  // APPINParam_FileName and CurrentClientIDS are cleared on every call, so no value from
		  // an earlier macro carries over, even when the server check below stops the run.
		  APPINParam_FileName = "";

		  CurrentClientIDS.Reset();

		  if (TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == tiTigerConnectionUnit.TServerState.isServerStopped)
			CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emBug, 1448,"Du mangler forbindelse til ClientView og kan derfor ikke foretage overførsel af klienter. Tjek at du har valgt at Revision skal forbindes til ClientView. Dette foretages under Værktøj/indstillinger nederst i dialogboksen.","", "");
		  else
		  {
			// The do-while needs an upper bound one past the last index: with 3 strings l becomes
			// 2, then 3, and i runs 0, 1, 2. An empty list gives l = -1, and the loop is skipped.
			l = CommandStrings.Count - 1;
			i = 0;
			if (i <= l)
			{
			  l++;
			  do
			  {
				tmp = CommandStrings.get_Strings(i);
				// Only the uppercased copy is searched; values are cut from the original tmp, so
				// their case is kept.
				UpperTmp = Elrevia.Vcl.Units.SysUtils.AnsiUpperCase(tmp);
				// Pos searches anywhere in the string, not only at its start, so the order of
				// these tests decides which switch claims a string that contains several.
				if (Elrevia.Delphi.Units.System.Pos("/D",UpperTmp) > 0)
				  APPINFile = Elrevia.Delphi.Units.System.Copy(tmp, 3, tmp?.Length ?? 0);
				else if (Elrevia.Delphi.Units.System.Pos("/NF",UpperTmp) > 0)
				  {
					// For /NF the value is the text between the first two double quotes:
					// everything up to and including the first quote is removed, then everything
					// from the next quote onward, so /NF"X" leaves X. The result later becomes the
					// NewPath argument.
					Elrevia.Delphi.Units.System.Delete(ref tmp, 1, Elrevia.Delphi.Units.System.Pos("\"", tmp));
					Elrevia.Delphi.Units.System.Delete(ref tmp, Elrevia.Delphi.Units.System.Pos("\"", tmp), tmp?.Length ?? 0);
					ParamSave = tmp;
				  }
				else if (Elrevia.Delphi.Units.System.Pos("/C",UpperTmp) > 0)
				  NewClient = Elrevia.Delphi.Units.System.Copy(tmp, 3, tmp?.Length ?? 0);
				else if (Elrevia.Delphi.Units.System.Pos("/SE",UpperTmp) > 0)
				  CurrentClientIDS.TgService_id = Elrevia.Delphi.Units.System.Copy(tmp, 4, tmp?.Length ?? 0);
				else if (Elrevia.Delphi.Units.System.Pos("/PE",UpperTmp) > 0)
				  PeriodId = Elrevia.Delphi.Units.System.Copy(tmp, 4, tmp?.Length ?? 0);
				else if (Elrevia.Delphi.Units.System.Pos("/ST",UpperTmp) > 0)
				  StageId = Elrevia.Delphi.Units.System.Copy(tmp, 4, tmp?.Length ?? 0);
				else if (Elrevia.Delphi.Units.System.Pos("/#DI=",UpperTmp) > 0)
				  CurrentClientIDS.TgDocument_id = Elrevia.Delphi.Units.System.Copy(tmp, 6, tmp?.Length ?? 0);
				else if (Elrevia.Delphi.Units.System.Pos("/#AI=",UpperTmp) > 0)
				  CurrentClientIDS.TgAdmin_Id = Elrevia.Delphi.Units.System.Copy(tmp, 6, tmp?.Length ?? 0);
				i++;
			  } while (i != l);
			}
			// A /D file wins over /C. When only a client id is given, the connection type is
			// always actKlient, so the bureau document path is never taken from a macro.
			if (Elrevia.Delphi.Units.System.WStrCmp(APPINFile,"") != 0)
			  ReplaceClientWithFileName(APPINFile, NewClient, PeriodId, StageId,false);
			else if (Elrevia.Delphi.Units.System.WStrCmp(NewClient,"") != 0)
			  ReplaceClientWithClientID(NewClient, PeriodId, StageId, ParamSave, TAppConnectionType.actKlient);
		  }
		}

		/// <summary>
		/// Builds a default file name from the client number plus the first financial year's start
		/// and end dates in the date-rule text form. For client "12345678" with start text A and
		/// end text B the result is "12345678 A-B.wka". A name the file-name check rejects becomes
		/// "". The helper date object is freed in the finally block on every path.
		/// </summary>
		public string DefaultSRFileId(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
		  string ClientOrgno = CompDataUnit.TCompData.GetClientNo(AppStorageUnit);
		  CYVEVIADateUnit.TCyveviaDate tmpDelFilename = new CYVEVIADateUnit.TCyveviaDate();
		  try
		  {
			byte Invalidchar = 255;

			// With no client number, no dates are added, and the empty string goes straight to the
			// validity check.
			if (Elrevia.Delphi.Units.System.WStrCmp(ClientOrgno,"") != 0)
			{
			  Elrevia.Delphi.TDateTime StartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AppStorageUnit, 1);
			  Elrevia.Delphi.TDateTime EndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AppStorageUnit, 1);
			  // Both dates must be nonzero; if either is zero, the bare client number is kept
			  // without dates or extension.
			  if (((StartDate != ((Elrevia.Delphi.TDateTime)0))) && (EndDate != ((Elrevia.Delphi.TDateTime)0)))
			  {
				tmpDelFilename.DelphiDateFactor = StartDate;
				string StartSR = CYVEVIADateUnit.TDateRules.GetInstance().ConvertDateToMainRule(tmpDelFilename);

				tmpDelFilename.DelphiDateFactor = EndDate;
				string EndSR = CYVEVIADateUnit.TDateRules.GetInstance().ConvertDateToMainRule(tmpDelFilename);

				// The suffix is added only when the two date texts together are not empty.
				if (Elrevia.Delphi.Units.System.WStrCmp(string.Format("{0}{1}", new object[] {StartSR,EndSR}),"") != 0) ClientOrgno = ClientOrgno + " " + StartSR + "-" + EndSR + ".wka";
			  }
			}
			// FileNameIsValid takes the name by ref, so it may change ClientOrgno as well as judge
			// it.
			if (!CyveviaSystemUtils.TFileUtils.FileNameIsValid(ref ClientOrgno, Invalidchar, true, true, true))
			  ClientOrgno = "";
		  }
		  finally
		  {
			tmpDelFilename.Free();
		  }
		  return ClientOrgno;
		}

		/// <summary>
		/// Clears the client number, firm name and company id number on the given storage unit by
		/// writing empty strings.
		/// </summary>
		public void EmptyBASClient(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{
		  CompDataUnit.TCompData.SetClientNo(AppStorageUnit, "");
		  CompDataUnit.TCompData.SetFirmName(AppStorageUnit, "");
		  CompDataUnit.TCompData.SetCompanyIdNo(AppStorageUnit, "");
		}

		/// <summary>
		/// Deletes every archive-attribute file matching the auto-store wildcard mask; RemoveBackup
		/// selects the backup-suffixed set instead of the normal one. The search record is closed
		/// in the finally block even if a delete throws.
		/// </summary>
		public void DeleteAutoStoreFiles(bool RemoveBackup = false)
		{
		  bool HasErrors;
		  string AutoStoreFilePath;
		  string AutoStorePath;

		  AutoStoreFilePath = GetAutoStoreFilePathMask(RemoveBackup);
		  AutoStorePath = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(AutoStoreFilePath);
		  TSearchRec SearchRec = new TSearchRec();
		  // HasErrors is true while the search returns 0, that is, while there is a match left to
		  // process.
		  HasErrors = Elrevia.Vcl.Units.SysUtils.FindFirst(AutoStoreFilePath, Elrevia.Vcl.Units.SysUtils.faArchive,ref SearchRec) == 0;
		  try
		  {
			while (HasErrors)
			{
			  // SearchRec.Name carries no folder, so the mask's directory is joined back on before
			  // deleting.
			  Elrevia.Vcl.Units.SysUtils.DeleteFile(Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(AutoStorePath) + SearchRec.Name);
			  HasErrors = Elrevia.Vcl.Units.SysUtils.FindNext(ref SearchRec) == 0;
			}
		  }
		  finally
		  {
			Elrevia.Vcl.Units.SysUtils.FindClose(ref SearchRec);
		  }
		}

		/// <summary>
		/// Copies this unit's backup auto-store file over its normal auto-store file, using the
		/// storage unit's Id as the number in both names. While AutoWriteFailed is false, it also
		/// puts a timestamped copy on the desktop and queues an information message. The message
		/// names the desktop file when one was made.
		/// </summary>
		public void RestoreAutoStoreBackupFile(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			
		  int Number = 0;
		  string AutoStoreBackupFilePath, SourcePath, TargetPath, AutoStoreBackupToDesktopFileName;

		  string AutoStoreBackupToDesktopDest = "";

		  Number = AuditStorageUnit.StorageUnit.Id;
		  AutoStoreBackupFilePath = GetAutoStoreFilePathMask(Number, true);
		  TargetPath = GetAutoStoreFilePathMask(Number, false);
		  if (Elrevia.Vcl.Units.SysUtils.FileExists(AutoStoreBackupFilePath))
		  {
			AuditBasicUnit.TAuditBasic.CopyFile(AutoStoreBackupFilePath, TargetPath, false);
			if (!AuditStorageUnit.AutoWriteFailed)
			{
			  //Gem en backup kopi på brugerens desktop 2012-09-21
			  SourcePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
			  // The timestamp runs down to milliseconds, so repeated restores write distinct
			  // desktop files rather than overwriting one.
			  AutoStoreBackupToDesktopFileName = "AutoStore_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH_mm_ss_fff") + ".wka";
			  AutoStoreBackupToDesktopDest = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(SourcePath) + AutoStoreBackupToDesktopFileName;
			  AuditBasicUnit.TAuditBasic.CopyFile(AutoStoreBackupFilePath, AutoStoreBackupToDesktopDest, false);

			  LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{60EE9F01-9F99-408E-B759-425DB2DE7F70}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltError, "AutoStoreFile copy exist in " + AutoStoreBackupToDesktopDest);
			}
		  }
		  // The desktop path stays "" when no backup existed, which selects the message variant
		  // without a file name.
		  if (!AuditStorageUnit.AutoWriteFailed)
		  {
			if (Elrevia.Delphi.Units.System.WStrCmp(AutoStoreBackupToDesktopDest,"") != 0)
			{
			  // %0:S is the Format placeholder that receives the desktop copy's full path.
			  string UserMsg = "The application failed to auto write your data. You have an old version saved into file \"%0:S\".\r\nThere is a risk that the save process do not work, try to save the file with a different name (maybe on a different disk).\r\nIf you can not save the file anymore stop working on the file, you may lose your changes.\r\nTry to contact technical support. The application logs errors, this log may help us find what caused the problem.\r\nThe log can be found in the \"Help\" menu.";
			  // AutoStoreBackupFilePath is reused from here on to hold the message text, not a
			  // path.
			  AutoStoreBackupFilePath = Elrevia.Vcl.Units.SysUtils.Format(UserMsg, new object[] {AutoStoreBackupToDesktopDest});
			}
			else
			  AutoStoreBackupFilePath = "The application failed to auto write your data.\r\nThere is a risk that the save process do not work, try to save the file with a different name (maybe on a different disk).\r\nIf you can not save the file anymore stop working on the file, you may lose your changes.\r\nTry to contact technical support. The application logs errors, this log may help us find what caused the problem.\r\nThe log can be found in the \"Help\" menu.";
			EnqueueMessage(CYVEVIAMessagesUnit.TErrMsgKind.emInformation,88,AutoStoreBackupFilePath);

		  }
		}

		/// <summary>
		/// Renames every normal auto-store file, found through the wildcard mask, to the extension
		/// ".RE_". ChangeFileExt replaces only the part after the last dot, so "USER_7.APP~"
		/// becomes "USER_7.RE_". The search handle is closed in finally.
		/// </summary>
		public void RenameAutoStoreFilesIntoBackupFiles()
		{
		  bool HasErrors;
		  string AutoStoreFilePath, SearchFile, AutoStorePath, NewSearchFile;

		  AutoStoreFilePath = GetAutoStoreFilePathMask();
		  AutoStorePath = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(AutoStoreFilePath);
		  TSearchRec SearchRec = new TSearchRec();
		  HasErrors = Elrevia.Vcl.Units.SysUtils.FindFirst(AutoStoreFilePath, Elrevia.Vcl.Units.SysUtils.faArchive,ref SearchRec) == 0;
		  try
		  {
			while (HasErrors)
			{
			  SearchFile = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(AutoStorePath) + SearchRec.Name;
			  NewSearchFile = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(SearchFile, ".RE_");
			  Elrevia.Vcl.Units.SysUtils.RenameFile(SearchFile, NewSearchFile);
			  HasErrors = Elrevia.Vcl.Units.SysUtils.FindNext(ref SearchRec) == 0;
			}
		  }
		  finally
		  {
			Elrevia.Vcl.Units.SysUtils.FindClose(ref SearchRec);
		  }
		}

		/// <summary>
		/// Acts only when customer info exists and network mode is active. The unique network file
		/// object is freed first, then the file is deleted by its stored name.
		/// </summary>
		public void RemoveNetWorkFile()
		{
		  if ((CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo != null) && CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive)
		  {
			FNetWorkUniqFile.Free();
			Elrevia.Vcl.Units.SysUtils.DeleteFile(FNetWorkUniqFileName);
		  }
		}

		/// <summary>
		/// The stored checkbox state is passed by ref into the about dialog, and whatever the user
		/// leaves it at is written back as a boolean afterwards.
		/// </summary>
		public void About()
		{
		  AboutFormUnit.TAboutCheckBoxState CheckBoxState;
		  if (GetAboutCheckBoxState())
			CheckBoxState = AboutFormUnit.TAboutCheckBoxState.cbsChecked;
		  else
			CheckBoxState = AboutFormUnit.TAboutCheckBoxState.cbsUnchecked;
		  string[] p = new string[] {};
		  AboutFormUnit.TAboutForm.AboutDlg(p, AuditBasicUnit.TAuditBasic.GetMsgText(10440), AuditBasicUnit.TAuditBasic.GetMsgText(10443),
				AuditBasicUnit.TAuditBasic.GetMsgText(10444), AuditBasicUnit.TAuditBasic.GetMsgText(10446), null, ref CheckBoxState, true, FVersion.Visual, "", false);
		  SetAboutCheckBoxState(CheckBoxState ==AboutFormUnit.TAboutCheckBoxState.cbsChecked);
		}

		public void ShowStatus()
		{
		  TigerConnectionUnit.TReTigerConnection.ShowOperationStatusDialog(TigerConnectionUnit.TReTigerConnection.TReTigerConnectionMethods.Instance);
		}



		/// <summary>
		/// Opens only the first document-generator model of the active storage unit, with default
		/// view options. Nothing happens when there are no models or the first one is null.
		/// </summary>
		public void OpenTemplate()
		{
			AuditStorageUnit.TAuditStorageUnit AuditStorageUnit;
			DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DgdModelManager;
			DocumentGeneratorModelUnit.TDocumentGeneratorModel Model = null;
			AuditStorageUnit = ActiveStorageUnit;
			DgdModelManager = AuditStorageUnit.DgdModelManager;
			if (DgdModelManager.ModelsCount > 0)
			{
			  Model = DgdModelManager.get_Models(0);
			  if (Model != null)
			  {
				DocumentGeneratorViewOptionsUnit.TDocumentGeneratorViewOptions ViewOptions = new DocumentGeneratorViewOptionsUnit.TDocumentGeneratorViewOptions();

				AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager.ShowView(Model,ViewOptions);
			  }
			}
		}



		/// <summary>
		/// Reports true for every function not listed in the switch; only efTransactionAnalysis is
		/// read from the customer info, after a cast to TReCustomerInfo.
		/// </summary>
		public bool IsExtendedFunctionOn(TExtededFunction ExtededFunction)
		{
		  bool Result = true;
		  switch (ExtededFunction)
		  {
			case TExtededFunction.efTransactionAnalysis :
		      Result = ((ReCustomerinfoUnit.TReCustomerInfo)CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo).TransactionAnalysisActive;
		    break;
		    
		  }
		  return Result;
		}

		#region ReObserver stuf
		/// <summary>
		/// Each of the three observer methods does nothing when no observer handler exists.
		/// </summary>
		public void RegisterObserver(ReObserverUnit.IReObserver Observer)
		{
		  if (FObserverHandler != null)
			FObserverHandler.RegisterObserver(Observer);
		}
		
		public void UnregisterObserver(ReObserverUnit.IReObserver Observer)
		{
		  if (FObserverHandler != null)
			FObserverHandler.UnregisterObserver(Observer);
		}
		
		public void NotifyObservers([In] string Msg, object Sender)
		{
		  if (FObserverHandler != null)
			FObserverHandler.NotifyObservers(Msg,Sender);
		}
		#endregion
		/// <summary>
		/// The command methods are empty virtual methods here; on a type that does not override
		/// them, calls have no effect.
		/// </summary>
		public virtual void ExecuteCommand(string Name)
		{
		}

		public virtual void ExecuteCommand(string Name, object Param)
		{
		}

		public virtual void EnqueueCommand(string Name)
		{
		}

		public virtual void EnqueueCommand(string Name, object Param)
		{
		}

		public virtual void EnqueueCommand(CommandQueueUnit.TQueueCommand Command)
		{
		}

		/// <summary>
		/// Produces a one-line, label-prefixed diagnostic string: user, program and start paths,
		/// network mode and bureau connection, with the booleans written through BoolToStr.
		/// </summary>
		public string GetApplicationEnvironment()
		{
		  string tmp = "";
		  tmp = "UserName:  " + CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName + " ProgramPath: " + CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + " StartPath: " + CyveviaSystemTypes.TMEPGlobal.GetInstance().StartPath + " NetWorkActive: " + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Instance, CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive) + " IsBureauConnected: " + BasicFunctionsUnit.TBasicFunction.BoolToStr(BasicFunctionsUnit.TBasicFunction.BoolTextFormat.Instance, tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected());
		  return tmp;
		}
		/// <summary>
		/// The base implementation always returns "" for any Id.
		/// </summary>
		public virtual string GetResourceValue(TResourceId Id)
		{
		  return "";
		}

		/// <summary>
		/// Wires the document-generator settings to this object's callbacks. Hooks set to null here
		/// are left without a handler, and the boolean options are all switched off.
		/// </summary>
		public void InitializeDgdSettingsComponent(DocumentGeneratorModelManagerSettingsComponentUnit.TDocumentGeneratorModelManagerSettingsComponent DgdSettings)
		{
		  DgdSettings.SystemTemplate = false;
		  DgdSettings.ExtendedEdit = false;
		  DgdSettings.OnGetInterfacesUsed = InterfacesUsed;
		  DgdSettings.OnGetImportGroupSettings = null;
		  DgdSettings.OnGetExternalGroupSettings = null;
		  DgdSettings.OnGetTemplatePaths = AuditWpRoutinesUnit.TWpRoutines.GetWpTemplatePaths;
		  DgdSettings.OnGetTemplateDgdFile = GetTemplateDgdFile;
		  DgdSettings.OnHasTemplateDgdFile = HasTemplateDgdFile;
		  DgdSettings.OnPreCompileEvent = null;
		  DgdSettings.OnPostCompileEvent = null;
		  DgdSettings.OnGetDataProvider = GetDataProvider;
		  DgdSettings.UseTextLogo = false;
		  DgdSettings.OnGetDelfRootId = OnGetDelfRootId;
		  DgdSettings.UseSumFieldAddress = false;
		  DgdSettings.OnOkToWrite = null;
          DgdSettings.OnModelCreated = DgdCreatedNotification;
          DgdSettings.OnModelDeleted = DgdDeletedNotification;
        }

		/// <summary>
		/// The base factory always returns null, so callers get no tree builder unless a derived
		/// type overrides it.
		/// </summary>
		public virtual WpItemMdTreeBuilderInterfaceUnit.IWpItemMdTreeBuilder
		  WpItemMdTreeBuilderFactory(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
		  WpItemMdTreeBuilderInterfaceUnit.IWpItemMdTreeBuilder Result = null;
		  return Result;
		}

		/// <summary>
		/// Returns true once the user confirms, whether or not the following write works. The flags
		/// pick the prompts: with nydoAskOldWay two confirmations are required, and with nydoLock
		/// only the second. Because &amp;&amp; binds tighter than ||, the test reads (old-way flag
		/// and both OKs) or (lock flag and second OK). Short-circuiting means a Cancel on the first
		/// prompt skips the second.
		/// </summary>
		public bool UserLockFile(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, bool NewYear, NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf AskResultNewYearDocumentationPdf = NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoAskOldWay)
		{
		  bool bLockIsOk = false;
		  string NewFilePath, OldFilePath, shortFilename, Extension, path, LockFileText;

		  if (AuditStorageUnit.IsBureauFile)
			LockFileText = "Vil du låse sidste års revisionsfil? Filen låses for yderligere redigering.\r\nOBS! Låsningen af filen kan ikke efterfølgende annulleres!!";
		  else
			LockFileText = "Vil du låse filen? \r\nFilen får et nyt navn (LÅST FIL - oprindeligt filnavn) og låses for redigering.\r\nOBS! Låsningen af filen kan ikke efterfølgende annulleres!!";
		  if (((AskResultNewYearDocumentationPdf & NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoAskOldWay) != NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoUnknown)
			&& (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(8235, LockFileText, CYVEVIAMessagesUnit.TAskMsgBtn.ambOKCancel, "", "", CYVEVIAMessagesUnit.TAskMsgDefaultBtn.ambdbCancel) == CYVEVIAMessagesUnit.TAskMsgResult.amrOK)
			&& (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(8236, "Er du sikker på du vil låse filen?", CYVEVIAMessagesUnit.TAskMsgBtn.ambOKCancel, "", "", CYVEVIAMessagesUnit.TAskMsgDefaultBtn.ambdbCancel) == CYVEVIAMessagesUnit.TAskMsgResult.amrOK) ||
			(((AskResultNewYearDocumentationPdf & NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoLock) != NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf.nydoUnknown)
			&& (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(8236, "Er du sikker på du vil låse filen?", CYVEVIAMessagesUnit.TAskMsgBtn.ambOKCancel, "", "", CYVEVIAMessagesUnit.TAskMsgDefaultBtn.ambdbCancel) == CYVEVIAMessagesUnit.TAskMsgResult.amrOK)) )
		  {
			bLockIsOk = true;
			OldFilePath = AuditStorageUnit.FileName;
			shortFilename = Elrevia.Vcl.Units.SysUtils.ExtractFileName(AuditStorageUnit.FileName);
			Extension = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(AuditStorageUnit.FileName);
			path = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(AuditStorageUnit.FileName);
			// This keeps the name without its extension: for "C:\Data\Firm.wka" it gives "Firm",
			// and NewFilePath becomes "C:\Data\LÅST FIL-Firm.wka".
			shortFilename = Elrevia.Delphi.Units.System.Copy(shortFilename, 0, (shortFilename?.Length ?? 0) - (Extension?.Length ?? 0));
			NewFilePath = path + "LÅST FIL" + "-" + shortFilename + Extension;
			// The locked flag is set before writing, so the saved file carries it.
			AuditStorageUnit.UserHasLockedFile = true;
			if (NewYear)
			  LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{F8EBD6BC-7A34-4431-9D06-EF2496C1B4D3}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.LockFile - NewYear");
			else
			  LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{ED15E66A-F293-4161-B2F4-709CDD496879}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditApp.LockFile - Locked via menu");
			// Bureau files are written in place under their existing name. Other files are
			// unlocked, renamed, written to the new path, and only then is the old file deleted,
			// so a copy of the data exists at every step.
			if (AuditStorageUnit.IsBureauFile)
			  AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, AuditStorageUnit,true);
			else
			{
			  AuditStorageUnit.UnlockFile();
			  AuditStorageUnit.FileName = NewFilePath;
			  AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, AuditStorageUnit,false);
			  Elrevia.Vcl.Units.SysUtils.DeleteFile(OldFilePath);
			}
			// A lock started from the menu closes all views and returns to the start page; a
			// new-year lock leaves the views open.
			if (!NewYear)
			{
			  ViewUtils.TViewUtils.CloseAllViews();
			  ShowStartPage = true;
			}
		  }
		  return bLockIsOk;
		}

		/// <summary>
		/// Cuts the active document's link to the bureau by clearing its flag, file path, client
		/// ids and service id. It acts on the global AuditApp instance rather than on this object.
		/// </summary>
		public void DisconnectBureauFile()
		{
		  AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.IsBureauFile = false;
		  AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.TigerFilePath = "";
		  CurrentClientIDS.Reset();
		  AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.PersonId = "";
		  AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.PeriodId = "";
		  AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ClientInfo.ServiceId = 0;
		}

		/// <summary>
		/// The overload with no number passes -1, which selects the wildcard form used by the
		/// delete and rename routines.
		/// </summary>
		public static string
		  GetAutoStoreFilePathMask(bool AutoStoreBackup = false)
		{
		  return GetAutoStoreFilePathMask(-1, AutoStoreBackup);
		}

		/// <summary>
		/// File names follow the pattern user_number.appid plus a suffix, where "_" marks a backup
		/// and "~" the normal file, and an empty user name becomes "MASTER". For user "USER",
		/// number 7, normal file: "USER_7.&lt;appid&gt;~". A negative Number puts "*" in place of
		/// the number, so the result is a search mask that matches every number.
		/// </summary>
		public static string
		  GetAutoStoreFilePathMask(int Number, bool AutoStoreBackup = false)
		{
		  string ExtraStr = "";
		  string tmpStr = CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName;
		  if (Elrevia.Delphi.Units.System.WStrCmp(tmpStr,"") == 0)
			tmpStr = "MASTER";
		  ExtraStr = Elrevia.Delphi.Units.System.ShortStringToString(CyveviaSystemTypes.TMEPGlobal.GetInstance().ApplicationId.Data) + Elrevia.Vcl.Units.StrUtils.IfThen(AutoStoreBackup, "_", "~");
		  string tmp;

		  if (Number < 0)
			return AuditBasicUnit.TAuditBasic.AddFileNameToPath(OptionsUnit.TOptions.GetInstance().GetAutoStorePath(), tmpStr + "_*" + "." + ExtraStr);
		  else
		  {
			tmp = tmpStr + "_" + Elrevia.Vcl.Units.SysUtils.IntToStr(Number);
			return AuditBasicUnit.TAuditBasic.AddFileNameToPath(OptionsUnit.TOptions.GetInstance().GetAutoStorePath(), tmp + "." + ExtraStr);
		  }
		}
		#region Runtime properties
		/// <summary>
		/// Every runtime property in this region is marked Browsable(false), which hides it from a
		/// designer property grid. Most read a backing field directly, while some go through a
		/// getter or setter method.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public VersionUnit.TCyveviaAppVersion Version
		{
			get { return FVersion; }
		}

	  [System.ComponentModel.Browsable(false)]
		public TAppStatusSet AppStatusSet
		{
			get { return FAppStatusSet; }

			[param: In]
			set { SetAppStatusSet(value); }
		}

	  [System.ComponentModel.Browsable(false)]
		public bool SystemIsCitrix
		{
			get { return FSystemIsCitrix; }

			[param: In]
			set { SetSystemIsCitrix(value); }
		}

	  [System.ComponentModel.Browsable(false)]
		public CountryAppSpecificBaseUnit.TBaseCountryAppUtils AppUtils
		{
			get { return FAppUtils; }
		}

	  [System.ComponentModel.Browsable(false)]
		public AuditStorageUnit.TAuditStorageUnit ActiveStorageUnit
		{
			// Resolved through GetActiveStorageUnit on each read, so the value can differ between
			// two reads.
			get { return GetActiveStorageUnit(); }
		}

	  [System.ComponentModel.Browsable(false)]
		public AuditStorageUnit.TAuditStorageUnit ForceActiveStorageUnit
		{
			get { return GetForceActiveStorageUnit(); }
		}

	  [System.ComponentModel.Browsable(false)]
		public bool ShowStartPage
		{
			get { return GetShowStartPage(); }

			[param: In]
			set { SetShowStartPage(value); }
		}

	  [System.ComponentModel.Browsable(false)]
		public SimpleCheckoutTypesUnit.TSimpleCheckoutManager SimpleCheckoutManager
		{
			get { return FSimpleCheckoutManager; }
		}

	  [System.ComponentModel.Browsable(false)]
		public AuditStorageUnitList.TAuditStorageUnitList AuditStorageUnitList
		{
			get { return FAuditStorageUnitList; }
		}

	  [System.ComponentModel.Browsable(false)]
		public bool IsSystemTemplateMode
		{
			get { return FIsSystemTemplateMode; }
		}

	  [System.ComponentModel.Browsable(false)]
		public AuditPrint_FormToReport.IReports Reports
		{
			get { return FReports; }
		}

	  [System.ComponentModel.Browsable(false)]
		public bool AnythingChanged
		{
			get { return GetAnythingChanged(); }

			[param: In]
			set { SetAnythingChanged(value); }
		}

	  [System.ComponentModel.Browsable(false)]
		public TMenuState MenuState
		{
			get { return FMenuState; }
			set { FMenuState = value; }
		}

	  [System.ComponentModel.Browsable(false)]
		public bool OpenCheckedOutFiles
		{
			get { return FOpenCheckedOutFiles; }
			set { FOpenCheckedOutFiles = value; }
		}

	  [System.ComponentModel.Browsable(false)]
		public AuditConversionUnit.TAuditConversion Cnv
		{
			get { return Converter; }
			set { Converter = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public string UserName
		{
			get { return GetUserName(); }

			[param: In]
			set { SetUserName(value); }
		}

		[System.ComponentModel.Browsable(false)]
		public CYVEVIANavigationUnit.TMEPNavigatorList NavigatorList
		{
			get { return FNavigatorList; }
		}

		[System.ComponentModel.Browsable(false)]
		public bool OutOfProcServer
		{
			get { return FOutOfProcServer; }
		}

		[System.ComponentModel.Browsable(false)]
		public TigerConnectionUnit.TCurrentClientIDS CurrentClientIDS
		{
			// This object's current client ids, filled by ExecuteTigerMacro and the client-replace
			// methods and cleared by Reset at macro start and on disconnect.
			get { return FCurrentClientIDS; }
			set { FCurrentClientIDS = value; }
		}

		[System.ComponentModel.Browsable(false)]
		public AppConnectionManagerUnit.IAppConnectionServerConnector AppConnectionServerConnector
		{
			get { return FAppConnectionServerConnector; }
			set { FAppConnectionServerConnector = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public uint LanguageID
		{
			get { return FLanguageID; }
		}
		[System.ComponentModel.Browsable(false)]
		public WordProcessorModelManagerSettingsComponentUnit.TWordProcessorModelManagerSettingsComponent WpSettings
		{
			get { return FWpSettings; }
		}

		  [System.ComponentModel.Browsable(false)]
		  public DocumentGeneratorModelManagerSettingsComponentUnit.TDocumentGeneratorModelManagerSettingsComponent DgdSettings
		{
			get { return FDgdSettings; }
		}
		[System.ComponentModel.Browsable(false)]
		public OpenDgdTemplatesUnit.TOpenDgdTemplates OpenDgdTemplates
		{
			get { return FOpenDgdTemplates; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool BurauIsConnected
		{
			get { return GetIsBurauConnected(); }
		}
		[System.ComponentModel.Browsable(false)]
		public string BureauSessionID
		{
			get { return FBureauSessionID; }
			set { FBureauSessionID = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool ForceMergeSharedFile
		{
			get { return FForceMergeSharedFile; }
		}
		[System.ComponentModel.Browsable(false)]
		public bool Administrator
		{
			get { return FAdministrator; }
			set { FAdministrator = value; }
		}
		[System.ComponentModel.Browsable(false)]
		public string BureauAdministratorGUID
		{
			get { return GetBureauAdministratorGUID(); }
		}
		#endregion
		#region Emulated Delphi constructors
        /// <summary>
        /// These helpers mimic Delphi object methods by delegating to TObjectHelper; the static
        /// ones take the instance handle as an explicit Self argument.
        /// </summary>
        public void Free()
        {
          TObjectHelper.Free(this);
        }

        public ObjectClassRef ClassType()
        {
          return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(TAuditApp.AppInstanceHandle Self)
        {
          return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TAuditApp.AppInstanceHandle Self, [In] string Name)
        {
          return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        public static ObjectClassRef ClassParent(TAuditApp.AppInstanceHandle Self)
        {
          return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static System.Type ClassInfo(TAuditApp.AppInstanceHandle Self)
        {
          return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TAuditApp.AppInstanceHandle Self, ObjectClassRef AClass)
        {
          return TObjectHelper.InheritsFrom(Self, AClass);
        }
		#endregion


	}
}
