/*
 * Connects the audit application to incoming application commands. AddAppCommands registers a
 * TGotoCommand with the connection manager singleton. Its Execute calls LoadFile, which opens or
 * creates the client file in the global AuditApp state, then may queue navigation to the
 * fundamental-data form. MatchingCommand and EmptyApplication report whether the active storage
 * unit already fits a command or whether none is open. A group of string helpers converts
 * fiscal-year ranges between a yyyy-mm-dd-yyyy-mm-dd layout, a dd-mm-yyyy layout and compact
 * six-digit-per-date descriptions.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace AppConnectionUnit
{
	[TUnitNameAttribute("AppConnectionUnit")]
	public partial class TAuditApplicationConnection
	{
		/// <summary>
		/// Allows multiple instances only when the customer info reports an active network; Self is
		/// not read.
		/// </summary>
		[TMethodAttribute(4)]
		public static bool MultipleInstanceOk(ObjectReference Self)
		{
			return CyveviaSystemTypes.TMEPGlobal.GetInstance().CustomerInfo.NetWorkActive;
		}

		/// <summary>
		/// Decides whether the open storage unit already serves the command. With no active unit
		/// the answer is false. When the open file name and the command's FilePath are both set,
		/// they must match case-insensitively and the command must not give a new file folder. When
		/// both are empty, the client id, the folder stored in TigerFilePath, the numeric stage and
		/// the period must all equal the command's values. Any other mix, such as one name set and
		/// the other empty, gives false.
		/// </summary>
		[TMethodAttribute(4)]
		public static bool MatchingCommand(ObjectReference Self, 
			AppCommandInstanceUnit.TApplicationCommandInstance CommandInstance)
		{
			bool result = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit != null;
			if(result)
				if(!string.IsNullOrEmpty(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName) && 
					!string.IsNullOrEmpty(CommandInstance.FilePath))
					result = Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName,
							                         CommandInstance.FilePath) && 
						      string.IsNullOrEmpty(CommandInstance.NewFileFolderPath);
				else
					if(string.IsNullOrEmpty(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.FileName) && 
						string.IsNullOrEmpty(CommandInstance.FilePath) && 
						Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id, 
				                                   CommandInstance.ClientGuid))
						result = Elrevia.Vcl.Units.SysUtils.AnsiSameText(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.TigerFilePath,
				                                               CommandInstance.NewFileFolderPath) && 
							      Elrevia.Vcl.Units.SysUtils.StrToInt(
									  AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id) == CommandInstance.StageId && 
							      AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPeriod_id == CommandInstance.OperationPeriod;
					else
						result = false;
			return result;
		}

		[TMethodAttribute(4)]
		public static bool EmptyApplication(ObjectReference Self)
		{
			return AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit == null;
		}

		/// <summary>
		/// Registers one Goto command with the connection manager singleton; its Execute is what
		/// later drives LoadFile.
		/// </summary>
		public static void AddAppCommands()
		{
			AppConnectionManagerUnit.TApplicationConnectionManager applicationConnectionManager = 
				AppConnectionManagerUnit.TApplicationConnectionManager.GetInstance();
			applicationConnectionManager.AddApplicationCommand(new TGotoCommand());
		}

		/// <summary>
		/// Opens the file a command names, or creates a new one for a client, and leaves it as the
		/// active storage unit marked as a bureau file. A non-empty FilePath takes precedence over
		/// ClientGuid. With neither set, nothing is loaded and the result is false. Any exception
		/// is logged and turns into false instead of propagating.
		/// </summary>
		[TMethodAttribute(4)]
		public static bool LoadFile(ObjectReference Self, 
			[In]AppCommandInstanceUnit.TApplicationCommandInstance CommandInstance)
		{
			AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = null;
			string olddatestr = null;
			TDateTime StartDateTime = default(TDateTime);
			TDateTime EndDateTime = default(TDateTime);
			bool Result = false;
			string FolderPath = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			string fiscalyear;
			try
			{
				AppConnectionUtilsUnit.TAppConnectionUtils.Logg(
					AppConnectionUtilsUnit.TAppConnectionUtils.LogCategory.AppConnection, @"LoadFile");
				if(!string.IsNullOrEmpty(CommandInstance.FilePath)) 
				{
					AppConnectionUtilsUnit.TAppConnectionUtils.Logg(
						AppConnectionUtilsUnit.TAppConnectionUtils.LogCategory.AppConnection,
						@"START Load present file ""%s""", new object[] { CommandInstance.FilePath });
					AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
					// The open unit is replaced only if none is open or the application agrees to
					// discard everything; otherwise nothing is loaded and the still-open unit
					// decides the result at the end.
					if(AuditStorageUnit == null || AuditAppUnit.Units.AuditAppUnit.AuditApp.OkToDeleteAll())
					{
						if(AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit != null)
							AuditAppUnit.Units.AuditAppUnit.AuditApp.DeleteAll(false);
						AuditStorageUnit = null;
						// A non-empty NewFileFolderPath means a new file under that folder, with
						// stage and period taken from the command. Otherwise the folder is the
						// directory of FilePath, the fiscal year is empty and the stage string
						// stays null.
						bool NewFile = !string.IsNullOrEmpty(CommandInstance.NewFileFolderPath);
						if(NewFile)
						{
							FolderPath = CommandInstance.NewFileFolderPath;
							fiscalyear = CommandInstance.FiscalYear;
							olddatestr = Elrevia.Vcl.Units.SysUtils.IntToStr(CommandInstance.StageId);
							// OperationPeriod replaces FiscalYear whenever it is set and differs
							// from it.
							if(!string.IsNullOrEmpty(CommandInstance.OperationPeriod) && 
							   CommandInstance.OperationPeriod != CommandInstance.FiscalYear)
								fiscalyear = CommandInstance.OperationPeriod;
						}
						else
						{
							FolderPath = Elrevia.Vcl.Units.SysUtils.ExtractFileDir(CommandInstance.FilePath);
							fiscalyear = Elrevia.Vcl.Units.SysUtils.EmptyStr;
						}
						AuditAppUnit.Units.AuditAppUnit.AuditApp.ReplaceClientWithFileName(
							CommandInstance.FilePath, CommandInstance.ClientGuid, fiscalyear, olddatestr, NewFile);
						AuditStorageUnit = 
							AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
						AuditStorageUnit.IsBureauFile = true;
						AuditStorageUnit.IsBureauOperationClosed = false;
						// Compares the loaded file name with the requested one; this value is
						// replaced at the end by IsBureauFile whenever a unit is held.
						if(AuditStorageUnit != null && Elrevia.Vcl.Units.SysUtils.AnsiSameText(
							AuditStorageUnit.FileName, CommandInstance.FilePath)) Result = true;
						else Result = false;
						// TigerFilePath and the client ids set here are what MatchingCommand later
						// compares against a new command.
						AuditStorageUnit.TigerFilePath = FolderPath;
						AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id = CommandInstance.ClientGuid;
						AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgBureauOperationTypeId = 
							CommandInstance.OperationTypeId;
						// A new file gets the command's stage and the period parsed from
						// fiscalyear, passed to NewPeriod. An existing file has financial year 1
						// overwritten only when ShouldSetFinancialYear finds the command's
						// FiscalYear differs from what is stored.
						if(NewFile)
						{
							AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id = olddatestr;
							PeriodDescriptionUnit.TPeriodDescriptionHelper.FromPeriodDescription(fiscalyear, 
								ref StartDateTime, ref EndDateTime);
							AuditStorageUnit.NewPeriod(StartDateTime, EndDateTime);
							AuditAppUnit.Units.AuditAppUnit.AuditApp.NewFileFromBureau = true;
						}
						else if(ShouldSetFinancialYear(AuditStorageUnit, CommandInstance.FiscalYear, out StartDateTime, out EndDateTime))
							CompDataUnit.TCompData.SetFinancialYear(AuditStorageUnit, 
							      StartDateTime, EndDateTime, 1);
					}
					AppConnectionUtilsUnit.TAppConnectionUtils.Logg(
						AppConnectionUtilsUnit.TAppConnectionUtils.LogCategory.AppConnection, @"END Load present file");
				}
				else if(!string.IsNullOrEmpty(CommandInstance.ClientGuid))
				{
					//New FILE FROM Tiger
					AppConnectionUtilsUnit.TAppConnectionUtils.Logg(
						AppConnectionUtilsUnit.TAppConnectionUtils.LogCategory.AppConnection, @"START Load new file");
					// With no FilePath but a ClientGuid, a new file is created from the client id;
					// FolderPath stays empty unless the command gives one.
					if(!string.IsNullOrEmpty(CommandInstance.NewFileFolderPath))
						FolderPath = CommandInstance.NewFileFolderPath;
					fiscalyear = CommandInstance.FiscalYear;
					if(!string.IsNullOrEmpty(CommandInstance.OperationPeriod) && 
					   CommandInstance.OperationPeriod != CommandInstance.FiscalYear)
						fiscalyear = CommandInstance.OperationPeriod;
					// The stage for this path is fixed at -6; the same string goes to
					// ReplaceClientWithClientID and is stored as TgStage_id.
					olddatestr = Elrevia.Vcl.Units.SysUtils.IntToStr(-6);
					AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgPreKlient_Id = 
						CommandInstance.ClientGuid;
					AuditAppUnit.Units.AuditAppUnit.AuditApp.ReplaceClientWithClientID(CommandInstance.ClientGuid, 
					                                              fiscalyear, olddatestr,
					                                              FolderPath,
					                                              AuditAppUnit.TAppConnectionType.actBureau);
					AuditStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
					AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgStage_id = olddatestr;
					AuditStorageUnit.IsBureauFile = true;
					AuditStorageUnit.IsBureauOperationClosed = false;
					AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.Klient_Id = CommandInstance.ClientGuid;
					AuditAppUnit.Units.AuditAppUnit.AuditApp.NewFileFromBureau = true;
					AuditAppUnit.Units.AuditAppUnit.AuditApp.CurrentClientIDS.TgBureauOperationTypeId = 
						CommandInstance.OperationTypeId;
					AppConnectionUtilsUnit.TAppConnectionUtils.Logg(
						AppConnectionUtilsUnit.TAppConnectionUtils.LogCategory.AppConnection, @"END Load new file");
				}
				// Result becomes the held unit's IsBureauFile flag. Both load paths have just set
				// it to true; when replacing was declined, it is the still-open unit's own flag.
				if(AuditStorageUnit != null) 
					Result = AuditStorageUnit.IsBureauFile;
			}
			catch(Exception E)
			{
				// Only the exception message is logged.
				AppConnectionUtilsUnit.TAppConnectionUtils.Logg(
					AppConnectionUtilsUnit.TAppConnectionUtils.LogCategory.AppConnection, E.Message);
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Splits a yyyy-mm-dd date by fixed 1-based positions: 2023-07-01 gives year 2023, month
		/// 07, day 01. Separators are not checked, and empty input leaves all three parts empty.
		/// </summary>
		[TMethodAttribute(4)]
		public static void ExtractSweFYDateStr(ObjectReference Self, 
											   String SweFYDatestr, out String YearStr, out String MonthStr,
			out String DayStr)
		{
			YearStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			MonthStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			DayStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			if(!string.IsNullOrEmpty(SweFYDatestr))
			{
				YearStr = Elrevia.Delphi.Units.System.Copy(SweFYDatestr, 1, 4);
				MonthStr = Elrevia.Delphi.Units.System.Copy(SweFYDatestr, 6, 2);
				DayStr = Elrevia.Delphi.Units.System.Copy(SweFYDatestr, 9, 2);
			}
		}

		/// <summary>
		/// Splits a range of two 10-character dates joined by one separator at position 11, taking
		/// characters 1-10 and 12-21.
		/// </summary>
		[TMethodAttribute(4)]
		public static void SplitFYStrToDate(ObjectReference Self, bool FromSweFYStr, String FYStr, 
			out String StartFYDateStr, out String EndFYDateStr)
		{
			String year, month, day;
			String endyear, endmonth, endday;
			StartFYDateStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			EndFYDateStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			if(!string.IsNullOrEmpty(FYStr))
			{
				if(FromSweFYStr)
				{
					StartFYDateStr = Elrevia.Delphi.Units.System.Copy(FYStr, 1, 10);
					EndFYDateStr = Elrevia.Delphi.Units.System.Copy(FYStr, 12, 10);
				}
				if(FromSweFYStr)
				{
					// The out arguments are bound in reverse, so day receives the year part and
					// year receives the day part. Rejoined below, 2023-07-01-2024-06-30 yields
					// start 01-07-2023 and end 30-06-2024.
					ExtractSweFYDateStr(Self, StartFYDateStr, out day, out month, out year);
					ExtractSweFYDateStr(Self, EndFYDateStr, out endday, out endmonth, out endyear);
					StartFYDateStr = year + @"-" + month + @"-" + day;
					EndFYDateStr = endyear + @"-" + endmonth + @"-" + endday;
				}
				else
				{
					// Without FromSweFYStr the two halves are returned as written.
					StartFYDateStr = Elrevia.Delphi.Units.System.Copy(FYStr, 1, 10);
					EndFYDateStr = Elrevia.Delphi.Units.System.Copy(FYStr, 12, 10);
				}
			}
		}

		/// <summary>
		/// Reads a dd-mm-yyyy-dd-mm-yyyy range by fixed positions: 01-07-2023-30-06-2024 gives
		/// start 01, 07, 2023 and end 30, 06, 2024. Empty input leaves every part empty.
		/// </summary>
		[TMethodAttribute(4)]
		public static void SplitLanguageFYDates(ObjectReference Self, 
			String FYDateStr, out String StartYearStr, out String StartMonthStr, out String StartDayStr,
			out String EndYearStr, out String EndMonthStr, out String EndDayStr)
		{
			StartYearStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			StartMonthStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			StartDayStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			EndYearStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			EndMonthStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			EndDayStr = Elrevia.Vcl.Units.SysUtils.EmptyStr;
			if(!string.IsNullOrEmpty(FYDateStr))
			{
				StartDayStr = Elrevia.Delphi.Units.System.Copy(FYDateStr, 1, 2);
				StartMonthStr = Elrevia.Delphi.Units.System.Copy(FYDateStr, 4, 2);
				StartYearStr = Elrevia.Delphi.Units.System.Copy(FYDateStr, 7, 4);
				EndDayStr = Elrevia.Delphi.Units.System.Copy(FYDateStr, 12, 2);
				EndMonthStr = Elrevia.Delphi.Units.System.Copy(FYDateStr, 15, 2);
				EndYearStr = Elrevia.Delphi.Units.System.Copy(FYDateStr, 18, 4);
			}
		}

		/// <summary>
		/// Builds a compact ddmmyy-ddmmyy form, keeping the last two year digits:
		/// 01-07-2023-30-06-2024 becomes 010723-300624.
		/// </summary>
		[TMethodAttribute(4)]
		public static String GetPeriodDecription(ObjectReference Self, String FYDateStr)
		{
			String StartYearStr, StartMonthStr, StartDayStr, EndYearStr, EndMonthStr, EndDayStr;
			SplitLanguageFYDates(Self, FYDateStr, out StartYearStr, out StartMonthStr, out StartDayStr, 
			                        out EndYearStr, out EndMonthStr, out EndDayStr);
			return StartDayStr + StartMonthStr + Elrevia.Delphi.Units.System.Copy(StartYearStr, 3, 2)
				+ @"-" + EndDayStr + EndMonthStr + Elrevia.Delphi.Units.System.Copy(EndYearStr, 3, 2);
		}

		/// <summary>
		/// Reads the yyyy-mm-dd-yyyy-mm-dd layout directly and yields yymmdd-yymmdd:
		/// 2023-07-01-2024-06-30 becomes 230701-240630, the reverse field order of
		/// GetPeriodDecription.
		/// </summary>
		[TMethodAttribute(4)]
		public static String GetPeriodSweDecription(ObjectReference Self, String FYDateSweStr)
		{
			String StartYearStr = Elrevia.Delphi.Units.System.Copy(FYDateSweStr, 1, 4);
			String StartMonthStr = Elrevia.Delphi.Units.System.Copy(FYDateSweStr, 6, 2);
			String StartDayStr = Elrevia.Delphi.Units.System.Copy(FYDateSweStr, 9, 2);
			String EndYearStr = Elrevia.Delphi.Units.System.Copy(FYDateSweStr, 12, 4);
			String EndMonthStr = Elrevia.Delphi.Units.System.Copy(FYDateSweStr, 17, 2);
			String EndDayStr = Elrevia.Delphi.Units.System.Copy(FYDateSweStr, 20, 2);
			return Elrevia.Delphi.Units.System.Copy(StartYearStr, 3, 2) + StartMonthStr + StartDayStr + 
								@"-"
								+ Elrevia.Delphi.Units.System.Copy(EndYearStr, 3, 2) + EndMonthStr + EndDayStr;
		}

		/// <summary>
		/// Converts a yyyy-mm-dd range into the dd-mm-yyyy layout that SplitLanguageFYDates reads,
		/// via SplitFYStrToDate. Empty input returns an empty string.
		/// </summary>
		[TMethodAttribute(4)]
		public static String TransformFYStrToLanguage(ObjectReference Self, String SweFYstr)
		{
			String Result = @"";
			String FromDate, ToDate;
			if(!string.IsNullOrEmpty(SweFYstr)) 
			{
				SplitFYStrToDate(Self, true, SweFYstr, out FromDate, out ToDate);
				Result = FromDate + @"-" + ToDate;
			}
			return Result;
		}

		/// <summary>
		/// Decides whether the parsed FiscalYear should overwrite financial year 1. It never does
		/// when FiscalYear is empty or either parsed date stays default. It does when year 1 has no
		/// start, and it does not when year 1 already has exactly these dates. Otherwise, with one
		/// year it does; with two or more years it does when year 2 has no start. With a year 2
		/// start present, it does only if the starts match and the ends differ: stored
		/// 2023-01-01..2023-12-31 against 2023-01-01..2024-06-30 returns true.
		/// </summary>
		private static bool ShouldSetFinancialYear(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, string FiscalYear,
			out TDateTime StartDate, out TDateTime EndDate)
		{
			bool Result = false;
			StartDate = default(TDateTime);
			EndDate = default(TDateTime);
			if(!string.IsNullOrEmpty(FiscalYear))
			{
				PeriodDescriptionUnit.TPeriodDescriptionHelper.FromPeriodDescription(FiscalYear, ref StartDate, ref EndDate);
				if(StartDate != default(TDateTime) && EndDate != default(TDateTime))
				{
					if(string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AuditStorageUnit, 1)))
						Result = true;
					else if(StartDate == CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AuditStorageUnit, 1) && 
						EndDate == CompDataUnit.TCompData.GetEndFinancialYearTDateTime(AuditStorageUnit, 1))
						Result = false;
					else if(CompDataUnit.TCompData.GetFinancialYearCount(AuditStorageUnit) > 1)
					{
						if(string.IsNullOrEmpty(CompDataUnit.TCompData.GetStartFinancialYear(AuditStorageUnit, 2)))
							Result = true;
						else
							Result = CompDataUnit.TCompData.GetStartFinancialYearTDateTime(AuditStorageUnit, 1) == StartDate;
					}
					else
						Result = true;
				}
			}
			return Result;
		}

		internal class TGotoCommand : AppCommandsUnit.TApplicationCommandBase
		{
			/// <summary>
			/// Looks up the fundamental-data form group in the active unit's tree model. If found,
			/// it queues ExecuteItemMdCommand with the item's address instead of opening the form
			/// directly. Execute calls it only after LoadFile returns true, when a storage unit is
			/// held.
			/// </summary>
			internal void GotoBas()
			{
				MvNavigationTreeUnit.TItemMd foundItem = MvNavigationTreeUnit.TMvFormItemMd.FindMvForm_FromModelClass(
					AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit.GetTreeModel(true),
					MvModelUnit.ModelNode.ClassName(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance));
				if(foundItem != null)					
					AuditAppUnit.Units.AuditAppUnit.AuditApp.EnqueueCommand("ExecuteItemMdCommand", 
					                              foundItem.GetAddress().GetAsString()
					                              );
			}
			public override void Execute(
				[In]AppCommandInstanceUnit.TApplicationCommandInstance CommandInstance)
			{
				base.Execute(CommandInstance);
				// When an auto-stored file was found, the command is not processed: a warning is
				// shown and the flag cleared, so the next Goto command proceeds normally.
				if(AuditAppUnit.Units.AuditAppUnit.AuditApp.AutoStoredFileOpen)
				{
					CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.warningmsg, 1842,
					                    Elrevia.Delphi.Units.System.LoadResString(typeof(AppConnectionUnit.Units.AppConnectionUnit),
					                    "AppConnectionUnit:AutoStoredFileWasFound"), 
					                    "", "");
					AuditAppUnit.Units.AuditAppUnit.AuditApp.AutoStoredFileOpen = false;
				}
				else
				{
					try
					{
						// ProcessStatus 5 only minimizes and restores the application window,
						// loading nothing.
						if(CommandInstance.ProcessStatus == 5)
						{
							Elrevia.Vcl.Units.Forms.Application.Minimize();
							Elrevia.Vcl.Units.Forms.Application.Restore();
							return;
						}
						// A false LoadFile result shows error 1840 and stops; any exception in
						// this block is logged and reported as 1841.
						if(!TAuditApplicationConnection.LoadFile(ObjectReference.Instance, CommandInstance))
						{
							CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.errmsg, 1840,
							                                    Elrevia.Delphi.Units.System.LoadResString(typeof(AppConnectionUnit.Units.AppConnectionUnit),
							                                    "AppConnectionUnit:CouldNotLoadFileErrMsg"),
							                                    "", "");
							return;
						}
						// Directive BAS, compared case-insensitively, additionally navigates to
						// the fundamental-data form.
						if(Elrevia.Vcl.Units.SysUtils.AnsiSameText("BAS", CommandInstance.DirectiveStr))
							GotoBas();					
					}
					catch(Exception E)
					{
						AppConnectionUtilsUnit.TAppConnectionUtils.Logg(
							AppConnectionUtilsUnit.TAppConnectionUtils.LogCategory.AppConnection, E.Message);
						CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.errmsg, 1841,
						                    Elrevia.Delphi.Units.System.LoadResString(typeof(AppConnectionUnit.Units.AppConnectionUnit),
						                    "AppConnectionUnit:CouldNotExecuteCommandErrMsg"),
						                    "", "");
						return;
					}
				}
			}
			/// <summary>
			/// Passes the command name Goto to the base. When the boolean setting keyed dh is true,
			/// a Yes-only information dialog appears on construction, which happens inside
			/// AddAppCommands.
			/// </summary>
			public TGotoCommand() 
				: base("Solritia DalnovikRevision","Goto", true)
			{
				if(CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadBool(@"", @"dh", false, false))
				   Elrevia.Vcl.Units.Dialogs.MessageDlg(@"DebugHook!", 
					Elrevia.Vcl.TMsgDlgType.mtInformation, 
					(Elrevia.Vcl.TMsgDlgButtons)(1 << (int)Elrevia.Vcl.TMsgDlgBtn.mbYes), 0);
			}
		}
	}
}
