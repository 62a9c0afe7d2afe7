/*
 * Gives the application one shared object for reading and writing user preferences. Most
 * preferences are stored through the TMEPSettings singleton as booleans, integers or strings under
 * a section and a key, each with a default that applies when nothing is stored. Most boolean
 * getters and setters come in pairs that use the same section and key, so a value written by a
 * setter is what the matching getter reads. Most folder getters read a stored path, fall back to
 * the start or program folder when that folder does not exist, and expand environment variables
 * only when asked. A few paths and an analytics id also go through TRegistry, and the auto-save
 * interval is cached in the instance after its first read.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AccountsManagerTypesUnit;
using AccountsManagerUnit;
using AkRegUnit;
using AnnualReportTypesUnit;
using AppDBReadWriteUnit;
using AppParametersUnit;
using AptaClientUnit;
using AptaQueryManagerUnit;
using AssetOrDebtRowAttributeUnit;
using AuditAppRes.Properties;
using AuditAppUnit.Units;
using AuditBasicUnit;
using AuditLogicUnit;
using AuditLogicUnit.Types;
using AuditTaskUnit;
using AuditUtilsParamUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using DbRecordDefUnit;
using DelfApiUnit;
using DelfModelManagerUnit;
using DelfModelManagerUnit.Units;
using DelphiMruListUnit;
using DocumentGeneratorUnit;
using ExportServiceWebBugFix;
using ExternalDocumentUnit;
using FileNameComposerUnit;
using FormUtilsUnit;
using InfoConfigUnit;
using LicenseUnit;
using LogNetUnit;
using MAPINETLib;
using MefUtilsUnit;
using CYVEVIA.Localization;
using Cyvevia.Security.SSO;
using Cyvevia.Utils.Exchange.Net2;
using CYVEVIACommonTypesUnit;
using CYVEVIASettingsUnit;
using CyveviaUiTypesUnit;
using CyveviaDotNetConversion;
using CyveviaExchangeParseUnit;
using CyveviaSystemTypes;
using CyveviaSystemUtils;
using NJQueryManagerUnit;
using NJServerConnectionUnit.Units;
using PostKodeRowAttributeUnit;
using ReportGeneratorUnit;
using SimpleCheckoutAppUnit;
using SimpleCheckoutTypesUnit;
using SruRowAttributeUnit;
using StorageUtils;
using StructuredInfo_sveUnit;
using SynkDefsUnit;
using SystemSettingsUnit;
using TemplateManagementUnit;
using tiTigerConnectionUnit;
using tiTigerConnectionUnit.Units;
using TigerConnectionUnit;
using TigerConnectionUnit.Units;
using TransactionTypesUnit;
using VersionValidationUnit;
using WorkPageUnit;
using WorkpageRowAttributeUnit;
using XmlDefUnit;

namespace OptionsUnit
{
	/// <summary>
	/// Provides a common place to access user options.
	/// </summary>
	[Elrevia.Delphi.TUnitName("OptionsUnit")]
	public partial class TOptions
	{
		/// <summary>
		/// The single shared instance, created on first use by GetInstance.
		/// </summary>
		internal static TOptions FInstance;
		/// <summary>
		/// Cached auto-save interval in minutes. -1 means it has not been read yet, so
		/// GetAutoStoreMin loads it from settings. The constructor sets it to -1, and
		/// SetAutoStoreMin overwrites it with the value just written.
		/// </summary>
		internal int FAutoSaveIni;
		/// <summary>
		/// Maps each conversion type to the key name that GetYearConvTask and SetYearConvTask use
		/// under YearConvSection, so the getter and setter for one type always share one key. A
		/// value outside the twelve listed cases throws, and the message shows that value as a
		/// signed byte number.
		/// </summary>
		internal string ConversionIDRegistryLabel(TConvType ConvType)
		{
			switch(ConvType)
			{
				case TConvType.ctEmptSign: 
					return "CnvEmptSign";
				case TConvType.ctEmptAccRef: 
					return "CnvEmptAccRef";
				case TConvType.ctEmptCheckL: 
					return "CnvEmptCheckL";
				case TConvType.ctUpdCheckL: 
					return "CnvUpdCheckL";
				case TConvType.ctUpdAudStep: 
					return "CnvUpdAudStep";
				case TConvType.ctUpdTempl: 
					return "CnvUpdTempl";
				case TConvType.ctEmptPL5: 
					return "CnvEmptPL5";
				case TConvType.ctEmptIRisc: 
					return "CnvEmptIRisc";
				case TConvType.ctRinseExtDoc: 
					return "CnvRinseExtDoc";
				case TConvType.ctCreatePDF: 
					return "CnvCreatePDF";
				case TConvType.ctLockFile: 
					return "CnvLockFile";
				case TConvType.ctRinseLYExtDoc: 
					return "CnvRinseLYExtDoc";
				default: 
					throw new Exception("Internal error: ConversionIDRegistryLabel called with unknown parameter "  + SysUtils.IntToStr((sbyte) ConvType) + "");
			}
		}
		
		/// <summary>
		/// Takes the application's default file name format, stores it as the current composer
		/// setting, and returns it. GetFileNameComposer calls this when no composer string is
		/// stored, so the first such read also writes the default into settings.
		/// </summary>
		internal TFileNameFormat ReadOldComposerRegistryPropertiesIfExists()
		{
			TFileNameFormat Result = default(TFileNameFormat);
			Result = AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.DefaultFileNameComposer();
			
			SetFileNameComposer(Result);
			return Result;
		}
		
		/// <summary>
		/// If PathStr does not name an existing folder, this logs an error naming Logtext and both
		/// folders, then replaces PathStr with the program folder. The program folder itself is not
		/// checked. An existing folder is left unchanged and nothing is logged.
		/// </summary>
		internal void ResultDontExists(ref string PathStr, string Logtext)
		{
			if(!SysUtils.DirectoryExists(PathStr))
			{
				TLog.Msg(TLog.LogFactory.Audit, "{998701c0-acd8-416d-bd3b-f3d20e2f435c}", TLogLevel.llState, TLogType.ltError, Logtext + " - " + PathStr + " does not exists, take ProgramPath - " + TMEPGlobal.GetInstance().ProgramPath + "");
				PathStr = TMEPGlobal.GetInstance().ProgramPath;
			}
		}

		public TOptions()
		{
			// Marks the auto-save cache as unread, so the first GetAutoStoreMin goes to settings.
			FAutoSaveIni = -1;
		}

		/// <summary>
		/// Returns the shared instance and creates it on the first call. Every later call returns
		/// the same object, so all callers share the FAutoSaveIni cache.
		/// </summary>
		public static TOptions GetInstance()
		{
			if( FInstance == null )
				FInstance = new TOptions();
			return FInstance;
		}
		/// <summary>
		/// Get/Set options
		/// </summary>
		//----------------Autostore-min-------------------------------
		public void SetAutoStoreMin(uint Value)
		{
			// Saves the settings object's VersionNr before writing the section version number and
			// puts it back afterwards. After this method the VersionNr property holds the same
			// value it had before the call.
			string StoredVersionNr = TMEPSettings.GetInstance().VersionNr;
			TMEPSettings.GetInstance().WriteVersionNr("Application", false);
			TMEPSettings.GetInstance().WriteInteger("Application", "AutoSaveMinutes", (int) Value, false);
			TMEPSettings.GetInstance().VersionNr = StoredVersionNr;
			// Updates the cache so the next GetAutoStoreMin returns the new value without reading
			// settings. In the default unchecked context a Value above int.MaxValue wraps when
			// cast: 4294967295 becomes -1, which GetAutoStoreMin treats as unread and reloads.
			FAutoSaveIni = (int) Value;
		}
		
		public uint GetAutoStoreMin()
		{
			uint Result = 0;
			// Settings are read only while the cache holds -1, with 15 minutes as the default when
			// nothing is stored. A stored negative number other than -1 wraps in the cast to uint,
			// so -2 gives 4294967294.
			if(FAutoSaveIni == -1)
				FAutoSaveIni = TMEPSettings.GetInstance().ReadInteger("Application", "AutoSaveMinutes", X: 15, VersionCheck: false);
			Result = (uint) FAutoSaveIni;
			return Result;
		}
		//------------------------Behörighetsstyrning klientregister-------------------------------
		
		public bool GetUseKlientRegister()
		{
			return TMEPSettings.GetInstance().ReadBool("KlientRegister", "UseKlientRegister", X: false, VersionCheck: false);
		}
		
		public void SetUseKlientRegister(bool Checkbox)
		{
			// Writes the section version number before the flag, as the path setters also do.
			TMEPSettings.GetInstance().WriteVersionNr("KlientRegister", false);
			TMEPSettings.GetInstance().WriteBool("KlientRegister", "UseKlientRegister", X: Checkbox, VersionCheck: false);
		}
		//------------------------BackupFil-------------------------------
		
		public bool GetUseBackupFile()
		{
			// The default is true, so this option is on until false is stored. The setter below
			// writes no section version number.
			return TMEPSettings.GetInstance().ReadBool("UseBackupFile", "UseBackupFile", X: true, VersionCheck: false);
		}
		
		public void SetUseBackupFile(bool Checkbox)
		{
			TMEPSettings.GetInstance().WriteBool("UseBackupFile", "UseBackupFile", X: Checkbox, VersionCheck: false);
		}
		//----------------Byt default font------------------------------
		
		public bool GetChangeFont()
		{
			return TMEPSettings.GetInstance().ReadBool("ChangeFont", "ChangeFont", X: false, VersionCheck: false);
		}
		
		public void SetChangeFont(bool Checkbox)
		{
			TMEPSettings.GetInstance().WriteBool("ChangeFont", "ChangeFont", X: Checkbox, VersionCheck: false);
		}
		//----------Visa träd i expandat läge------------------------
		
		public bool GetTreeExpanded()
		{
			return TMEPSettings.GetInstance().ReadBool("TreeView", "TreeExpanded", X: true, VersionCheck: false);
		}
		
		public void SetTreeExpanded(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("TreeView", "TreeExpanded", X: CheckBox, VersionCheck: false);
		}
		//------------Se efter nya versioner vid programstart--------------
		
		public bool GetCheckForUpdatesAtStartUp()
		{
			return TMEPSettings.GetInstance().ReadBool("Update", "Show updates", X: true, VersionCheck: false);
		}
		
		public void SetCheckForUpdatesAtStartUp(bool Value)
		{
			TMEPSettings.GetInstance().WriteBool("Update", "Show updates", X: Value, VersionCheck: false);
		}
		//------------Visa som textruta i gransknigsbladet------------------
		
		public bool GetIfHelptext()
		{
			// Like several options below, this one is stored under a section and a key with
			// different names. Getter and setter must keep the same pair, or stored choices are no
			// longer found.
			return TMEPSettings.GetInstance().ReadBool("UseHelpTextYes", "UseHelpTextNo", X: false, VersionCheck: false);
		}
		
		public void SetIfHelpText(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UseHelpTextYes", "UseHelpTextNo", X: CheckBox, VersionCheck: false);
		}
		//---------------Visa som graf i gransknigsbladet-------------------
		
		public bool GetIfGraphs()
		{
			return TMEPSettings.GetInstance().ReadBool("UseGraphsYes", "UseGraphsNo", X: false, VersionCheck: false);
		}
		
		public void SetIfGraphs(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UseGraphsYes", "UseGraphsNo", X: CheckBox, VersionCheck: false);
		}
		//--------------Visa specificerade kontonr i gransknigsbladet---------------------------
		
		public bool GetAccountSpec()
		{
			return TMEPSettings.GetInstance().ReadBool("UseAccountSpecYes", "UseAccountSpecNo", X: false, VersionCheck: false);
		}
		
		public void SetAccountSpec(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UseAccountSpecYes", "UseAccountSpecNo", X: CheckBox, VersionCheck: false);
		}
		//----------Visa alla sidbrytningar------------
		
		public bool GetIfPageBreaks()
		{
			bool Result = false;
			// The overrule key is checked first. When it is true, the result is true whatever
			// UsePageBreakNo holds; only when it is false or missing does the ordinary key decide.
			// Example: overrule true and ordinary false gives true.
			Result = TMEPSettings.GetInstance().ReadBool("UsePageBreakYes", "UsePageBreakOverrule", X: false, VersionCheck: false);
			if(!Result)
				Result = TMEPSettings.GetInstance().ReadBool("UsePageBreakYes", "UsePageBreakNo", X: false, VersionCheck: false);
			return Result;
		}
		
		public void SetIfPageBreaks(bool CheckBox)
		{
			// Writes only the ordinary key, so while the overrule key is true this setting does
			// not change what GetIfPageBreaks returns.
			TMEPSettings.GetInstance().WriteBool("UsePageBreakYes", "UsePageBreakNo", X: CheckBox, VersionCheck: false);
		}
		
		public void SetIfPageBreaksOverrule(bool CheckBox)
		{
			// Writes the key that GetIfPageBreaks checks first. Setting it to false hands the
			// decision back to the ordinary key.
			TMEPSettings.GetInstance().WriteBool("UsePageBreakYes", "UsePageBreakOverrule", X: CheckBox, VersionCheck: false);
		}
		//-------------Visa undre marginal på utskivbara sidor-------------------
		
		public bool GetIfPrintFooter()
		{
			return TMEPSettings.GetInstance().ReadBool("UsePrintFooterYes", "UsePrintFooterNo", X: true, VersionCheck: false);
		}
		
		public void SetIfPrintFooter(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UsePrintFooterYes", "UsePrintFooterNo", X: CheckBox, VersionCheck: false);
		}
		//----------------Visa hjälptexter i arbetspappren------------
		
		public bool GetIncludeHelpTextWorkpaper()
		{
			return TMEPSettings.GetInstance().ReadBool("HelpTextWorkpaperSection", "IncludeHelpTextWorkpaper", X: true, VersionCheck: false);
		}
		
		public void SetIncludeHelpTextWorkpaper(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("HelpTextWorkpaperSection", "IncludeHelpTextWorkpaper", X: CheckBox, VersionCheck: false);
		}
		//--------------Writing backup file with client-----------------
		
		public bool GetSaveBackupfileWithClient()
		{
			return TMEPSettings.GetInstance().ReadBool("SaveBackupfileSection", "UseSaveBackupfileWithClient", X: false, VersionCheck: false);
		}
		
		public void SetSaveBackupfileWithClient(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("SaveBackupfileSection", "UseSaveBackupfileWithClient", X: CheckBox, VersionCheck: false);
		}
		//--------------Ska vi stora ikoner i CyveviaMenu------------------
		
		public bool GetUseLargeIkon()
		{
			return TMEPSettings.GetInstance().ReadBool("LargeIkons", "UseLargeIkons", X: true, VersionCheck: false);
		}
		
		public void SetUseLargeIkon(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("LargeIkons", "UseLargeIkons", X: CheckBox, VersionCheck: false);
		}
		//---------------Ska vi överföra flera år----------------------
		
		public bool GetMultYearTransfer()
		{
			return TMEPSettings.GetInstance().ReadBool("MultYearTransfer", "UseMultYearTransfer", X: true, VersionCheck: false);
		}
		
		public void SetMultYearTransfer(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("MultYearTransfer", "UseMultYearTransfer", X: CheckBox, VersionCheck: false);
		}
		//---------------antal senast öppnade filer-----------------
		
		public byte GetNumberOfLastOpenFiles()
		{
			// The recent-file count is held by the recent-file list handler, not by TMEPSettings.
			// This getter and its setter read and change that handler's Maximum directly.
			return TMruListHandler.Instance.Maximum;
		}
		
		public void SetNumberOfLastOpenFiles(byte Value)
		{
			TMruListHandler.Instance.Maximum = Value;
		}
		//------------------Porpertie för Sekvensbyte-----
		
		public ushort GetSekvens()
		{
			// The stored integer is narrowed to ushort, so in the default unchecked context 65536
			// would come back as 0. The default is 0 when nothing is stored.
			return (ushort) TMEPSettings.GetInstance().ReadInteger("SequenceSection", "SequenceMode", X: 0, VersionCheck: false);
		}
		
		public void SetSekvens(ushort enSekvens)
		{
			TMEPSettings.GetInstance().WriteVersionNr("SequenceSection", false);
			TMEPSettings.GetInstance().WriteInteger("SequenceSection", "SequenceMode", enSekvens, false);
		}
		//---------Viktigt Ska Grundtecknas Visas Eller Ej----------
		
		public bool GetIfBasisSign()
		{
			// The five sign and reference options from here on all default to true, so each reads
			// as on until false is stored.
			return TMEPSettings.GetInstance().ReadBool("UseBasisSign", "UseBasisSignNo", X: true, VersionCheck: false);
		}
		
		public void SetIfBasisSign(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UseBasisSign", "UseBasisSignNo", X: CheckBox, VersionCheck: false);
		}
		//------------Viktigt Ska Planeringstecknas Visas Eller Ej------
		
		public bool GetIfPlanningSign()
		{
			return TMEPSettings.GetInstance().ReadBool("UsePlanningSign", "UsePlanningSignNo", X: true, VersionCheck: false);
		}
		
		public void SetIfPlanningSign(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UsePlanningSign", "UsePlanningSignNo", X: CheckBox, VersionCheck: false);
		}
		//--------Viktigt Ska Processtecknas Visas Eller Ej--------
		
		public bool GetIfProcessSign()
		{
			return TMEPSettings.GetInstance().ReadBool("UseProcessSign", "UseProcessSignNo", X: true, VersionCheck: false);
		}
		
		public void SetIfProcessSign(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UseProcessSign", "UseProcessSignNo", X: CheckBox, VersionCheck: false);
		}
		//------Viktigt Ska Slutsatstecknas Visas Eller Ej---------
		
		public bool GetIfConclusionSign()
		{
			return TMEPSettings.GetInstance().ReadBool("UseConclusionSign", "UseConclusionSignNo", X: true, VersionCheck: false);
		}
		
		public void SetIfConclusionSign(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UseConclusionSign", "UseConclusionSignNo", X: CheckBox, VersionCheck: false);
		}
		//------Viktigt Ska Referenstecknas Visas Eller Ej------------
		
		public bool GetIfReference()
		{
			return TMEPSettings.GetInstance().ReadBool("UseReference", "UseBasisReferenceNo", X: true, VersionCheck: false);
		}
		
		public void SetIfReference(bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("UseReference", "UseBasisReferenceNo", X: CheckBox, VersionCheck: false);
		}
		//-----Användning av års konvertering-------
		
		public bool GetYearConvTask(TConvType ConvType)
		{
			// The key comes from ConversionIDRegistryLabel and the default from the application's
			// per-type default. An unknown conversion type therefore throws before any read.
			return TMEPSettings.GetInstance().ReadBool("YearConvSection", ConversionIDRegistryLabel(ConvType), X: AuditAppUnit.Units.AuditAppUnit.AuditApp.AppUtils.ConversionIDRegistryDefaultV(ConvType), VersionCheck: false);
		}
		
		public void SetYearConvTask(TConvType ConvType, bool CheckBox)
		{
			TMEPSettings.GetInstance().WriteBool("YearConvSection", ConversionIDRegistryLabel(ConvType), X: CheckBox, VersionCheck: false);
		}
		//------Top frame maximiserat eller ej----------
		
		public bool GetMaxTopFrame()
		{
			// Defaults to true when nothing is stored.
			return TMEPSettings.GetInstance().ReadBool("Top Frame", "Max TopFrame", X: true, VersionCheck: false);
		}
		
		public void SetMaxTopFrame(bool Value)
		{
			TMEPSettings.GetInstance().WriteBool("Top Frame", "Max TopFrame", X: Value, VersionCheck: false);
		}
		//------Get current work path (start path or programdir if startpath not exists)----------
		
		public string GetPathThatExist()
		{
			// Uses the start folder when it exists; otherwise it returns the program folder
			// without checking that one. Many path getters use this as their default when nothing
			// is stored.
			string Result = null;
			Result = TMEPGlobal.GetInstance().StartPath;
			if(!SysUtils.DirectoryExists(Result))
				Result = TMEPGlobal.GetInstance().ProgramPath;
			return Result;
		}
		//-------------path to autostore files --------
		
		public string GetAutoStorePath()
		{
			// The AutoStore needs to be done on the client
			// folder, since the server isn't supposed to know about
			// the file unless it is stored to the server
			return TFileUtils.GetTempPath("AutoStoreFiles", true);
		}
		//-------------------------backup path-----------------------
		
		public string GetBackupPath(bool Expand)
		{
			string Result = "";
			string SavePath = "";
			try
			{
				// The save path is the default backup folder. If building it throws,
				// GetPathThatExist supplies the start or program folder instead. Expand is passed
				// on, so with Expand true the default is already expanded.
				SavePath = this.GetSavePath(Expand);
			}
			catch(Exception)
			{
				SavePath = GetPathThatExist();
			}
			// A stored value takes precedence over the default. Either value is then checked and
			// replaced by the program folder if it does not exist.
			Result = TMEPSettings.GetInstance().ReadString("Paths", "BackupFilePath", SavePath, false);
			ResultDontExists(ref Result, "BackupPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetBackupPath([In] string BackupPath)
		{
			// Writes the path both through TRegistry under a Paths key and through TMEPSettings.
			// The key is opened with creation allowed. If it still cannot be opened, the registry
			// write is skipped, but the TMEPSettings write below still happens.
			TRegistry CyveviaRegistry = new TRegistry();
			try
			{
				if(CyveviaRegistry.OpenKey("Paths", true))
				{
					try
					{
						CyveviaRegistry.WriteString("BackupFilePath", BackupPath);
					}
					finally
					{
						// CloseKey runs only for a key that opened. Free runs in every case, even
						// when a write throws.
						CyveviaRegistry.CloseKey();
					}
				}
			}
			finally
			{
				CyveviaRegistry.Free();
			}
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "BackupFilePath", BackupPath, false);
		}
		//-------------------------backupshare path-----------------------
		
		public string GetBackupPath2(bool Expand)
		{
			// Same steps as GetBackupPath, but for the share folder key, with BackupPath2 as the
			// log label.
			string Result = "";
			string SavePath = "";
			try
			{
				SavePath = this.GetSavePath(Expand);
			}
			catch(Exception)
			{
				SavePath = GetPathThatExist();
			}
			Result = TMEPSettings.GetInstance().ReadString("Paths", "BackupShareFilePath", SavePath, false);
			ResultDontExists(ref Result, "BackupPath2");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetBackupPath2([In] string BackupPath)
		{
			// Unlike SetBackupPath, this writes only to TMEPSettings.
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "BackupShareFilePath", BackupPath, false);
		}
		//-------------------------save path-----------------------
		
		public string GetSavePath(bool Expand, bool ForceNetworkPath)
		{
			string Result = "";
			// Three sources are tried in order. With the web server connection online, the result
			// is the user's application data folder. With the network server online and simple
			// checkout in the coAlfaTestDummy state, it is the checkout folder. Otherwise it is
			// the stored Save path, defaulting to the start folder. ForceNetworkPath skips the
			// first two, and the null checks run before each property access because && stops at
			// the first false.
			if(TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger != null && TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == tiTigerConnectionUnit.TServerState.WebOnline && !ForceNetworkPath)
				Result = TFileUtils.GetSpecialFolder((byte) TFileUtils.mgSpecialFolders.AppData);
			else if(tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger != null && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.ServerState == tiTigerConnectionUnit.TServerState.NetOnline && AuditAppUnit.Units.AuditAppUnit.AuditApp != null && AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.State == TSimpleCheckoutState.coAlfaTestDummy && !ForceNetworkPath)
				Result = AuditAppUnit.Units.AuditAppUnit.AuditApp.SimpleCheckoutManager.GetCheckoutFolder(true);
			else
				Result = TMEPSettings.GetInstance().ReadString("Paths", "Save", TMEPGlobal.GetInstance().StartPath, false);
			// Every branch, including the special folders, is checked for existence and falls back
			// to the program folder.
			ResultDontExists(ref Result, "SavePath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		/*overload*/ public string GetSavePath(bool Expand)
		{
			// Callers that do not pass ForceNetworkPath get the connection-dependent choice.
			return GetSavePath(Expand, false);
			//use default parameter
		}
		
		public void SetSavePath([In] string SavePath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "Save", SavePath, false);
		}
		//-------------------------SIE export path-----------------------
		
		public string GetSIEPath(bool Expand)
		{
			string Result = "";
			// Defaults to the start or program folder. The SIE, balance import, templates,
			// external templates and PDF export getters all follow this read, check, expand order.
			Result = TMEPSettings.GetInstance().ReadString("Paths", "SIE", GetPathThatExist(), false);
			ResultDontExists(ref Result, "SIEPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetSIEPath([In] string SIEPath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "SIE", SIEPath, false);
		}
		//-------------------------balance import path-----------------------
		
		public string GetBalanceImportPath(bool Expand)
		{
			string Result = "";
			Result = TMEPSettings.GetInstance().ReadString("Paths", "BalanceImport", GetPathThatExist(), false);
			ResultDontExists(ref Result, "BalanceImportPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		//-------------------------Bokslut import path-----------------------
		
		public string GetBokslutImportPath(bool Expand)
		{
			//Get bokslut export path from the shared common settings
			string Result = null;
			TRegistry CyveviaRegistry = null;
			// The TMEPSettings value is read first as the fallback. A BkExport value in the shared
			// registry key, when present, replaces it.
			Result = TMEPSettings.GetInstance().ReadString("Paths", "BokslutImport", GetPathThatExist(), false);
			CyveviaRegistry = new TRegistry();
			try
			{
				// The key is opened without creation, so a missing key leaves the TMEPSettings
				// value in place.
				if(CyveviaRegistry.OpenKey("Software\\Renbenor Juridik\\Common settings\\Paths", false))
				{
					try
					{
						if(CyveviaRegistry.ValueExists("BkExport"))
							Result = CyveviaRegistry.ReadString("BkExport");
					}
					finally
					{
						CyveviaRegistry.CloseKey();
					}
				}
			}
			finally
			{
				CyveviaRegistry.Free();
			}
			ResultDontExists(ref Result, "BokslutImportPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetBokslutImportPath([In] string BokslutImportPath)
		{
			TRegistry CyveviaRegistry = new TRegistry();
			try
			{
				// Here the key is opened with creation allowed. The same path is also written to
				// TMEPSettings, so the getter finds it in either store.
				if(CyveviaRegistry.OpenKey("Software\\Renbenor Juridik\\Common settings\\Paths", true))
				{
					try
					{
						CyveviaRegistry.WriteString("BkExport", BokslutImportPath);
					}
					finally
					{
						CyveviaRegistry.CloseKey();
					}
				}
			}
			finally
			{
				CyveviaRegistry.Free();
			}
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "BokslutImport", BokslutImportPath, false);
		}
		//-------------------------Compact import path-----------------------
		
		public string GetCompactImportPath(bool Expand)
		{
			string Result = "";
			Result = TMEPSettings.GetInstance().ReadString("Paths", "CompactImport", GetPathThatExist(), false);
			//we do not want warning if not exist, since the path is for support person
			//and could be an invalid path if locked by ok
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			// Returned without the existence check and program-folder fallback that the other path
			// getters apply.
			return Result;
		}
		
		public void SetCompactImportPath([In] string CompactImportPath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "CompactImport", CompactImportPath, false);
		}
		//-------------------------templates import path-----------------------
		
		public string GetTemplatesPath(bool Expand)
		{
			string Result = "";
			Result = TMEPSettings.GetInstance().ReadString("Paths", "Templates", GetPathThatExist(), false);
			ResultDontExists(ref Result, "TemplatesPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetTemplatesPath([In] string TemplatesPath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "Templates", TemplatesPath, false);
		}
		//-------------------------external templates import path-----------------------
		
		public string GetExternalTemplatePath(bool Expand)
		{
			string Result = "";
			Result = TMEPSettings.GetInstance().ReadString("Paths", "ExternalTemplates", GetPathThatExist(), false);
			ResultDontExists(ref Result, "ExternalTemplatePath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetExternalTemplatesPath([In] string TemplatesPath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "ExternalTemplates", TemplatesPath, false);
		}
		//-------------------------pdf export path-----------------------
		
		public string GetPDFExportPath(bool Expand)
		{
			string Result = "";
			Result = TMEPSettings.GetInstance().ReadString("Paths", "PDFExport", GetPathThatExist(), false);
			ResultDontExists(ref Result, "PDFExportPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetPDFExportPath([In] string PDFExportPath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "PDFExport", PDFExportPath, false);
		}
		//------------------Orginallistimport path-------
		// Vi byter standardpath till progampath (r8.1.1)
		
		public string GetTextImportPath(bool Expand)
		{
			string Result = "";
			Result = TMEPSettings.GetInstance().ReadString("Paths", "TextImport", TMEPGlobal.GetInstance().ProgramPath, false);
			ResultDontExists(ref Result, "TextImportPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetTextImportPath([In] string TextImportPath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "TextImport", TextImportPath, false);
		}
		//-------------------------header and footer path-----------------------
		
		public string GetAttachmentPath(bool Expand)
		{
			string Result = "";
			string SavePath = "";
			try
			{
				// If GetSavePath throws, the fallback here is the program folder itself, not
				// GetPathThatExist as in the backup getters.
				SavePath = this.GetSavePath(Expand);
			}
			catch(Exception)
			{
				SavePath = TMEPGlobal.GetInstance().ProgramPath;
			}
			Result = TMEPSettings.GetInstance().ReadString("Paths", "AttachmentPath", SavePath, false);
			ResultDontExists(ref Result, "AttachmentPath");
			if(Expand)
				TFileUtils.ExpandEnvironmentVariable(ref Result);
			return Result;
		}
		
		public void SetAttachmentPath([In] string AttachmentPath)
		{
			TMEPSettings.GetInstance().WriteVersionNr("Paths", false);
			TMEPSettings.GetInstance().WriteString("Paths", "AttachmentPath", AttachmentPath, false);
		}
		//--------Filnamnskomponering--------
		
		public TFileNameFormat GetFileNameComposer()
		{
			TFileNameFormat Result = default(TFileNameFormat);
			// An empty stored string means no composer has been saved yet, and the default is then
			// created and stored.
			string FnComposerStr = TMEPSettings.GetInstance().ReadString("FileNameComposerSection", "FileNameComposer", "", VersionCheck: false);
			if(SysUtils.CompareStr(FnComposerStr, "") == 0)
				Result = ReadOldComposerRegistryPropertiesIfExists();
			else
				Result = TFileNameComposer.String_to_TFileNameFormat(FnComposerStr);
			return Result;
		}
		
		public void SetFileNameComposer(TFileNameFormat FileNameFormat)
		{
			string Value = TFileNameComposer.TFileNameFormat_to_String(FileNameFormat);
			TMEPSettings.GetInstance().WriteString("FileNameComposerSection", "FileNameComposer", Value, VersionCheck: false);
		}
		
		public string GetAnalytic_UserId()
		{
			TRegistry CyveviaRegistry = new TRegistry();
			string Result = default(string);
			try
			{
				// The analytics key is opened with creation allowed. If opening still fails,
				// nothing is read or written and the method returns null.
				if(CyveviaRegistry.OpenKey("Software\\Rallara Informatik\\Common settings\\Analytics", true))
				{
					try
					{
						// The first call that finds no Id value creates and stores a new GUID.
						// Later calls return that stored value, so the id stays the same across
						// runs.
						if(CyveviaRegistry.ValueExists("Id"))
							Result = CyveviaRegistry.ReadString("Id");
						else
						{
							//create guid
							string guidStr = TAuditBasic.CreateGUID(false);
							CyveviaRegistry.WriteString("Id", guidStr);
							Result = guidStr;
						}
					}
					finally
					{
						CyveviaRegistry.CloseKey();
					}
				}
			}
			finally
			{
				CyveviaRegistry.Free();
			}
			return Result;
		}

		public void Free()
		{
			// Free and the class-information methods below all delegate to TObjectHelper, passing
			// either this instance or the given class reference.
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
		public Elrevia.Delphi.ObjectClassRef ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string ClassName(ObjectClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ClassNameIs(ObjectClassRef Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		[return: Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi.ObjectClassRef))]
		public static Elrevia.Delphi.ObjectClassRef ClassParent(ObjectClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Type ClassInfo(ObjectClassRef Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static bool InheritsFrom(ObjectClassRef Self, Elrevia.Delphi.ObjectClassRef AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(ObjectClassRef Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(4u)]
		public static string MethodName(ObjectClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref  object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
