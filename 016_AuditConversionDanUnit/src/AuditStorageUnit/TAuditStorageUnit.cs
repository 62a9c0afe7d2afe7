/*
 * Holds one audit data file's state and gives the rest of the program typed access to the file's
 * model managers. Most managers are fetched through StorageUnit.InsertModelManager, and the Init*
 * hooks wire each manager's callbacks back into this object. Financial-year events from the years
 * manager are mirrored into CompData, and the manager reads the years back from CompData through
 * the count and per-index callbacks. Metadata is kept as string nodes under a "metadata" node of
 * the model tree. Year conversion asks to save, locks the file, closes views, creates the next
 * year and then clears the file name. Init must be called after the constructor to build the model
 * tree.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AuditStorageUnit
{
	[Elrevia.Delphi.TUnitNameAttribute("AuditStorageUnit")]
	public partial class TAuditStorageUnit : BaseAppStorageUnit.TBaseAppStorageUnit, TaStatementUnit.IAppData
	{
		#region Published properties

		internal bool FAutoWriteFailed;
		/// <summary>
		/// Created once, in InitAccountRowModelManager, with NoOfYearInMAccL years, and shared with
		/// every account row model manager. Dispose sets it to null only after base.Dispose has
		/// run.
		/// </summary>
		internal MainAccountListUnit.IMainAccountList FMainAccountList;
		/// <summary>
		/// Set by Init and also created lazily by GetPostAccountList with the same arguments, so it
		/// is available whether or not Init has run.
		/// </summary>
		internal AccountUnit.IPostAccountList FPostAccountList;
		/// <summary>
		/// Created and loaded from SelectionQueries.xml on first use by
		/// GetAptaSelectionQueriesHandler. Dispose frees it.
		/// </summary>
		internal ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler FAptaSelectionQueriesHandler;
		/// <summary>
		/// Set to true by the constructor, by Init and by every ModelManagerChanged call. The
		/// property exposes it so other code can read and reset it.
		/// </summary>
		internal bool FUpdatedTreeStatusNeeded;
		/// <summary>
		/// Set to 6 by the constructor and exposed read-only through NoOfYearInMAccL. It is passed
		/// as the year count when the main account list is created.
		/// </summary>
		internal int FNoOfYearInMAccL;
		internal bool FCheckedOut;
		internal KeyRatioListOfKeyRatioGroupsUnitSVE.TLSKeyRatioValueSVE FLSKeyRatioValueSVE;
		/// <summary>
		/// Filled by Init with a TCalculation and a TShareSummation bound to this object, and
		/// released in Dispose through FreeAndNil.
		/// </summary>
		internal Elrevia.Vcl.TInterfaceList FCalculationList;
		internal WpItemMdTreeBuilderInterfaceUnit.IWpItemMdTreeBuilder FWpItemMdTreeBuilder;
		internal MvNavigationTreeUnit.IUserControlHandler FUserControlHandler;
		/// <summary>
		/// ConvertYear clears both lock fields after it has locked the file, so that a second
		/// conversion goes through the lock step again.
		/// </summary>
		internal bool FUserHasLockedFile;
		internal string FUserHasLockedFileDate;
		internal string FLastVisitedPost;
		#endregion

		#region Published methods
		/// <summary>
		/// Each model-manager getter in this form passes the manager's class instance to
		/// StorageUnit.InsertModelManager and casts the result to the concrete type. Every property
		/// read goes through the getter again.
		/// </summary>
		internal FinancialYearsManagerUnit.TFinancialYearsManager GetFinancialYears() { return (FinancialYearsManagerUnit.TFinancialYearsManager)StorageUnit.InsertModelManager(FinancialYearsManagerUnit.TFinancialYearsManager.FinancialYearsManagerClass.Instance); }
		/// <summary>
		/// Data row managers are keyed only by statement id. The visual row getters below add a
		/// second key: the User* getters use "default", and the unprefixed ones use "keyratio".
		/// InitRowManager gives key ratio settings only to the "keyratio" pair.
		/// </summary>
		internal AccountRows.TDataRowManager GetIncomeStatementDataRowManager() { return AccountRowModelManager.InsertRowManager("IncomeStatement"); }
		internal AccountRows.TDataRowManager GetBalanceSheetDataRowManager() { return AccountRowModelManager.InsertRowManager("BalanceSheet"); }
		internal AccountVisualRows.TVisualRowManager GetUserIncomeStatementVisualRowManager() { return AccountRowModelManager.InsertVisualRowManager("IncomeStatement", "default"); }
		internal AccountVisualRows.TVisualRowManager GetUserBalanceSheetVisualRowManager() { return AccountRowModelManager.InsertVisualRowManager("BalanceSheet", "default"); }
		internal AccountVisualRows.TVisualRowManager GetIncomeStatementVisualRowManager() { return AccountRowModelManager.InsertVisualRowManager("IncomeStatement", "keyratio"); }
		internal AccountVisualRows.TVisualRowManager GetBalanceSheetVisualRowManager() { return AccountRowModelManager.InsertVisualRowManager("BalanceSheet", "keyratio"); }
		internal AccountRowModelManagerUnit.TAccountRowModelManager GetAccountRowModelManager() { return (AccountRowModelManagerUnit.TAccountRowModelManager)StorageUnit.InsertModelManager(AccountRowModelManagerUnit.TAccountRowModelManager.AccountRowModelManagerClass.Instance); }
		/// <summary>
		/// The concrete TAccountsManager is returned through the IAccountsManager interface.
		/// StopObservers and StartObservers in ConvertYear are called on this value.
		/// </summary>
		internal AccountsManagerInterfaceUnit.IAccountsManager GetAccountsManager() { return (AccountsManagerUnit.TAccountsManager)StorageUnit.InsertModelManager(AccountsManagerUnit.TAccountsManager.AccountsManagerClass.Instance); }
		internal AptaQueryManagerUnit.TAptaQueryManager GetAptaQueryManager() { return (AptaQueryManagerUnit.TAptaQueryManager)StorageUnit.InsertModelManager(AptaQueryManagerUnit.TAptaQueryManager.AptaQueryManagerClass.Instance); }
		internal ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler GetAptaSelectionQueriesHandler()
		{
			// The handler is created on first call and then loaded. In system template mode the
			// file comes from the templates path; otherwise it comes from the program path. Both
			// use the file name SelectionQueries.xml.
			if (FAptaSelectionQueriesHandler == null)
			{
				FAptaSelectionQueriesHandler = new ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler();
				// The template branch loads through the property. Because the field has just been
				// assigned and is not null, the property returns that same handler.
				if (AuditAppUnit.Units.AuditAppUnit.AuditApp.IsSystemTemplateMode)
					AptaSelectionQueriesHandler.LoadFromFile(RePaths.Units.RePaths.GetTemplatesPath(true) + "SelectionQueries.xml");
				else
					FAptaSelectionQueriesHandler.LoadFromFile(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "SelectionQueries.xml");
			}
			return FAptaSelectionQueriesHandler;
		}
		internal AuditKeyRatioUnit.TAuditKeyRatioManager GetAuditKeyRatioManager() { return AuditManager.AuditKeyRatioManager; }
		internal AuditModelManagerUnit.TAuditModelManager GetAuditModelManager() { return (AuditModelManagerUnit.TAuditModelManager)StorageUnit.InsertModelManager(AuditModelManagerUnit.TAuditModelManager.AuditModelManagerClass.Instance); }
		internal KeyRatioModelManagerClassUnit.TKeyRatioModelManager GetKeyRatioManager() { return (KeyRatioModelManagerClassUnit.TKeyRatioModelManager)StorageUnit.InsertModelManager(KeyRatioModelManagerClassUnit.TKeyRatioModelManager.KeyRatioModelManagerClass.Instance); }
		internal TaQueryManagerUnit.TTaQueryManager GetTaQueryManager() { return (TaQueryManagerUnit.TTaQueryManager)StorageUnit.InsertModelManager(TaQueryManagerUnit.TTaQueryManager.TaQueryManagerClass.Instance); }
		internal uint GetLanguageID() { return AuditManager.LanguageID; }
		internal string GetLocalLanguage() { return AuditManager.LocalLanguage; }
		internal MvModelUnit.TModelManager GetModelManager() { return AuditManager.ModelManager; }
		/// <summary>
		/// Installed as ModelManager.OnChanged by Init and removed in Dispose. Any model change
		/// marks the file as changed and asks for the tree status to be refreshed.
		/// </summary>
		internal void ModelManagerChanged(MvModelUnit.TModelManager Manager)
		{
			AnythingChanged = true;
			UpdatedTreeStatusNeeded = true;
		}
		/// <summary>
		/// Installed as ModelManager.OnManagerLoaded by Init. It takes the metaclass of
		/// AuditApp.Cnv and calls its conversion host's RunCnvFile with this storage unit and both
		/// version strings.
		/// </summary>
		internal void ModelManagerManagerLoaded(MvModelUnit.TModelManager sender, string AppVersion, string FileAppVersion)
		{
			(Elrevia.Delphi.Units.System.GetMetaFromObject(AuditAppUnit.Units.AuditAppUnit.AuditApp.Cnv) as AuditConversionUnit.TAuditConversion.ConversionHost).RunCnvFile(this, AppVersion, FileAppVersion);
		}
		internal CountrySpecificBaseUnit.TBaseCountrySpecific GetCountrySpecific() { return AuditManager.CountrySpecific; }
		internal AccountUnit.IPostAccountList GetPostAccountList()
		{
			// The same constructor arguments as in Init: a balance-sheet post list with the mstHD
			// merge type.
			if (FPostAccountList == null)
				FPostAccountList = new AccountUnit.TPostAccountList(this, true, AccountUnit.TMergeShowType.mstHD, AccountUnit.TPostType.ptBalanceSheet);
			return FPostAccountList;
		}
		internal WordProcessorModelManagerUnit.TWordProcessorModelManager GetWpModelManager() { return (WordProcessorModelManagerUnit.TWordProcessorModelManager)StorageUnit.InsertModelManager(WordProcessorModelManagerUnit.TWordProcessorModelManager.WordProcessorModelManagerClass.Instance); }
		internal ReMultiUser.TAccessManager GetAccessManager() { return AuditManager.AccessManager; }
		internal ExternalDocumentUnit.TExternalDocumentManager GetExternalDocumentManager() { return (ExternalDocumentUnit.TExternalDocumentManager)StorageUnit.InsertModelManager(ExternalDocumentUnit.TExternalDocumentManager.ExternalDocumentManagerClass.Instance); }
		internal string GetFileName()
		{
			// Returns an empty string when either the storage unit or its file storage is missing.
			// Callers such as InitWrite treat that as "no name yet".
			if (StorageUnit != null && StorageUnit.FileStorage != null)
				return StorageUnit.FileStorage.FileName;
			return "";
		}
		internal void SetFileName([System.Runtime.InteropServices.In]string Value)
		{
			// When there is no file storage, the value is dropped without any error.
			if (StorageUnit != null && StorageUnit.FileStorage != null)
				StorageUnit.FileStorage.FileName = Value;
		}
		internal CustomRuntimeVisualRows.TCustomSummation OnGetSummationObj([System.Runtime.InteropServices.In]string DataId, [System.Runtime.InteropServices.In]string VisualId)
		{
			// The choice is made by ordinal, case-sensitive comparison of DataId; VisualId is not
			// consulted. For example "BalanceSheet" gives a TBalanceSheetSummation, while
			// "balancesheet" or any other id gives null.
			if (string.CompareOrdinal(DataId, "IncomeStatement") == 0)
				return new AccountRowManagerSummation.TIncomeStatementSummation();
			else if (string.CompareOrdinal(DataId, "BalanceSheet") == 0)
				return new AccountRowManagerSummation.TBalanceSheetSummation();
			else
				return null;
		}
		internal void OnRowManagerCreated(AccountRowModelManagerUnit.TAccountRowModelManager Sender, CustomDataRows.TCustomDataRowManager aRowManager)
		{
			// Registered through InitAccountRowModelManager. Each new data row manager then
			// reports CHANGED commands to RowManagerNotification, which can set AnythingChanged.
			aRowManager.AddObserver(new CustomDataRows.TRowManagerNotification(RowManagerNotification));
		}
		internal void OnVisualRowManagerCreated(AccountRowModelManagerUnit.TAccountRowModelManager Sender, CustomVisualRows.TCustomVisualRowManager aRowManager)
		{
			// The observer is attached first, so a later TEMPLATEOPENED on this manager also
			// reaches InitRowManager. InitRowManager then sets up the new manager at once.
			aRowManager.AddObserver(new CustomVisualRows.TVisualRowManagerNotification(VisualRowManagerNotification));
			InitRowManager(aRowManager);
		}
		internal void OnFinancialYearsEvent(FinancialYearsManagerUnit.TFinancialYearsManager Sender, FinancialYearsManagerUnit.TFinancialYearsEventCommand Command, FinancialYearsManagerUnit.TFinancialYearsEventData Data)
		{
			switch (Command)
			{
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEAR_ADDED: // Financial year added
					AddFinancialYear(Data.FinancialYear.GetStartDate(), Data.FinancialYear.GetEndDate());
					break;
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEAR_CHANGED: // Financial year changed
					// An edited year is found in CompData by its old dates and overwritten with
					// the new ones. FINANCIALYEAR_SETACTIVE takes the same route.
					ChangeFinancialYear(Data.FinancialYear.GetStartDate(), Data.FinancialYear.GetEndDate(), Data.OldFinancialYear.GetStartDate(), Data.OldFinancialYear.GetEndDate());
					break;
				// No action is taken here when all years change.
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEAR_ALLCHANGED: // All finanical years changed
					break;
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEAR_DELETED: // Financial year deleted
					DeleteFinancialYear(Data.FinancialYear.GetStartDate(), Data.FinancialYear.GetEndDate());
					break;
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEARORPERIOD_NEW: // New financial year or period
					// A new year or period is handed straight to CompData, together with this
					// storage unit.
					CompDataUnit.TCompData.NewFinancialYear(this, Data.FinancialYear.GetStartDate(), Data.FinancialYear.GetEndDate());
					break;
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEARORPERIOD_PRENEW: // Pre new period
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.PERIOD_PRENEW: // Pre new new
					// Both pre-new commands share one call. NewPeriod is true only for
					// PERIOD_PRENEW.
					PreNewFinancialYearOrPeriod(Data.FinancialYear.GetStartDate(), Data.FinancialYear.GetEndDate(), Command == FinancialYearsManagerUnit.TFinancialYearsEventCommand.PERIOD_PRENEW);
					break;
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEARORPERIOD_POSTNEW: // Post new period
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.PERIOD_POSTNEW: // Post new period
					// Both post-new commands share one call. NewPeriod is true only for
					// PERIOD_POSTNEW, and PostNewFinancialYearOrPeriod then runs the year
					// conversion.
					PostNewFinancialYearOrPeriod(Data.FinancialYear.GetStartDate(), Data.FinancialYear.GetEndDate(), Command == FinancialYearsManagerUnit.TFinancialYearsEventCommand.PERIOD_POSTNEW);
					break;
				case FinancialYearsManagerUnit.TFinancialYearsEventCommand.FINANCIALYEAR_SETACTIVE: // Current financial year
					ChangeFinancialYear(Data.FinancialYear.GetStartDate(), Data.FinancialYear.GetEndDate(), Data.OldFinancialYear.GetStartDate(), Data.OldFinancialYear.GetEndDate());
					break;
			}
		}
		internal string OnGetRowManagerPaths()
		{
			// Installed as the row model manager's template-path callback, so row templates are
			// looked up in the program path.
			return CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath;
		}
		internal int GetFinancialYearsCount(FinancialYearsManagerUnit.TFinancialYearsManager aManager)
		{
			// Installed as OnGetFinancialYearsCount. The manager argument is not used, and the
			// count always comes from CompData.
			return CompDataUnit.TCompData.GetFinancialYearCount(this);
		}
		internal void GetFinancialYear(FinancialYearsManagerUnit.TFinancialYearsManager aManager, [System.Runtime.InteropServices.In]int Index, [Elrevia.Delphi.TDate]ref TDateTime StartDate, [Elrevia.Delphi.TDate]ref TDateTime EndDate)
		{
			// The manager asks with a 0-based Index, but CompData numbers years from 1, hence the
			// +1. For example, Index 0 reads CompData year 1 and Index 2 reads year 3.
			StartDate = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(this, (Index + 1));
			EndDate = CompDataUnit.TCompData.GetEndFinancialYearTDateTime(this, (Index + 1));
		}
		internal void AddFinancialYear([System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime StartDate, [System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime EndDate)
		{
			// A new year normally goes to slot Count+1. The exception is a file with one slot that
			// holds no year: that slot is overwritten instead. For example, a count of 1 with year
			// 1 unset writes slot 1, while a count of 3 writes slot 4. The accounts manager then
			// gets the same year only if it has none with exactly these dates, so the year is not
			// duplicated there.
			int Index = CompDataUnit.TCompData.GetFinancialYearCount(this);
			if ((Index == 1) && (!CompDataUnit.TCompData.IsFinancialYear(this, 1)))
			{
				CompDataUnit.TCompData.SetFinancialYear(this, StartDate, EndDate, Index);
			}
			else
			{
				CompDataUnit.TCompData.SetFinancialYear(this, StartDate, EndDate, (Index + 1));
			}
			// the accounts manager keeps the file's years too (the imports read them there)
			if (AMUtilitiesUnit.TAMUtilities.GetFinancialYearByDates(StartDate, EndDate, AccountsManager) == null)
				AccountsManager.ClearAndNewFinancialYear(null, StartDate, EndDate);
		}
		internal void ChangeFinancialYear([System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime NewStartDate, [System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime NewEndDate, [System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime OldStartDate, [System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime OldEndDate)
		{
			// The year is found by its old dates. If it is not found and both old dates are zero
			// (that is, there was no previous year), slot 1 is written. In any other not-found
			// case nothing changes.
			int Index = CompDataUnit.TCompData.FindFinancialYearIndex(this, OldStartDate, OldEndDate);
			if (Index >= 1)
			{
				CompDataUnit.TCompData.SetFinancialYear(this, NewStartDate, NewEndDate, Index);
			}
			else if ((OldStartDate == (TDateTime)0) && (OldEndDate == (TDateTime)0))
			{
				CompDataUnit.TCompData.SetFinancialYear(this, NewStartDate, NewEndDate, 1);
			}
		}
		internal void DeleteFinancialYear([System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime StartDate, [System.Runtime.InteropServices.In] [Elrevia.Delphi.TDate]TDateTime EndDate)
		{
			// The CompData slot is located by the exact start and end date pair, and that index is
			// deleted.
			int Index = CompDataUnit.TCompData.FindFinancialYearIndex(this, StartDate, EndDate);
			CompDataUnit.TCompData.DeleteFinancialYear(this, Index);
		}
		internal void PreNewFinancialYearOrPeriod([Elrevia.Delphi.TDate]TDateTime NewStartDate, [Elrevia.Delphi.TDate]TDateTime NewEndDate, bool NewPeriod)
		{
		}
		internal void PostNewFinancialYearOrPeriod([Elrevia.Delphi.TDate]TDateTime NewStartDate, [Elrevia.Delphi.TDate]TDateTime NewEndDate, bool NewPeriod)
		{
			// Runs after the years manager has created the new year or period, and converts this
			// storage's data to the new dates through AuditApp.Cnv.
			AuditAppUnit.Units.AuditAppUnit.AuditApp.Cnv.ConvertFinancialYear(this, NewStartDate, NewEndDate);
		}
		internal void RowManagerNotification([System.Runtime.InteropServices.In]CustomDataRows.TRowManagerCommand aCommand, Object aData)
		{
			// Only a CHANGED command from a manager whose Changed flag is set marks the file as
			// changed. This handler never clears AnythingChanged.
			if (aCommand == CustomDataRows.TRowManagerCommand.CHANGED)
			{
				if (((CustomDataRows.TCustomDataRowManager)aData).Changed)
					AnythingChanged = true;
			}
		}
		internal void VisualRowManagerNotification(CustomVisualRows.TVisualRowManagerCommand aCommand, CustomVisualRows.TCustomVisualRow aData)
		{
			// Opening a template on a visual row's manager repeats InitRowManager, so the key
			// ratio setting and the visible columns are set again for that manager.
			if (aCommand == CustomVisualRows.TVisualRowManagerCommand.TEMPLATEOPENED)
				InitRowManager((AccountVisualRows.TVisualRowManager)aData.RowManager);
		}
		internal void InitRowManager(CustomVisualRows.TCustomVisualRowManager RowManager)
		{
			if (RowManager != null)
			{
				// FindModelManager is used here instead of the getter, so no account row model
				// manager is created just for this check. If none exists, the key ratio setting is
				// skipped.
				AccountRowModelManagerUnit.TAccountRowModelManager RowModelManager = (AccountRowModelManagerUnit.TAccountRowModelManager)StorageUnit.FindModelManager(AccountRowModelManagerUnit.TAccountRowModelManager.AccountRowModelManagerClass.Instance);
				if (RowModelManager != null)
					if (RowManager.Equals(RowModelManager.FindVisualRowManager("IncomeStatement", "keyratio")) ||
						RowManager.Equals(RowModelManager.FindVisualRowManager("BalanceSheet", "keyratio")))
					{
						// The setting is looked up by this id. If it is missing, a new
						// TKeyRatioRowAttributeSetting is added. Either way it is then pointed at
						// KeyRatioManager.
						RowAttributeUnit.IRowAttributeSetting Attribute = RowManager.AttributeSettings.get_Setting("{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}");
						if (Attribute == null)
						{
							Attribute = new KeyRatioRowAttributeUnit.TKeyRatioRowAttributeSetting();
							RowManager.AttributeSettings.AddSetting(Attribute);
						}
						((KeyRatioRowAttributeUnit.TKeyRatioRowAttributeSetting)Attribute.GetInstance()).SetKeyRatioModelManager(KeyRatioManager);
					}
			}
			// The second id in this list is the same one used for the key ratio attribute setting
			// above.
			RowManager.SetVisibleColumns(new string[] { "{2E18B8B9-020A-41D6-9B21-E5068E55B934}", "{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}", "{B003E1C4-D67C-489E-B0C0-477FAEF26FBB}" }, true);
			HideRowManagerColumns(RowManager);
		}
		/// <param name="RowManager"></param>
		internal void HideRowManagerColumns(CustomVisualRows.TCustomVisualRowManager RowManager)
		{
			int i;
			CustomVisualRows.TColumnInfo CI;
			int _to = (RowManager.ColumnsInfo.Count - 1);
			for (i = 0; i <= _to; i++)
			{
				CI = (CustomVisualRows.TColumnInfo)RowManager.ColumnsInfo.get_Items(i);
				CI.Visible = CI.Visible;
			}
		}
		/// <summary>
		/// These accessors pass straight through to AuditManager, so this object itself stores none
		/// of these values.
		/// </summary>
		internal TiClientInfoUnit.TTiClientInfo GetClientInfo() { return AuditManager.ClientInfo; }
		internal bool GetAskKlient() { return AuditManager.AskKlient; }
		internal void SetAskKlient([System.Runtime.InteropServices.In]bool Value) { AuditManager.AskKlient = Value; }
		internal void SetClientInfo([System.Runtime.InteropServices.In]TiClientInfoUnit.TTiClientInfo Value) { AuditManager.ClientInfo = Value; }
		internal bool GetAddToClient() { return AuditManager.AddToClient; }
		internal string GetTigerFilePath() { return AuditManager.TigerFilePath; }
		internal void SetAddToClient([System.Runtime.InteropServices.In]bool Value) { AuditManager.AddToClient = Value; }
		internal void SetTigerFilePath([System.Runtime.InteropServices.In]string Value) { AuditManager.TigerFilePath = Value; }
		internal bool GetIsBureauFile() { return AuditManager.IsBureauFile; }
		internal void SetIsBureauFile([System.Runtime.InteropServices.In]bool Value) { AuditManager.IsBureauFile = Value; }
		/// <summary>
		/// Convert the storeage to a specific year
		/// </summary>
		/// <param name="StartDate"></param>
		/// <param name="EndDate"></param>
		/// <returns></returns>
		internal bool ConvertYear(TDateTime StartDate, TDateTime EndDate)
		{
			// Result stays false unless the years manager actually creates the new year or period.
			bool Result = false;
			CYVEVIADateUnit.TCyveviaDate _StartDate = null;
			CYVEVIADateUnit.TCyveviaDate _EndDate = null;

			// A file with no financial years is not converted, and the method returns false.
			if (GetFinancialYears().Count > 0)
			{
				// Observers on the accounts manager are stopped for the whole conversion and
				// restarted in the finally block, even if a step throws.
				AccountsManager.StopObservers();
				try
				{
					bool ACanConvert = true;
					if ((StartDate == (TDateTime)0) || (EndDate == (TDateTime)0))
					{
						// User pressed New file or New year from menu
						if (UserHasLockedFile)
							ACanConvert = true;
						else if (AnythingChanged)
						{
							// There are three outcomes. Yes saves through AuditApp.WriteAll and
							// continues only if the save succeeded; No continues without saving;
							// Cancel stops the conversion. Any other result leaves ACanConvert
							// true.
							switch (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1322, "Indeværende regnskabsår er ikke gemt. Vil du gemme?", CYVEVIAMessagesUnit.TAskMsgBtn.amskType))
							{
								case CYVEVIAMessagesUnit.TAskMsgResult.amskYes:
									ACanConvert = AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, this, true);
									break;
								case CYVEVIAMessagesUnit.TAskMsgResult.amskNo:
									ACanConvert = true;
									break;
								case CYVEVIAMessagesUnit.TAskMsgResult.amskCancel:
									ACanConvert = false;
									break;
							}
						}
					}
					if (ACanConvert)
					{
						// The user's documentation PDF choice is asked for first, and the same
						// answer is passed both to the PDF step and to UserLockFile.
						NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf aAskResultNewYearDocumentationPdf = NewYearDocumentationPdfUnit.TNewYearDocumentationPdf.AskNewYearDocumentationPdf(NewYearDocumentationPdfUnit.TNewYearDocumentationPdf.PdfChoice.Instance);
						AuditConversionUnit.TAuditConversion.YearConvertCreatePDF(AuditConversionUnit.TAuditConversion.ConversionHost.Instance, aAskResultNewYearDocumentationPdf);

						// The file is locked only if the user has not locked it already, and a
						// success is logged. The two lock fields are cleared in both cases.
						if (!UserHasLockedFile)
							if (AuditAppUnit.Units.AuditAppUnit.AuditApp.UserLockFile(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, true, aAskResultNewYearDocumentationPdf))
								LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{BBF99E7E-55F9-4467-AE8C-B8FE45201B99}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditStorageUnit.ConvertYear - UserHasLockedFile");
						UserHasLockedFile = false;
						UserHasLockedFileDate = "";

						// All views are closed before the new year is created.
						ViewUtils.TViewUtils.CloseAllViews();
						// When either date is zero, both TCyveviaDate values stay null. The manager
						// then works out the next year or period itself.
						if ((StartDate != (TDateTime)0) && (EndDate != (TDateTime)0))
						{
							_StartDate = new CYVEVIADateUnit.TCyveviaDate();
							_StartDate.DelphiDateFactor = StartDate;
							_EndDate = new CYVEVIADateUnit.TCyveviaDate();
							_EndDate.DelphiDateFactor = EndDate;
						}
						// On success, the file is unlocked and its name cleared. An empty FileName
						// makes the next InitWrite return true (save as) and turn on the locking
						// file, so the converted year is saved under a new name.
						if (GetFinancialYears().NewFinancialYearOrPeriod(_StartDate, _EndDate))
						{
							try
							{
								// Errors from unlocking are swallowed, so a failed unlock does not
								// undo a conversion that already succeeded.
								UnlockFile();
							}
							catch (Exception)
							{
							}

							FileName = "";
							Result = true;
							// Only when the connection's ServerState is Loaded_Open is the
							// client's period id cleared and status ids -6, -37 and -38 set to -1.
							if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.ServerState == tiTigerConnectionUnit.TServerState.Loaded_Open)
							{
								ClientInfo.PeriodId = "";
								ClientInfo.SetStatusId(-6, -1);
								ClientInfo.SetStatusId(-37, -1);
								ClientInfo.SetStatusId(-38, -1);
							}
						}
					}
				}
				finally
				{
					// This runs on every path out of the try, including the Cancel path and
					// exceptions.
					AccountsManager.StartObservers();
				}
			}
			return Result;
		}
		internal bool GetIsBureauOperationClosed() { return AuditManager.IsBureauOperationClosed; }
		internal void SetIsBureauOperationClosed([System.Runtime.InteropServices.In]bool Value) { AuditManager.IsBureauOperationClosed = Value; }
		public TAuditStorageUnit()
		{
			// The constructor sets only defaults and the tree builder. The model tree, metadata
			// and calculation list are built later, in Init.
			FAutoWriteFailed = false;
			FUpdatedTreeStatusNeeded = true;
			FNoOfYearInMAccL = 6; //DefaultNoOfYearInAccL;
			FLSKeyRatioValueSVE = null;
			FCalculationList = null;
			FPostAccountList = null;
			FAptaSelectionQueriesHandler = null;
			// The factory receives this object while it is still being constructed.
			FWpItemMdTreeBuilder = AuditAppUnit.Units.AuditAppUnit.AuditApp.WpItemMdTreeBuilderFactory(this);
		}
		public override void Dispose()
		{
			// Disposed_ is set only after the try block completes. If any step throws, the closing
			// log line reads "Error" and Disposed_ stays false.
			if (!Disposed_)
			{
				KeyRatioModelManagerClassUnit.TKeyRatioModelManager ManagerKeyRatio;
				string Answer = "Error";
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{2F84BF32-96AB-4EE2-9E4A-A21650B66414}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditStorageUnit.Destroy start");
				try
				{
					// The model manager's events are unhooked first, so model changes during
					// teardown no longer call back into this object.
					ModelManager.OnChanged = null;
					ModelManager.OnManagerLoaded = null;
					FAptaSelectionQueriesHandler?.Free();
					ManagerKeyRatio = KeyRatioManager;
					// The key ratio event is removed only when both managers are present.
					if (ManagerKeyRatio != null && AuditKeyRatioManager != null)
						ManagerKeyRatio.RemoveExternalValuesEvent(AuditKeyRatioManager.BasKeyRatioEvent);
					FLSKeyRatioValueSVE?.Free();
					// FreeAndNil takes a reference to an object, so the field goes through a local
					// variable and the result is written back into it.
					object o = FCalculationList;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref o);
					FCalculationList = (Elrevia.Vcl.TInterfaceList)o;
					FPostAccountList = null;
					// FMainAccountList is cleared only after the base class has been disposed.
					base.Dispose();
					FMainAccountList = null;
					Answer = "Ok";
				}
				finally
				{
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{DA8D5065-BA26-4B6E-9927-0ABA72F68A03}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditStorageUnit.Destroy end [" + Answer + "]");
				}
				Disposed_ = true;
			}
		}
		public void Init()
		{
			// These hooks must be set before the model is built, so that changes made during Init
			// already reach ModelManagerChanged.
			ModelManager.OnChanged = ModelManagerChanged;
			ModelManager.OnManagerLoaded = ModelManagerManagerLoaded;
			// The "root" node must exist before InsertDefaultMetadata, which looks for "metadata"
			// under it.
			ModelManager.Model = new MvModelUnit.TMd("root");
			ModelManager.AddModel(ModelManager.Model, new MvModelUnit.TIntMd("language-id", "", CyveviaSystemTypes.TMEPGlobal.GetInstance().LocaleId));
			InsertDefaultMetadata(LocalLanguage);
			// Records the internal and visual version numbers of the application as the conversion
			// history, for example "New in 5 (visual 3)".
			SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdConversionHistory, "New in " + AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString() + " (visual " + AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Visual.ToString() + ")");

			//
			// Standard path
			//
			MvModelUnit.TMd Years_Model = ModelManager.AddModel(ModelManager.Model, new MvModelUnit.TIndLstMd("years"));
			// Builds a "years" indexed list holding one "year" node, then writes CompData slot 1
			// with empty dates.
			ModelManager.AddModel(Years_Model, new MvModelUnit.TMd("year"));
			CompDataUnit.TCompData.SetFinancialYear(this, "", "", 1);

			FCalculationList = new Elrevia.Vcl.TInterfaceList();
			FCalculationList.Add(new MvCalculationUnit.TCalculation(this));
			FCalculationList.Add(new MvCalculationUnit.TShareSummation(this));

			// Two synchronizers are created. The "keyratio" balance-sheet and income-statement
			// managers share the first, and the two "default" managers share the second.
			CustomVisualRows.ISyncronizeVisualRowManagers SyncronizeBalanceSheet = new SyncronizeVisualRowManagersUnit.TSyncronizeVisualRowManagers(null);
			BalanceSheetVisualRowManager.Syncronizer = SyncronizeBalanceSheet;
			IncomeStatementVisualRowManager.Syncronizer = SyncronizeBalanceSheet;

			CustomVisualRows.ISyncronizeVisualRowManagers SyncronizeIncomeStatement = new SyncronizeVisualRowManagersUnit.TSyncronizeVisualRowManagers(null);
			UserBalanceSheetVisualRowManager.Syncronizer = SyncronizeIncomeStatement;
			UserIncomeStatementVisualRowManager.Syncronizer = SyncronizeIncomeStatement;

			FPostAccountList = new AccountUnit.TPostAccountList(this, true, AccountUnit.TMergeShowType.mstHD, AccountUnit.TPostType.ptBalanceSheet);
			FUpdatedTreeStatusNeeded = true;
			// Called only for its effect of inserting the financial years manager.
			GetFinancialYears();
			AptaQueryManager.LoadTestQuestionsFromFile(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "AptaTestQuestions.xml");
			// The law type is reset to the language default, for example "DISA" for "DAN", "ISA"
			// for "SVE", and "" for any other language.
			SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUsedLawType, GetMetadataDefaultValue(LocalLanguage, BaseAppStorageUnit.TReMetaData.mdUsedLawType));
		}
		public bool ConvertYear()
		{
			// Follows the same steps as the dated ConvertYear, with three differences: it always
			// asks to save when there are changes (message 1321), it always lets the years manager
			// choose the next year, and it does not touch the client info.
			bool Result = false;
			if (GetFinancialYears().Count > 0)
			{
				AccountsManager.StopObservers();
				try
				{
					bool ACanConvert = true;
					if (UserHasLockedFile)
						ACanConvert = true;
					else if (AnythingChanged)
					{
						switch (CYVEVIAMessagesUnit.TMEPMessages.AskMsg(1321, "Indeværende regnskabsår er ikke gemt. Vil du gemme?", CYVEVIAMessagesUnit.TAskMsgBtn.amskType))
						{
							case CYVEVIAMessagesUnit.TAskMsgResult.amskYes:
								ACanConvert = AuditAppUnit.Units.AuditAppUnit.AuditApp.WriteAll(true, false, this, true);
								break;
							case CYVEVIAMessagesUnit.TAskMsgResult.amskNo:
								ACanConvert = true;
								break;
							case CYVEVIAMessagesUnit.TAskMsgResult.amskCancel:
								ACanConvert = false;
								break;
						}
					}
					if (ACanConvert)
					{
						NewYearDocumentationPdfUnit.TAskResultNewYearDocumentationPdf a = NewYearDocumentationPdfUnit.TNewYearDocumentationPdf.AskNewYearDocumentationPdf(NewYearDocumentationPdfUnit.TNewYearDocumentationPdf.PdfChoice.Instance);
						AuditConversionUnit.TAuditConversion.YearConvertCreatePDF(AuditConversionUnit.TAuditConversion.ConversionHost.Instance, a);

						if (!UserHasLockedFile)
							if (AuditAppUnit.Units.AuditAppUnit.AuditApp.UserLockFile(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, true, a))
								LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{BBF99E7E-55F9-4467-AE8C-B8FE45201B99}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditStorageUnit.ConvertYear - UserHasLockedFile");
						UserHasLockedFile = false;
						UserHasLockedFileDate = "";

						ViewUtils.TViewUtils.CloseAllViews();
						if (GetFinancialYears().NewFinancialYearOrPeriod(null, null))
						{
							try
							{
								UnlockFile();
							}
							catch (Exception)
							{
							}

							FileName = "";
							Result = true;
						}
					}
				}
				finally
				{
					AccountsManager.StartObservers();
				}
			}
			return Result;
		}
		public void NewPeriod()
		{
			// Zero dates make ConvertYear ask to save and let the years manager work out the next
			// year itself.
			NewPeriod((TDateTime)0, (TDateTime)0);
		}
		public void NewPeriod(TDateTime StartDate, TDateTime EndDate)
		{
			string s = "TAuditStorageUnit.NewPeriod start " + Elrevia.Vcl.Units.SysUtils.DateToStr(StartDate) + " - " + Elrevia.Vcl.Units.SysUtils.DateToStr(EndDate);
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{CEA38290-0024-4D8D-AF08-CC616547BE24}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, s);

			// Conversion runs on the application's active storage unit, not necessarily on this
			// object. On success, the template guide is run for a new financial year and the
			// navigation view goes back to its default page.
			if (AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.ConvertYear(StartDate, EndDate))
			{
				TemplateGuideFormDanUnit.Units.TemplateGuideFormDanUnit.ExecTemplateGuide(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit, false, TemplateGuideTypeUnit.TCalledFromType.cftNewFinancialYear, "");
				NavigationViewInterface.TNavigationViewServices.NavigationView.SetDefaultPage();
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{1B3B2AD2-A7D2-4D61-965A-B7E2F643AE74}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TAuditStorageUnit.NewPeriod  end");
		}
		/// <summary>
		/// Passing null makes the overload below create a fresh TDataProvider.
		/// </summary>
		public DataProviderInterfaceUnit.IDataProvider GetDataProvider() { return GetDataProvider(null); }
		public string GetActiveChartOfAccounts() { return GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts); }
		public DataProviderInterfaceUnit.IDataProvider GetDataProvider(DataProviderInterfaceUnit.IDataProvider DataProvider)
		{
			DataProviderInterfaceUnit.IDataProvider Result;
			if (DataProvider != null)
				Result = DataProvider;
			else
				Result = new DataProviderUnit.TDataProvider();
			// The three items are added under an empty key. When a provider is passed in, the
			// items are appended to it and that same instance is returned.
			Result.Add("", new MvDataProviderItemUnit.TMvDataProviderItem(ModelManager));
			Result.Add("", new NaAddressHandlerUnit.TNaAddr(this));
			Result.Add("", new ARM_DataProviderItem.TARM_DataProviderItem(this));
			return Result;
		}
		public DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager GetDgdModelManager() { return (DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)StorageUnit.InsertModelManager(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager.DocumentGeneratorModelManagerClass.Instance); }
		#endregion

		#region Published properties
		/// <summary>
		/// The properties in these regions call their getters on every read, so the
		/// InsertModelManager-backed ones go through StorageUnit on each access.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public uint LanguageID { get { return GetLanguageID(); } }
		[System.ComponentModel.Browsable(false)]
		public string LocalLanguage { get { return GetLocalLanguage(); } }
		[System.ComponentModel.Browsable(false)]
		public AuditModelManagerUnit.TAuditModelManager AuditManager { get { return GetAuditModelManager(); } }
		[System.ComponentModel.Browsable(false)]
		public MvModelUnit.TModelManager ModelManager { get { return GetModelManager(); } }
		/// <summary>
		/// Get the current tree model starting after the first model which is "Root"
		/// AutoCreate - if the tree does not exist - let it be created.
		/// </summary>
		/// <param name="AutoCreate"></param>
		/// <returns></returns>
		public MvNavigationTreeUnit.TItemMd GetTreeModel([System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(true)] bool AutoCreate)
		{
			// Forwarded to AuditManager. AutoCreate defaults to true.
			return AuditManager.GetTreeModel(AutoCreate);
		}
		/// <summary>
		/// Insert the default tree model
		/// </summary>
		public void InsertTreeModel()
		{
			AuditManager.InsertTreeModel();
		}
		[System.ComponentModel.Browsable(false)]
		public AccountsManagerInterfaceUnit.IAccountsManager AccountsManager { get { return GetAccountsManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AccountRowModelManagerUnit.TAccountRowModelManager AccountRowModelManager { get { return GetAccountRowModelManager(); } }
		[System.ComponentModel.Browsable(false)]
		public MainAccountListUnit.IMainAccountList MainAccountList { get { return FMainAccountList; } set { FMainAccountList = value; } }
		[System.ComponentModel.Browsable(false)]
		public AccountUnit.IPostAccountList PostAccountList { get { return GetPostAccountList(); } }
		[System.ComponentModel.Browsable(false)]
		public KeyRatioModelManagerClassUnit.TKeyRatioModelManager KeyRatioManager { get { return GetKeyRatioManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AuditKeyRatioUnit.TAuditKeyRatioManager AuditKeyRatioManager { get { return GetAuditKeyRatioManager(); } }
		[System.ComponentModel.Browsable(false)]
		public ExternalDocumentUnit.TExternalDocumentManager ExternalDocumentManager { get { return GetExternalDocumentManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AccountRows.TDataRowManager IncomeStatementDataRowManager { get { return GetIncomeStatementDataRowManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AccountRows.TDataRowManager BalanceSheetDataRowManager { get { return GetBalanceSheetDataRowManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AccountVisualRows.TVisualRowManager UserIncomeStatementVisualRowManager { get { return GetUserIncomeStatementVisualRowManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AccountVisualRows.TVisualRowManager UserBalanceSheetVisualRowManager { get { return GetUserBalanceSheetVisualRowManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AccountVisualRows.TVisualRowManager IncomeStatementVisualRowManager { get { return GetIncomeStatementVisualRowManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AccountVisualRows.TVisualRowManager BalanceSheetVisualRowManager { get { return GetBalanceSheetVisualRowManager(); } }
		[System.ComponentModel.Browsable(false)]
		public TaQueryManagerUnit.TTaQueryManager TaQueryManager { get { return GetTaQueryManager(); } }
		[System.ComponentModel.Browsable(false)]
		public AptaQueryManagerUnit.TAptaQueryManager AptaQueryManager { get { return GetAptaQueryManager(); } }
		[System.ComponentModel.Browsable(false)]
		public ReAptaSelectionTypeUnit.TAptaSelectionQueriesHandler AptaSelectionQueriesHandler { get { return GetAptaSelectionQueriesHandler(); } }
		[System.ComponentModel.Browsable(false)]
		public ReMultiUser.TAccessManager AccessManager { get { return GetAccessManager(); } }
		[System.ComponentModel.Browsable(false)]
		public FinancialYearsManagerUnit.TFinancialYearsManager FinancialYears { get { return GetFinancialYears(); } }

		#endregion

		#region Published methods
		public MvModelUnit.ModelNode GetMetadataModel()
		{
			// Returns null until Init or InsertDefaultMetadata has created the metadata node.
			return ModelManager.Model.FindModel("metadata", false);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="MetaData"></param>
		/// <returns></returns>
		public string GetMetadataVariableName(BaseAppStorageUnit.TReMetaData MetaData)
		{
			// Maps a metadata kind to its node name. Kinds not listed here, such as
			// mdUseAptaDocPossibleOnInFinancialYear, get null.
			string Result = default(string);
			switch (MetaData)
			{
				case BaseAppStorageUnit.TReMetaData.mdChartOfAccounts:
					Result = "chart-of-accounts";
					break;
				case BaseAppStorageUnit.TReMetaData.mdLetterToBoardIndex:
					Result = "letter-to-board-index";
					break;
				case BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Company:
					Result = "chart-of-accounts-company";
					break;
				case BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Filter:
					Result = "chart-of-accounts-filter";
					break;
				case BaseAppStorageUnit.TReMetaData.mdLastOwnReportOptions:
					Result = "last-own-report-options";
					break;
				case BaseAppStorageUnit.TReMetaData.mdUsedLawType:
					Result = "used-law-type";
					break;
				case BaseAppStorageUnit.TReMetaData.mdConversionHistory:
					Result = "conversion-history";
					break;
				case BaseAppStorageUnit.TReMetaData.mdRemTemplateOptions:
					Result = "rem-template-options";
					break;
				case BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription:
					Result = "accountsmanager-description";
					break;
				case BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName:
					Result = "accountsmanager-template-name";
					break;
				case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName:
					Result = "auditstep-template-name";
					break;
				case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName:
					Result = "auditstep-template-file-name";
					break;
				case BaseAppStorageUnit.TReMetaData.mdWWSystemFile:
					Result = "wwsystem-file";
					break;
			}
			return Result;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="MetaData"></param>
		/// <returns></returns>
		public MvModelUnit.TStrMd GetMetadataVariable(BaseAppStorageUnit.TReMetaData MetaData)
		{
			MvModelUnit.ModelNode Md;
			MvModelUnit.TStrMd Result = default(MvModelUnit.TStrMd);
			// Returns null when there is no metadata node or no node with the mapped name. Any
			// node that is found is cast to TStrMd.
			Md = GetMetadataModel();
			if (Md != null)
				Result = (MvModelUnit.TStrMd)Md.FindModel(GetMetadataVariableName(MetaData), false);
			return Result;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="LocalLanguage"></param>
		public void InsertDefaultMetadata([System.Runtime.InteropServices.In]string LocalLanguage)
		{
			//
			// Set metadata
			//
			MvModelUnit.ModelNode _Metadata = ModelManager.Model.FindModel("metadata", false);
			// The metadata node is created if it is missing. Then each enum value whose node is
			// not found gets a new string node with its language default, while existing values
			// are kept.
			if (_Metadata == null)
				_Metadata = ModelManager.Model.AddModel(new MvModelUnit.TMd("metadata"), true);
			var metadataEnumerator = Enum.GetValues(typeof(BaseAppStorageUnit.TReMetaData));
			foreach (BaseAppStorageUnit.TReMetaData MetaData in metadataEnumerator)
			{
				if (_Metadata.FindModel(GetMetadataVariableName(MetaData), false) == null)
					_Metadata.AddModel(new MvModelUnit.TStrMd(GetMetadataVariableName(MetaData), GetMetadataDefaultValue(LocalLanguage, MetaData)), true);
			}
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="LocalLanguage"></param>
		/// <param name="MetaData"></param>
		/// <returns></returns>
		public string GetMetadataDefaultValue([System.Runtime.InteropServices.In]string LocalLanguage, BaseAppStorageUnit.TReMetaData MetaData)
		{
			// Two kinds return a fixed value for every language: mdLetterToBoardIndex gives "1"
			// and mdUseAptaDocPossibleOnInFinancialYear gives "F". The rest depend on
			// LocalLanguage, compared without regard to case, and fall back to "".
			string Result = "";

			switch (MetaData)
			{
				case BaseAppStorageUnit.TReMetaData.mdLetterToBoardIndex:
					Result = "1";
					return Result;
				case BaseAppStorageUnit.TReMetaData.mdUseAptaDocPossibleOnInFinancialYear:
					Result = "F";
					return Result;
			}

			if (MetaData == BaseAppStorageUnit.TReMetaData.mdUsedLawType)
			{
				Result = "";
			}

			// For "NOR" the chart is "NS4102" in all cases. The filter-related defaults, however,
			// are applied only while the file's current chart filter is empty, so the result
			// depends on the file's state. For example, with an empty filter
			// mdChartOfAccounts_Filter gives "NoteCompanyType=AS".
			if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(LocalLanguage, "NOR"))
			{
				if (MetaData == BaseAppStorageUnit.TReMetaData.mdChartOfAccounts)
					Result = "NS4102";
				if (string.IsNullOrEmpty(GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Filter)))
				{
					switch (MetaData)
					{
						case BaseAppStorageUnit.TReMetaData.mdChartOfAccounts_Filter:
							Result = "NoteCompanyType=AS";
							break;
						case BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName:
							Result = "";
							break;
						case BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription:
							Result = "";
							break;
						case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName:
							Result = "";
							break;
						case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName:
							Result = "";
							break;
						case BaseAppStorageUnit.TReMetaData.mdWWSystemFile:
							Result = "";
							break;
					}
				}
			}
			else if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(LocalLanguage, "SVE"))
			{
				switch (MetaData)
				{
					case BaseAppStorageUnit.TReMetaData.mdChartOfAccounts:
						Result = "{49CA4231-9E8F-4146-BFDB-3D2636DDB83B}";
						break;
					case BaseAppStorageUnit.TReMetaData.mdUsedLawType:
						Result = "ISA";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdWWSystemFile:
						Result = "";
						break;
				}
			}
			else if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(LocalLanguage, "DAN"))
			{
				switch (MetaData)
				{
					case BaseAppStorageUnit.TReMetaData.mdChartOfAccounts:
						Result = "{EBF2996E-9054-451D-B9DC-DF1B48886C00}";
						break;
					case BaseAppStorageUnit.TReMetaData.mdUsedLawType:
						Result = "DISA";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateName:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdAuditStepTemplateFileName:
						Result = "";
						break;
					case BaseAppStorageUnit.TReMetaData.mdWWSystemFile:
						Result = "";
						break;
				}
			}

			return Result;
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="MetaData"></param>
		/// <returns></returns>
		public string GetMetadataValue(BaseAppStorageUnit.TReMetaData MetaData)
		{
			// A missing node and an empty value both come back as "", so callers cannot tell the
			// two apart.
			MvModelUnit.TStrMd Md = GetMetadataVariable(MetaData);
			if (Md != null)
				return Md.Value;

			return "";
		}
		/// <summary>
		/// 
		/// </summary>
		/// <param name="MetaData"></param>
		/// <param name="Value"></param>
		public void SetMetadataValue(BaseAppStorageUnit.TReMetaData MetaData, [System.Runtime.InteropServices.In]string Value)
		{
			// When the node does not exist the value is dropped, so values set before
			// InsertDefaultMetadata has run are lost.
			MvModelUnit.TStrMd Md = GetMetadataVariable(MetaData);
			if (Md != null)
			{
				Md.Value = Value;
			}
		}
		/// <summary>
		/// To be able to use LockingFile, after a "Save as" operation
		/// </summary>
		public void UnlockFile()
		{
			// Releases the save file under the current FileName. InitWrite calls this before it
			// changes the name.
			StorageUnit.FileStorage.CloseSaveFile(FileName);
		}
		/// <summary>
		/// 
		/// </summary>
		public void LockFile()
		{
			// Reopens the save file under the current FileName.
			StorageUnit.FileStorage.OpenSaveFile(FileName);
		}
		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public bool AutoWrite()
		{
			StorageTypes.TWriteSettings WriteSettings;
			Exception e;
			bool Result = true;
			// The MRU flag and the changed state are saved here and restored in finally, so an
			// autosave does not add to the recent-files list and does not mark the file as saved.
			bool OldAddToMRUOnSave = StorageUnit.FileStorage.Options.AddToMRUOnSave;
			bool OldAnythingChanged = StorageUnit.GetAnythingChanged();

			WriteSettings = new StorageTypes.TWriteSettings();
			string AutoFileName = default(string);
			try
			{
				WriteSettings.AutoSaveInProgress = true;
				StorageUnit.FileStorage.Options.AddToMRUOnSave = false;
				try
				{
					// The target path is built from the storage unit's Id. The file name is logged
					// at state level once AutoSave returns.
					AutoFileName = AuditAppUnit.TAuditApp.GetAutoStoreFilePathMask(StorageUnit.Id, false);
					StorageUnit.FileStorage.AutoSave(StorageUnit, AutoFileName, WriteSettings);

					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{3D41F711-2FDE-4460-A71C-2041F6CC0816}", LogNetUnit.TLogLevel.llState, LogNetUnit.TLogType.ltInfo, AutoFileName);
				}
				catch (Exception exception)
				{
					// Save errors are logged as critical and reported through a false result
					// instead of being rethrown.
					e = exception;
					Result = false;
					//
					// Save internal error
					//
					String InternalError = "AutoSave:\"" + AutoFileName + "\" [" + (e.GetType().Name) + "] [" + e.Message + "]";
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{FFB8E164-7D98-443C-8049-6013497315C0}", LogNetUnit.TLogLevel.llCritical, LogNetUnit.TLogType.ltError, InternalError);
				}
			}
			finally
			{
				WriteSettings.Free();
				StorageUnit.FileStorage.Options.AddToMRUOnSave = OldAddToMRUOnSave;
				StorageUnit.SetAnythingChanged(OldAnythingChanged);
			}
			return Result;
		}
		public bool WriteAll(bool SaveAs, bool Template, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool AskKlient)
		{
			StorageTypes.TWriteSettings WriteSettings;
			bool SaveAs_ = false;
			bool Result = false;

			// The matching Init* step decides whether a save-as is needed, and it runs before the
			// try block, so Done* is not reached if it throws.
			WriteSettings = new StorageTypes.TWriteSettings();
			if (Template)
				SaveAs_ = InitWriteTemplate(SaveAs, WriteSettings);
			else
				SaveAs_ = InitWrite(SaveAs, AskKlient, WriteSettings);
			try
			{
				// AnythingChanged is reset only after a successful save. On failure the file stays
				// marked as changed.
				if (StorageUnit.FileStorage.Save(StorageUnit, WriteSettings, SaveAs_))
				{
					if (OptionsUnit.TOptions.GetInstance().GetSaveBackupfileWithClient())
					{
						// When backups with the client are enabled, the saved file is copied with
						// ".wka" replaced by ".~wk", for example "a.wka" becoming "a.~wk". Errors
						// from the copy are ignored.
						string NewFileName = Elrevia.Vcl.Units.SysUtils.StringReplace(StorageUnit.FileStorage.FileName, ".wka", ".~wk", Elrevia.Vcl.TReplaceFlags.rfReplaceAll);
						try
						{
							Elrevia.Vcl.Units.Windows.CopyFile(StorageUnit.FileStorage.FileName, NewFileName, false);
						}
						catch (Exception)
						{
						}
					}
					StorageUnit.ResetAnythingChanged();
					Result = true;
				}
			}
			finally
			{
				if (Template)
					DoneWriteTemplate();
				else
					DoneWrite();
			}
			return Result;
		}
		public bool InitWriteTemplate(bool SaveAs, StorageTypes.TWriteSettings WriteSettings)
		{
			// Template saves never make a backup or add to the MRU list, and they use the .rem
			// filter. SaveAs is returned unchanged.
			bool Result = SaveAs;
			StorageManagerUnit.TStorageManager.CreateBackup = false;
			StorageManagerUnit.TStorageManager.BackupPath = "";
			WriteSettings.AutoSaveInProgress = false;
			StorageUnit.FileStorage.Options.AddToMRUOnSave = false;
			StorageUnit.FileStorage.Options.DefaultFileExtention = "*.rem";
			StorageUnit.FileStorage.Options.DialogFileFilter = "Revisionsskabelonfil (*.rem)|*.rem";
			if (string.IsNullOrEmpty(StorageUnit.FileStorage.FileName))
			{
				StorageUnit.FileStorage.UseLockingFile = true;
			}
			return Result;
		}
		public bool InitWrite(bool SaveAs, bool _AskKlient, StorageTypes.TWriteSettings WriteSettings)
		{
			bool Result = SaveAs;

			// A backup is made when the backup option is on or the file is a bureau file. A named
			// bureau file keeps its backup beside the file; otherwise the configured backup path
			// is used.
			StorageManagerUnit.TStorageManager.CreateBackup = (RePaths.Units.RePaths.GetUseBackupFile() || IsBureauFile);
			if (IsBureauFile && !string.IsNullOrEmpty(FileName))
				StorageManagerUnit.TStorageManager.BackupPath = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FileName);
			else
				StorageManagerUnit.TStorageManager.BackupPath = RePaths.Units.RePaths.GetBackupPath(true);
			WriteSettings.AutoSaveInProgress = false;
			StorageUnit.FileStorage.Options.AddToMRUOnSave = true;
			StorageUnit.FileStorage.Options.DefaultFileExtention = "*.wka";
			StorageUnit.FileStorage.Options.DialogFileFilter = "Revisionsfil (*.wka)|*.wka";
			// Stored on AuditManager through the AskKlient property.
			AskKlient = _AskKlient;
			// An unnamed file always needs a save-as. For example, after ConvertYear clears the
			// name, the result is true and the locking file is enabled.
			if (string.IsNullOrEmpty(FileName))
			{
				Result = true;
				StorageUnit.FileStorage.UseLockingFile = true;
			}
			else
			{
				string Ext = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FileName);
				// A ".rev" file is unlocked and renamed to ".wka" in place, but a save-as is not
				// forced; for example "a.rev" becomes "a.wka".
				if (Elrevia.Vcl.Units.SysUtils.AnsiSameText(Ext, ".rev"))
				{
					UnlockFile();
					FileName = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(FileName, ".wka");
				}
				else if ((Elrevia.Vcl.Units.SysUtils.AnsiSameText(Ext, ".~re")) || (Elrevia.Vcl.Units.SysUtils.AnsiSameText(Ext, ".~wk")))
				{
					// A backup copy (".~re" or ".~wk") is unlocked and moved to the save path
					// under its own name with ".wka", and a save-as is forced. For example,
					// "x\a.~wk" becomes the save path plus "a.wka".
					UnlockFile();
					FileName = Elrevia.Vcl.Units.SysUtils.ChangeFileExt(RePaths.Units.RePaths.GetSavePath(true, false) + Elrevia.Vcl.Units.SysUtils.ExtractFileName(FileName), ".wka");
					Result = true;
				}
			}
			return Result;
		}
		public void DoneWriteTemplate()
		{
		}
		public void DoneWrite()
		{
		}
		//Used for reports
		public string DefaultSRFileTxt()
		{
			// Returns the firm name stored in CompData for this file.
			return CompDataUnit.TCompData.GetFirmName(this);
		}
		public void InitAccountRowModelManager(AccountRowModelManagerUnit.TAccountRowModelManager aManager)
		{
			// The main account list is created only once, so every account row model manager
			// shares the same list.
			if (FMainAccountList == null)
				FMainAccountList = new MainAccountListUnit.TMainAccountList(AccountsManager, NoOfYearInMAccL);
			aManager.AccountList = FMainAccountList;
			aManager.OnGetSummationObj = new AccountRowModelManagerUnit.TOnGetSummationObj(OnGetSummationObj);
			aManager.OnRowManagerCreated = new AccountRowModelManagerUnit.TOnRowManagerCreated(OnRowManagerCreated);
			aManager.OnVisualRowManagerCreated = new AccountRowModelManagerUnit.TOnVisualRowManagerCreated(OnVisualRowManagerCreated);
			aManager.OnGetTemplatePaths = new AccountRowModelManagerUnit.TGetTemplatePathsEvent(OnGetRowManagerPaths);
		}
		public void InitFinancialYearsManager(FinancialYearsManagerUnit.TFinancialYearsManager aManager)
		{
			// Periods are turned off. With VirtualData on, the count and per-index callbacks
			// supply the years from CompData.
			aManager.AllowPeriods = false;
			aManager.AddObserver(new FinancialYearsManagerUnit.TFinancialYearsEvent(OnFinancialYearsEvent));
			aManager.VirtualData = true;
			aManager.OnGetFinancialYearsCount = new FinancialYearsManagerUnit.TOnGetFinancialYearsCount(GetFinancialYearsCount);
			aManager.OnGetFinancialYear = new FinancialYearsManagerUnit.TOnGetFinancialYear(GetFinancialYear);
		}
		public void InitAccountsManager(AccountsManagerUnit.TAccountsManager aManager, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool ReInit)
		{
			// The manager works on a temporary database file, which is deleted when the manager is
			// destroyed.
			aManager.DeleteDBFileOnDestroy = true;
			aManager.Init(CyveviaSystemUtils.TFileUtils.GetTempFileName("~r", "iam", true), true, AuditAppUnit.Units.AuditAppUnit.AuditApp.LanguageID, CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "ExtendedAMDatabaseDescription.xml", ReInit);
		}
		public void InitTaQueryManager(TaQueryManagerUnit.TTaQueryManager aManager)
		{
			// AppData must be set before Load.
			aManager.AppData = this;
			aManager.Load();
		}
		public void InitAptaQueryManager(AptaQueryManagerUnit.TAptaQueryManager aManager)
		{
			aManager.LoadTestQuestionsFromFile(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "AptaTestQuestions.xml");
		}
		public void InitDGDStyleModelManager(DGDStyleModelManagerUnit.TDGDStyleModelManager aManager)
		{
			string PathTemplates = RePaths.Units.RePaths.GetTemplatesPath(true);
			// When the templates path differs from the program path (compared without regard to
			// case), both are quoted and joined with ';', program path first. For example, C:\P\
			// and D:\T\ give "C:\P\";"D:\T\". New styles are always saved to the templates path.
			if (!Elrevia.Vcl.Units.SysUtils.AnsiSameText(PathTemplates, CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath))
				PathTemplates = "\"" + CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "\";\"" + PathTemplates + "\"";
			aManager.Setting.SaveFilePath = RePaths.Units.RePaths.GetTemplatesPath(true);
			aManager.Setting.SearchPath = PathTemplates;
			// The default style is loaded only when bit 0 of State is clear.
			if (((int)aManager.State & 1) == 0)
				aManager.LoadTemplate(AuditWpRoutinesUnit.TWpRoutines.DefaultStyleFileName());
		}
		public void InitExternalDocumentManager(ExternalDocumentUnit.TExternalDocumentManager EMM)
		{
			// Embedded documents are not checked for file changes while the application is idle.
			EMM.CheckForFileChangesInIdle = false;
		}
		public bool CheckEmbeddedFiles()
		{
			string FileName = null;
			// Returns true when no embedded file is open. Otherwise it shows an information
			// message naming the open file and returns false.
			bool Result = !ExternalDocumentManager.AnyEmbeddedFilesOpen(ref FileName);
			if (!Result)
			{
				var args = new String[] { FileName };
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.amekInformation, 0, Elrevia.Vcl.Units.SysUtils.Format("Kan ikke lukke Revisions filen, den vedhæftede fil \"%s\" er åben.", args), Elrevia.Vcl.Units.SysUtils.Format("", args), "");
			}
			return Result;
		}
		public void GenerateFlatModelFile()
		{
			// Form data is loaded for the whole navigation tree first, so that the flat file then
			// lists the complete model starting at the root.
			MvNavigationTreeUnit.TItemMd TreeModel = GetTreeModel(true);
			if (TreeModel != null)
			{
				LoadFormDataRecursive(TreeModel);
				WriteFlatAddressFile(this);
			}
		}
		/// <summary>
		/// Return the financial year unique id
		/// </summary>
		/// <param name="Year"></param>
		/// <returns></returns>
		public int GetFinancialYearUniqueId(int Year)
		{
			// Year is a 0-based index into the years manager. An index at or past Count, for
			// example 3 when there are 3 years, returns -1.
			if ((this.FinancialYears.Count > 0) && (Year < this.FinancialYears.Count))
			{
				return AMUtilitiesUnit.TAMUtilities.GetFinancialYearUniqueIdByDates(this.FinancialYears.get_FinancialYears(Year).GetStartDate(), this.FinancialYears.get_FinancialYears(Year).GetEndDate(), this.AccountsManager);
			}
			return -1;
		}
		#endregion

		#region Published properties
		[System.ComponentModel.Browsable(false)]
		public WordProcessorModelManagerUnit.TWordProcessorModelManager WpModelManager { get { return GetWpModelManager(); } }
		[System.ComponentModel.Browsable(false)]
		public DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DgdModelManager { get { return GetDgdModelManager(); } }

		#endregion

		#region Published methods
		public void AddAccessItem(string TopicName, string TopicGuid, [System.Runtime.InteropServices.DefaultParameterValue(null)] BaseAppStorageUnit.TBaseAppStorageUnit SourceAppStorageUnit)
		{
			// The source must be a TAuditStorageUnit or null; any other type makes this cast
			// throw.
			TAuditStorageUnit SourceAuditStorageUnit = (TAuditStorageUnit)SourceAppStorageUnit;
			ReMultiUser.TAccessItem Item = AccessManager.Find(TopicGuid);
			// Adding a topic guid that is already present throws. An item copied from a source
			// file takes the source owner and has NewItem false on both sides, while a fresh item
			// takes this file's owner and is marked new.
			if (Item == null)
			{
				Item = AccessManager.Add();
				if (Item != null)
				{
					Item.TopicName = TopicName;
					Item.TopicGuid = TopicGuid;
					if (SourceAuditStorageUnit != null)
					{
						Item.UserName = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmetPersonFrGuid(this, SourceAuditStorageUnit.AccessManager.OwnerGuid);
						Item.UserGuid = SourceAuditStorageUnit.AccessManager.OwnerGuid;
						Item.NewItem = false;
						ReMultiUser.TAccessItem SourceItem = SourceAuditStorageUnit.AccessManager.Find(TopicGuid);
						SourceItem.NewItem = false; //It cannot be new. It has been added timer time ago when the old item was added. This is a re adding of an item
					}
					else
					{
						Item.UserName = MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmetPersonFrGuid(this, AccessManager.OwnerGuid);
						Item.UserGuid = AccessManager.OwnerGuid;
						Item.NewItem = true;
					}
				}
			}
			else
			{
				throw new Exception("When adding a new item to the AccessManager, the item already exists. It should not be the case! Item: " + Item.TopicName + " and  Guid: " + Item.TopicGuid);
			}
		}
		public void DeleteAccessItem(string TopicGuid, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool OnlyNew)
		{
			// With OnlyNew true (the default), only items still marked new are removed. Passing
			// false removes the item whatever its state.
			ReMultiUser.TAccessItem Item = AccessManager.Find(TopicGuid);
			if (Item != null)
				if ((Item.NewItem) || (!OnlyNew))
					AccessManager.Remove(Item);
		}
		public void UpdateRowManagerTemplate(string FileName, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool KeepIntervals)
		{
			// Opens the template file on the account row model manager, passing KeepIntervals
			// through.
			AccountRowModelManager.OpenTemplate(FileName, KeepIntervals);
		}
		#endregion

		#region Published properties
		[System.ComponentModel.Browsable(false)]
		public bool UpdatedTreeStatusNeeded { get { return FUpdatedTreeStatusNeeded; } set { FUpdatedTreeStatusNeeded = value; } }
		[System.ComponentModel.Browsable(false)]
		public CountrySpecificBaseUnit.TBaseCountrySpecific CountrySpecific { get { return GetCountrySpecific(); } }
		#endregion

		#region Published methods
		/// <summary>
		/// 
		/// </summary>
		/// <param name="TemplateData"></param>
		/// <returns></returns>
		[return: Elrevia.Vcl.Variant]
		public object GetTemplateData(TemplateTypesUnit.TTemplateData TemplateData)
		{
			int Column;
			MvModelUnit.ModelNode Md;
			int Row, LastRow;
			// Returns "" when the address does not resolve or the node is neither a field nor a
			// grid.
			object Result = Elrevia.Vcl.VariantHelper.op_Implicit("");
			Md = ModelManager.GetModelWithAddress(TemplateData.Address);
			if (Md != null)
			{
				if (Md is MvModelUnit.TFldMd)
				{
					Result = Elrevia.Vcl.VariantHelper.op_Implicit(((MvModelUnit.TFldMd)Md).ToString(""));
				}
				else if (Md is MvModelUnit.TGridMd)
				{
					string S;
					// A grid's child models are its columns and each column's children are its
					// rows. The result is a 1-based variant array, so for example cell (Row 2,
					// Column 1) comes from GetModel(0).GetModel(1).
					int LRow = ((MvModelUnit.TGridMd)Md).RowCount();
					int LCol = Md.ModelCount();
					Result = Elrevia.Vcl.Units.Variants.VarArrayCreate(new int[] {1, LRow, 1, LCol}, 8);
					for (Row = 1, LastRow = LRow; Row <= LastRow; Row++)
					{
						for (Column = 1; Column <= LCol; Column++)
						{
							S = ((MvModelUnit.TFldMd)Md.GetModel(Column - 1).GetModel(Row - 1)).ToString("");
							Elrevia.Vcl.Units.Variants.VarArrayPut(ref Result, Elrevia.Vcl.VariantHelper.op_Implicit(S), new int[] {Row, Column});
						}
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// 
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string FileName { get { return GetFileName(); } set { SetFileName(value); } }
		[System.ComponentModel.Browsable(false)]
		public int NoOfYearInMAccL { get { return FNoOfYearInMAccL; } } //DefaultNoOfYearInAccL
		[System.ComponentModel.Browsable(false)]
		public bool CheckedOut { get { return FCheckedOut; } set { FCheckedOut = value; } }
		[System.ComponentModel.Browsable(false)]
		public TiClientInfoUnit.TTiClientInfo ClientInfo { get { return GetClientInfo(); } set { SetClientInfo(value); } }
		[System.ComponentModel.Browsable(false)]
		public string TigerFilePath { get { return GetTigerFilePath(); } set { SetTigerFilePath(value); } }
		[System.ComponentModel.Browsable(false)]
		public bool AskKlient { get { return GetAskKlient(); } set { SetAskKlient(value); } }
		[System.ComponentModel.Browsable(false)]
		public bool AddToClient { get { return GetAddToClient(); } set { SetAddToClient(value); } }
		[System.ComponentModel.Browsable(false)]
		public WpItemMdTreeBuilderInterfaceUnit.IWpItemMdTreeBuilder WpItemMdTreeBuilder { get { return FWpItemMdTreeBuilder; } }
		[System.ComponentModel.Browsable(false)]
		public bool IsBureauFile { get { return GetIsBureauFile(); } set { SetIsBureauFile(value); } }
		[System.ComponentModel.Browsable(false)]
		public bool IsBureauOperationClosed { get { return GetIsBureauOperationClosed(); } set { SetIsBureauOperationClosed(value); } }
		[System.ComponentModel.Browsable(false)]
		public string LastVisitedPost { get { return FLastVisitedPost; } set { FLastVisitedPost = value; } }
		#endregion

		#region Implemented interface properties
		[System.ComponentModel.Browsable(false)]
		public bool AutoWriteFailed { get { return FAutoWriteFailed; } set { FAutoWriteFailed = value; } }
		[System.ComponentModel.Browsable(false)]
		public MvNavigationTreeUnit.IUserControlHandler UserControlHandler { get { return FUserControlHandler; } set { FUserControlHandler = value; } }
		[System.ComponentModel.Browsable(false)]
		public bool UserHasLockedFile { get { return FUserHasLockedFile; } set { FUserHasLockedFile = value; } }
		[System.ComponentModel.Browsable(false)]
		public string UserHasLockedFileDate { get { return FUserHasLockedFileDate; } set { FUserHasLockedFileDate = value; } }
		#endregion

		private static void WriteFlatModelLines(Elrevia.Vcl.TStream Stream, MvModelUnit.ModelNode Md)
		{
			// Writes one line per node, made of the class name in braces followed by the node's
			// address, then recurses, so each parent comes before its children in depth-first
			// order.
			string S = Elrevia.Vcl.Units.SysUtils.Format("{%S}%S\r\n", new System.Object[] { MvModelUnit.TMd.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(Md) as MvModelUnit.TMd.ModelClassRef), Md.GetAddress().GetAsString() });
			CyveviaSystemUtils.TStreamHelper.WriteTextLine(Stream, S);
			for (int i = 0; i <= (Md.ModelCount() - 1); i++)
			{
				WriteFlatModelLines(Stream, Md.GetModel(i));
			}
		}

		private static void WriteFlatAddressFile([System.Runtime.InteropServices.In] TAuditStorageUnit Self)
		{
			const ushort FileModeCreate = 0xFFFF;
			// The file is written as _FlatAddress.txt in the program path and is freed in finally
			// even if writing fails.
			Elrevia.Vcl.TFileStream FlatFile = new Elrevia.Vcl.TFileStream(CyveviaSystemTypes.TMEPGlobal.GetInstance().ProgramPath + "_FlatAddress.txt", FileModeCreate);
			try
			{
				WriteFlatModelLines(FlatFile, Self.ModelManager.Model);
			}
			finally
			{
				FlatFile.Free();
			}
		}
		/// <summary>
		/// Call FormDataNeeded
		/// </summary>
		/// <param name="ParentItemMd"></param>
		private static void LoadFormDataRecursive(MvNavigationTreeUnit.TItemMd ParentItemMd)
		{
			// Visits nodes parent first, calling FormDataNeeded on each form item. Every child is
			// cast to TItemMd, so a child of any other type throws.
			if (ParentItemMd is MvNavigationTreeUnit.TMvFormItemMd)
				((MvNavigationTreeUnit.TMvFormItemMd)ParentItemMd).FormDataNeeded();

			for (int i = 0; i <= (ParentItemMd.ModelCount() - 1); i++)
			{
				LoadFormDataRecursive((MvNavigationTreeUnit.TItemMd)ParentItemMd.GetModel(i));
			}
		}
	}
}
