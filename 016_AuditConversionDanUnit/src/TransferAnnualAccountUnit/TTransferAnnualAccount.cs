/*
 * Moves data from a closing of books archive into the open audit storage unit: the accounts
 * manager (through an SIE import or from archive entries, converting a stored database when
 * needed), the account row model manager and the BasExport fund data. Settings come from
 * command-line options matched against the constants below, or from caller arguments, which can
 * only switch parts on. CheckIfTransfer decides from the arguments whether a transfer should run,
 * and TransferDataFromAnnualAccountProgram performs it. That method calls GetAnnualAccountParams,
 * GetAccImportFile, ExtractClosingOfBookDB and ReadConvertedDB, and shares a
 * TransferAnnualAccountState value with the last two: the audit unit, the entry list, the current
 * entry index and the origin file name. After an import it stamps dates and file names into the
 * company data, and GetAccImportFile reads the stored import file name back on the next run as a
 * fallback candidate.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using CyveviaSystemUtils;
using ViewUtils;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using ClosingOfBooksImportUnit;
using ConvertMdbToSQLiteUnit;

using AMConstantsUnit;
using StorageTypes;
using StorageManagerUnit;
using CYVEVIAMessagesUnit;
using AuditAppUnit;
using ScreenCursorStackUnit;
using LogNetUnit;
using AuditStorageUnit;
using CompDataUnit;
using BaseAppStorageUnit;
using TemplateMetadataUnit;
using SieImportUnit;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace TransferAnnualAccountUnit
{
	/// <summary>
	/// annual account transfer object class
	/// </summary>
	[TUnitName("TransferAnnualAccountUnit")]
	public partial class TTransferAnnualAccount
	{
		/// <summary>
		/// the import id used internally
		/// </summary>
		public const string cBasExport = "BasExport";
		/// <summary>
		/// command-line option for providing revision file (augi-file)
		/// </summary>
		public const string INFileNameOpt = "/BKFILE";
		/// <summary>
		/// command-line option for providing an SIE file
		/// </summary>
		public const string SIEFileOpt = "/BKSIEFILE";
		/// <summary>
		/// command-line option for providing the closing of books file
		/// </summary>
		public const string FromFileOpt = "/FROMFILE";
		/// <summary>
		/// Command-line option for using the "closing of books file path"
		/// </summary>
		public const string Param_BkPath = "/BKPATH";
		/// <summary>
		/// command-line option to set 'transfer accounts manager' behavior
		/// </summary>
		public const string WantAccManOpt = "/ACCMAN";
		/// <summary>
		/// command-line option to set 'transfer row manager' behavior
		/// </summary>
		public const string WantRowManOpt = "/ROWMAN";
		/// <summary>
		/// command-line option to set 'sync cell value entries' behavior
		/// </summary>
		public const string WantSyncBASOpt = "/SYNCBAS";
		/// <summary>
		/// command-line option to set the START DATE of the transfer
		/// </summary>
		public const string StartDateOpt = "/STARTDT";
		/// <summary>
		/// command-line option to set the END DATE beyond which transfer should not go
		/// </summary>
		public const string StopDateOpt = "/STOPDT";
		/// <summary>
		/// command-line parameter to set 'transfer direction' behavior
		/// </summary>
		public const string TransDirOpt = "/TRANSDIR";
		/// <summary>
		/// command-line parameter to indicate 'transfer rowman for old version of FB'
		/// </summary>
		public const string TxOldRowMan = "/OLDROWMAN";

		public const string TxAccMan = "TXACCMAN";
		public const string TxRowMan = "TXROWMAN";

		/// <summary>
		/// used to remove quotes
		/// </summary>
		internal static string RemoveQuotes(TransferAnnualAccountHandle Self, string Str)
		{
			// Strips a leading double quote and, only in that case, a trailing one; a string that
			// only ends in a quote is returned unchanged, and null or one-character input passes
			// through because the length must exceed 1. Example: "C:\A.BKS" wrapped in quotes
			// comes back without both quotes.
			if (Str != null && Str.Length > 1 && Str[0] == '"')
			{
				Str = Str.Remove(0, 1);
				// The length is tested again after the first removal: two quote characters become
				// one remaining quote, and a quote followed by X becomes X, because a single
				// remaining character is never stripped.
				if (Str.Length > 1)
					if (Str[Str.Length - 1] == '"') Str = Str.Remove(Str.Length - 1, 1);
			}
			return Str;
		}

		/// <summary>
		/// returns Count characters of S, starting at the 1-based position Index
		/// </summary>
		private static string CopyStr(string S, int Index, int Count)
		{
			// Uses 1-based positions; null gives an empty string rather than an exception.
			if (S == null) return "";
			// An index below 1 is moved to 1 rather than rejected.
			if (Index < 1) Index = 1;
			// A start past the end or a count of zero or less gives an empty string;
			// GetAccImportFile relies on this for file names of three characters or fewer, where
			// the count becomes zero or negative.
			if (Index > S.Length || Count <= 0) return "";
			// The count is clamped to what remains, so callers pass TestStr.Length to mean "to the
			// end": for "/ROWMANT" (8 characters) with index 8, the count 8 becomes 1 and the
			// result is "T".
			if (Count > S.Length - Index + 1) Count = S.Length - Index + 1;
			// The 1-based index is shifted down by one for Substring.
			return S.Substring(Index - 1, Count);
		}

		internal static void SendFileToAnnualAccount(TransferAnnualAccountHandle Self, string INFileName)
		{}

		/// <summary>
		/// this function checks if the postlist, 10A, still exists
		/// </summary>
		internal static bool CheckIfNewNORRowManager(TransferAnnualAccountHandle Self)
		{
			MvModelUnit.ModelNode aPostMd;
			AuditStorageUnit.TAuditStorageUnit ActiveStorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			// Looks up the post list of the active audit storage unit with the argument 1; when
			// none is found the method returns false.
			aPostMd = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(ActiveStorageUnit, 1);
			bool Result = false;
			if (aPostMd != null)
			{
				// Only the Id of the model at index 0 is compared, exactly and case-sensitively,
				// with "10A".
				Result = (((MvAuditStepModelsUnit.TPostMd)aPostMd.GetModel(0)).Id == "10A");
			}
			return Result;
		}

		/// <summary>
		/// Converts a logical value to a corresponding text.
		/// </summary>
		internal static string BoolToString(TransferAnnualAccountHandle Self, bool aValue)
		{
			// The padding spaces act as separators when the result is concatenated into the log
			// lines of this file.
			string Result = " FALSE ";
			if (aValue) Result = " TRUE ";
			return Result;
		}

		internal bool InsertDB(TStream aStream, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			return true;
		}

		internal static bool IsSQLite()
		{
			bool Result = default;
			return Result;
		}

		/// <summary>
		/// Reads the command line into the ref parameters; an output whose option is absent keeps
		/// the caller's value, except UseTrue_BkPath, which is reset to false first, and FromFile,
		/// which is replaced when /BKPATH names an existing file.
		/// </summary>
		public static void GetAnnualAccountParams(TransferAnnualAccountHandle Self, ref string INFileName,
			ref string FromFile, ref bool WantAccMan, ref bool WantRowMan, ref bool WantSyncBAS,
			ref string TransDir, ref string StartDate, ref string StopDate, ref bool OldRowMan, ref bool UseTrue_BkPath)
		{
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{C22DA29B-E0ED-4AB8-A1B2-BC393A9B04F0}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TTransferAnnualAccount.GetAnnualAccountParams START");
			string TestStr;
			int TestInt, Test;

			string INSIENAME = "";
			string True_BkPath = "";
			UseTrue_BkPath = false;   //true if we retrieve the TrueBkPath param and if this file exists
			int StartParamPos = 1; //Standard ParamStr 1, skip ParamStr 0 if it is EXE NAME
			// ParamCount counts the arguments after the program name; with none the loop is
			// skipped and only the closing log lines run.
			TestInt = DelphiSystem.ParamCount();
			Test = StartParamPos;
			if (TestInt >= Test)
			{
				// TestInt becomes one past the last index, and the do-while stops when Test
				// reaches it, so ParamStr(1) through ParamStr(ParamCount) are visited; with 3
				// arguments Test takes 1, 2 and 3.
				TestInt++;
				do
				{
					// Each argument is upper-cased first, so option names match in any case, flag
					// values are compared with "T", and file paths come back in upper case.
					TestStr = SysUtils.AnsiUpperCase(DelphiSystem.ParamStr(Test));

					// Pos finds the option anywhere in the argument, but CopyStr reads the value
					// from a fixed position, so the value is correct only when the option begins
					// the argument; "/BKFILE" has 7 characters, so its value starts at 8. These
					// three file options form an else-if chain, so one argument feeds at most one
					// of them.
					if (DelphiSystem.Pos(INFileNameOpt, TestStr) > 0)
					{
						INFileName = CopyStr(TestStr, 8, TestStr.Length);
						INFileName = RemoveQuotes(Self, INFileName);
						// A named revision file that does not exist aborts parsing: FromFile and
						// the name are cleared, a critical message is shown and the method
						// returns, skipping later arguments, the /BKPATH override and the closing
						// log lines. An empty value passes through without a check.
						if (!string.IsNullOrEmpty(INFileName) && (!SysUtils.FileExists(INFileName)))
						{
							FromFile = "";
							INFileName = "";
							INSIENAME = "";
							TMEPMessages.ErrMsg(TErrMsgKind.ekCritical, 795, "Revisionsfilen findes ikke. Overførsel kan ikke foretages.", "", "");
							return;
						}

						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{2990A4C2-EF0B-48E2-B119-CC7CAA0A2398}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "INFileName: " + INFileName + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
					}
					else if (DelphiSystem.Pos(SIEFileOpt, TestStr) > 0)
					{
						// "/BKSIEFILE" has 10 characters, so the value starts at 11; INSIENAME is
						// local to this method, where it is only checked and logged.
						INSIENAME = CopyStr(TestStr, 11, TestStr.Length);
						INSIENAME = RemoveQuotes(Self, INSIENAME);
					}
					else if (DelphiSystem.Pos(FromFileOpt, TestStr) > 0)
					{
						FromFile = CopyStr(TestStr, 10, TestStr.Length);
						FromFile = RemoveQuotes(Self, FromFile);
						// FromFile is kept whether or not the file exists; the existence result
						// only decides which log text is written.
						if (SysUtils.FileExists(FromFile))
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{45EDC133-99D0-4823-813C-3E72966D6EC9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Exist TRUE, FromFile: " + FromFile + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
						else
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{45EDC133-99D0-4823-813C-3E72966D6EC9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Exist FALSE, FromFile: " + FromFile + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
					}

					// The remaining options are separate if statements, not part of the chain
					// above. A flag becomes true only when the text after the option is exactly T,
					// as in "/ACCMANT"; any other value, including an empty one, sets it false.
					if (DelphiSystem.Pos(WantAccManOpt, TestStr) > 0)
					{
						string aStr = CopyStr(TestStr, 8, TestStr.Length);
						aStr = RemoveQuotes(Self, aStr);
						WantAccMan = (aStr == "T");
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{71E775CA-CF09-40C1-965B-5AB2F4DA514D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "WantAccMan: " + BoolToString(Self, WantAccMan) + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
					}

					if (DelphiSystem.Pos(WantRowManOpt, TestStr) > 0)
					{
						string aStr = CopyStr(TestStr, 8, TestStr.Length);
						aStr = RemoveQuotes(Self, aStr);
						WantRowMan = (aStr == "T");
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{49ED8DF6-93C4-4163-9185-695D26A74162}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "WantRowMan: " + BoolToString(Self, WantRowMan) + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
					}

					// A /BKPATH value is read from position 10 of the argument.
					if (DelphiSystem.Pos(Param_BkPath, TestStr) > 0)
					{
						True_BkPath = CopyStr(TestStr, 10, TestStr.Length);
						True_BkPath = RemoveQuotes(Self, True_BkPath);
						if (SysUtils.FileExists(True_BkPath))
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{611300C0-79F5-412D-B0C0-EBD387D0D96E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Exist TRUE, True_BkPath: " + True_BkPath + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
						else
						{
							// A /BKPATH file that does not exist is cleared here, so it cannot
							// replace FromFile after the loop.
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{611300C0-79F5-412D-B0C0-EBD387D0D96E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "Exist FALSE, True_BkPath: " + True_BkPath + " (True_BkPath is set to empty string) " + "TTransferAnnualAccount.GetAnnualAccountParams");
							True_BkPath = "";
						}
					}
					if (DelphiSystem.Pos(WantSyncBASOpt, TestStr) > 0)
					{
						// "/SYNCBAS" has 8 characters, so the value is read from position 9; only
						// T switches the BasExport transfer on.
						string aStr = CopyStr(TestStr, 9, TestStr.Length);
						aStr = RemoveQuotes(Self, aStr);
						WantSyncBAS = (aStr == "T");
					}

					if (DelphiSystem.Pos(TransDirOpt, TestStr) > 0)
					{
						// The direction text is stored as given, without validation.
						string aStr = CopyStr(TestStr, 10, TestStr.Length);
						aStr = RemoveQuotes(Self, aStr);
						TransDir = aStr;
					}
					if (DelphiSystem.Pos(StartDateOpt, TestStr) > 0)
					{
						// Dates are passed on as raw text; no date parsing happens here.
						// "/STARTDT" has 8 characters, so the value starts at 9.
						string aStr = CopyStr(TestStr, 9, TestStr.Length);
						aStr = RemoveQuotes(Self, aStr);
						StartDate = aStr;
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{7D53735C-ED06-41DE-BEEB-DAA6A77924A0}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "StartDate: " + StartDate + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
					}
					if (DelphiSystem.Pos(StopDateOpt, TestStr) > 0)
					{
						// "/STOPDT" has 7 characters, so the value starts at 8.
						string aStr = CopyStr(TestStr, 8, TestStr.Length);
						aStr = RemoveQuotes(Self, aStr);
						StopDate = aStr;
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{532A7137-6516-48D5-A0C3-41D8E46229B1}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "StopDate: " + StopDate + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
					}

					// This check runs after every argument, but clearing INSIENAME means the
					// message appears once for each missing /BKSIEFILE value.
					if (!string.IsNullOrEmpty(INSIENAME) && (!SysUtils.FileExists(INSIENAME)))
					{
						TMEPMessages.ErrMsg(TErrMsgKind.ekCritical, 791, "SIE-filen eksisterer ikke", "", "");
						INSIENAME = "";
					}

					// The option takes no value and can only switch OldRowMan on.
					if (DelphiSystem.Pos(TxOldRowMan, TestStr) > 0)
					{
						OldRowMan = true;
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{D7933854-84B8-4E66-B5E9-63496B34410A}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OldRowMan: " + BoolToString(Self, OldRowMan) + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
					}
					Test++;
				} while (Test != TestInt);
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A5CAC31B-1858-47D8-9213-9AC465FDA80A}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ParamCount: " + SysUtils.IntToStr(DelphiSystem.ParamCount()) + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
			// An existing /BKPATH file takes priority over /FROMFILE whatever the argument order;
			// UseTrue_BkPath tells the caller that FromFile now holds that path.
			if (!string.IsNullOrEmpty(True_BkPath))
			{
				FromFile = True_BkPath;
				UseTrue_BkPath = true;
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{AF86F57F-F7D3-46B2-8617-CEB9981103F4}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "True_BkPath contains a Path -> FromFile := True_BkPath " + " " + "TTransferAnnualAccount.GetAnnualAccountParams");
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{81B109AF-C5AE-4C1D-AD6A-A864CD2A8EC2}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "UseTrue_BkPath: " + BoolToString(Self, UseTrue_BkPath) + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A5CAC31B-1858-47D8-9213-9AC465FDA80A}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "FromFile(True_BkPath): " + FromFile + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{93F678BB-218D-46FB-82CA-C58B893F569F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "sieFile: " + INSIENAME + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{893E09D4-1E12-44AD-B016-6E6EA924370D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TTransferAnnualAccount.GetAnnualAccountParams END");
		}
		/// <summary>
		/// Main proc TransferDataFromAnnualAccountProgram
		///
		/// Transfers the accounts manager, the row manager and the fund data from the closing of books file into the audit file.
		/// </summary>
		public static void TransferDataFromAnnualAccountProgram(TransferAnnualAccountHandle Self, AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit,
			string DoTransferFromFile = "", string DoTransferReFile = "",
			bool DoTransferAccMan = false, bool DoTransferRowMan = false, bool IsOldRowMan = false, bool DoTransferFundData = false,
			bool ExecuteFromAudit = false)
		{
			// fp carries the state shared with GetAccImportFile and ReadConvertedDB: the audit
			// unit, the execute-from-audit switch, the origin file name, the entry list and the
			// current entry index.
			TransferAnnualAccountState fp = default;
			StorageTypes.IReadManager LReadManager;

			// aStr1 receives the revision file name and aStr2 the closing of books file name from
			// GetAnnualAccountParams.
			string aStr1 = default, aStr2 = default;
			bool WantAccMan = default, WantRowMan = default, WantSyncBAS = default;
			string TransDir = default, StartDate = default, StopDate = default;
			bool OldRowMan = default, BokslutImportPath_Equal_BkFilePath = default;
			string _BKS_FileName = default, _SIE_FileName = default;
			bool Test;

			int t;
			AccountsManagerInterfaceUnit.IAccountsManager SourceCM;
			int Ord;

			AccountsManagerInterfaceUnit.IFinancialYearList FinancialYears;
			AccountsManagerInterfaceUnit.IFinancialYearList LastFinancialYears;
			AccountsManagerInterfaceUnit.IFinancialYear aFinancialYear;
			StorageXmlIndexUnit.IXMLFileType FileType;

			bool Again;
			bool HasTheAccountsManager, HadRMImported, HadFundDataImported;
			bool OKToImportAccSIE, OKToImportAccBKS;
			TemplateMetadataUnit.TTemplateMetadata TemplateMetadata;
			int I, I2;
			TDateTime aStartDate, aEndDate;
			bool IsAuditFileEmpty;
			string ClosingOfBookDB = "";
			string ExtractedDBFile;

			fp.ExecuteFromAudit = ExecuteFromAudit;
			fp.LAuditStorageUnit = LAuditStorageUnit;
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{FA7DAF98-DEE1-4003-BC04-A2EF2374C354}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram START");
			// The hourglass cursor pushed here is popped in the outer finally, so the returns
			// inside that try still restore it.
			ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);

			OKToImportAccBKS = false;
			OKToImportAccSIE = false;
			HadRMImported = false;
			HasTheAccountsManager = false;
			HadFundDataImported = false;
			fp.TheOriginBKFileName = "";

			// Runs started from the audit program skip the command line and force the path flag to
			// true; GetAccImportFile then treats the incoming file like a /BKPATH file, and the
			// archive name and date can be recorded at the end.
			if (!fp.ExecuteFromAudit)
				GetAnnualAccountParams(Self, ref aStr1, ref aStr2, ref WantAccMan,
					ref WantRowMan, ref WantSyncBAS, ref TransDir,
					ref StartDate, ref StopDate, ref OldRowMan, ref BokslutImportPath_Equal_BkFilePath);
			else
				BokslutImportPath_Equal_BkFilePath = true;
			// Caller arguments can only switch parts on: a false argument never clears a flag that
			// the command line set.
			if (DoTransferAccMan && !WantAccMan)
				WantAccMan = true;
			if (DoTransferRowMan && !WantRowMan)
				WantRowMan = true;
			if (IsOldRowMan && !OldRowMan)
				OldRowMan = true;
			// A caller-supplied file is used only when the command line gave no name and that file
			// exists.
			if (string.IsNullOrEmpty(aStr2) && SysUtils.FileExists(DoTransferFromFile))
				aStr2 = DoTransferFromFile;
			if (string.IsNullOrEmpty(aStr1) && SysUtils.FileExists(DoTransferReFile))
				aStr1 = DoTransferReFile;

			// DoTransferFundData maps onto the BasExport switch used in the section near the end.
			if (DoTransferFundData && !WantSyncBAS)
				WantSyncBAS = true;
			try
			{
				Again = true;
				// An audit unit without financial years cannot receive the transfer; with a null
				// unit this check is skipped.
				if ((fp.LAuditStorageUnit != null) && (CompDataUnit.TCompData.GetFinancialYearCount(fp.LAuditStorageUnit) < 1))
				{
					TMEPMessages.ErrMsg(TErrMsgKind.ekCritical, 793, "Revisionsfilen mangler regnskabsår. Overførsel kan ikke foretages.", "", "");
					return;
				}

				// The confirmation is asked only for command-line runs; answering No ends the
				// method before any archive is opened.
				if (!fp.ExecuteFromAudit && TMEPMessages.AskMsg(794, "Vil du overføre stamdata og saldobalance fra Årsafslutning?", TAskMsgBtn.ABYes) == TAskMsgResult.ARNo)
					return;

				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{43D697A4-96BA-4E40-B2E4-CAE69371181C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AAFileName: " + aStr2 + " - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
				// GetAccImportFile fills both names and, for command-line runs,
				// fp.TheOriginBKFileName, which is later stored as the import file name.
				GetAccImportFile(ref fp, aStr2,
					BokslutImportPath_Equal_BkFilePath, ref _BKS_FileName, ref _SIE_FileName);
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{F1B54558-3169-43D0-B06E-3114361F2D45}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "_BKS_FileName: " + _BKS_FileName + "  " + "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{BDC9CB92-B68A-406A-896C-A0F9FF3AE95F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "_SIE_FileName: " + _SIE_FileName + "  " + "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{D7DF4069-B63D-40FC-AB4E-E11E71D90109}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "GetMultYearTransfer: " + BoolToString(Self, RePaths.Units.RePaths.GetMultYearTransfer()) + "(If true means reading from the Bokslutsfile database) -  TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");

				// Only the archive has to exist; a missing SIE name just steers the choice below
				// towards the archive.
				if (!SysUtils.FileExists(_BKS_FileName))
				{
					TMEPMessages.ErrMsg(TErrMsgKind.ekCritical, 792, "The file: " + _BKS_FileName + "  can not be found.", "", "");
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{0170567A-F636-4A83-8D12-D1144D3C46CD}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, _BKS_FileName + " -> File is not found - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
					return;
				}

				LReadManager = TStorageManager.GetReadManager(_BKS_FileName);

				{
					StorageTypes.TArchiveStatus a156;
					a156 = LReadManager.GetArchiveStatus();
					// The archive status is only logged; every status, including locked, continues
					// to the reads below.
					switch (a156)
					{
						case StorageTypes.TArchiveStatus.asOk:
						case StorageTypes.TArchiveStatus.asWriteDenied:
						case StorageTypes.TArchiveStatus.asReadOnly:
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{D0366A75-E51E-4ADB-80E4-BFA6D56DED33}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "LReadManager.GetArchiveStatus -> asOk, asWriteDenied, asReadOnly - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
							break;
						case StorageTypes.TArchiveStatus.asLocked:
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{939975C2-4E4F-4520-A659-6BC35B4A61F3}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "LReadManager.GetArchiveStatus -> asLocked - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
							break;
						default:
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{7688D432-68D6-4D92-A0A0-38D82CDC4D7E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "LReadManager.GetArchiveStatus -> Undefined things has happed - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
							break;
					}
				}
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{0D7D1181-34F5-4CE4-8B05-6E206A885F67}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "LReadManager Assigned: " + BoolToString(Self, LReadManager != null) + "- TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
				// The same list is reused by each section below and freed in the inner finally.
				fp.LEntryList = new Elrevia.Vcl.TObjectList();
				// All views are closed before the audit data is changed.
				ViewUtils.TViewUtils.CloseAllViews();
				try
				{

					#region : IS REVISION EMPTY?
					// Is Revision empty or not?
					IsAuditFileEmpty = (CompDataUnit.TCompData.GetFinancialYearCount(fp.LAuditStorageUnit) > 0)
							&& (TCompData.GetStartFinancialYearTDateTime(fp.LAuditStorageUnit, 1) == 0);
					// The file counts as empty when it has a year whose first start date is 0, or
					// when its accounts manager holds no account info between the first year's
					// start and end. Example: one year running 1 January to 31 December with no
					// accounts gives true.
					if ((fp.LAuditStorageUnit.AccountsManager != null) && (CompDataUnit.TCompData.GetFinancialYearCount(fp.LAuditStorageUnit) > 0) && (TCompData.GetStartFinancialYearTDateTime(fp.LAuditStorageUnit, 1) != 0))
					{
						IsAuditFileEmpty = !(fp.LAuditStorageUnit.AccountsManager.FinancialYearContainsAccountsInfo(TCompData.GetStartFinancialYearTDateTime(fp.LAuditStorageUnit, 1), TCompData.GetEndFinancialYearTDateTime(fp.LAuditStorageUnit, 1)));
					}

					if (IsAuditFileEmpty)
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{3FE2CA55-F576-4B3F-8A19-5B7A60D9D403}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AuditfileIsEmpty" + "- TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
					#endregion : IS REVISION EMPTY?

					#region :: CHECK IMPORT SIE FILE
					// An SIE file is preferred only for single-year transfers or an empty audit
					// file.
					if (!(RePaths.Units.RePaths.GetMultYearTransfer()) || IsAuditFileEmpty)
					{
						// use the .sie as the first priority if it exists
						if (SysUtils.FileExists(_SIE_FileName))
						{
							OKToImportAccSIE = true;
							OKToImportAccBKS = false;
						}
						else
							if (TMEPMessages.AskMsg(767, "Alle regnskabsår vil blive overført fra Årsafslutning, hvis ikke søge sti til at importere fra Årsafslutning ændret sig i Værktøj/Indstillinger/Directories.", TAskMsgBtn.ABOkCancel) != TAskMsgResult.ARCancel)
						{
							// Without an SIE file the user confirms an import of all years from
							// the archive; Cancel leaves both switches false, so no accounts are
							// imported.
							OKToImportAccSIE = false;
							OKToImportAccBKS = true;
						}
						else
						{
							OKToImportAccSIE = false;
							OKToImportAccBKS = false;
						}
					}
					else
					{
						// Multi-year transfers into a file that already holds accounts always read
						// the archive, even when an SIE file exists.
						OKToImportAccSIE = false;
						OKToImportAccBKS = true;
					}
					#endregion :: CHECK IMPORT SIE FILE

					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{B63A37DC-0E2B-44D4-A60F-AE1DE62678C9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OKToImportAccSIE: " + BoolToString(Self, OKToImportAccSIE) + "  " + "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{3834C20C-4B2A-4E78-BE6C-70BF9374006B}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "OKToImportAccBKS: " + BoolToString(Self, OKToImportAccBKS) + "  " + "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");

					#region :: IMPORT .SIE OR .BKS
					// The SIE import is given whatever name GetAccImportFile chose, which may end
					// in SE, 00A or BKS. Without WantAccMan nothing is imported here, and the
					// archive branch below is not tried either.
					if ((OKToImportAccSIE) && (!(OKToImportAccBKS)) && WantAccMan)
					{
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{640E432B-AE13-4EEC-B71B-79B56DC550C6}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ImportBokslut - import of BKS, 00A or SIE-file - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram START");
						// HasTheAccountsManager takes the result of the SIE import.
						HasTheAccountsManager = SieImportUnit.TSieFileReader.Import
							(fp.LAuditStorageUnit, TSieImportType.sitDefault, _SIE_FileName, false);
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{F9606250-8ACC-4555-9C54-2ED09D722C19}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ImportBokslut - import of BKS, 00A or SIE-file - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram END");
					}
					else if ((OKToImportAccBKS) && (!(OKToImportAccSIE)))
					{
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{40C78E12-8CC8-4A1D-9247-E442C4B5CD07}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ImportBokslut - internal AccountManager instead of import a file(BKS) - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram START");

						#region :: ACCMAN
						if (WantAccMan)
						{
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{33A9EC2E-BA47-423A-A67F-5C4156E53D09}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AccMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram START");
							// Again repeats the read when the audit unit's first financial year is
							// rewritten further down, so the entries are read once more after that
							// change.
							while (Again)
							{
								Again = false;
								// Entries of the accounts-manager-package section are created as
								// TAMStorageReadEntry objects in fp.LEntryList, which is empty
								// here because each pass clears it at the end.
								LReadManager.CreateEntriesWithClass("accounts-manager-package",
								typeof(AccountsManagerUnit.TAMStorageReadEntry),
								fp.LEntryList, out FileType);
								FileType = null;
								LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{4DF1B566-7346-439F-BFD6-DA7EE7E813BB}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AccMan Assigned LEntryList: " + BoolToString(Self, fp.LEntryList != null) + "- TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
								Test = true;
								fp.Index = 0;
								// The scan stops at the first entry handled successfully; an entry
								// whose database conversion fails leaves Test true, so the next
								// entry is tried.
								while ((Test) && (fp.Index < fp.LEntryList.Count))
								{
									if (fp.LEntryList[fp.Index] is AccountsManagerUnit.TAMStorageReadEntry)
									{

										// An entry stored as an Access database with a GUID_DB
										// name is not read directly; a converted copy in the temp
										// folder is streamed into the accounts manager instead.
										if ((((AccountsManagerUnit.TAMStorageReadEntry)fp.LEntryList[fp.Index]).StoredDBType == TAMDbType.atAccessDB) && !string.IsNullOrEmpty(((AccountsManagerUnit.TAMStorageReadEntry)fp.LEntryList[fp.Index]).GUID_DB))
										{

											ClosingOfBookDB = ((AccountsManagerUnit.TAMStorageReadEntry)fp.LEntryList[fp.Index]).GUID_DB;
											LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{1934E7BB-24F9-47AA-B97A-AA7743151751}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "SQLite convert START GUID:  " + ((AccountsManagerUnit.TAMStorageReadEntry)fp.LEntryList[fp.Index]).GUID_DB);

											// First attempt: GetConvertedMdb is given the GUID_DB
											// and a temp-folder path named after it; on success
											// that file is read.
											if (TConvertMdbToSQLite.GetConvertedMdb(((AccountsManagerUnit.TAMStorageReadEntry)fp.LEntryList[fp.Index]).GUID_DB, CyveviaSystemUtils.TFileUtils.GetTempPath() + ClosingOfBookDB))
											{
												AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "ConvertMdbToSQLiteConvertedMdb", "", "");

												// ReadConvertedDB logs the GUID of the entry at
												// fp.Index, so it must run before fp.Index is
												// incremented and before the list is cleared.
												ReadConvertedDB(ref fp, CyveviaSystemUtils.TFileUtils.GetTempPath() + "/" + ClosingOfBookDB);
												Test = false;
											}
											else
											{
												// Second attempt: the database is extracted from the
												// archive by ExtractClosingOfBookDB and converted
												// into the same temp path; an empty extraction
												// result skips the conversion without any message.
												ExtractedDBFile = ExtractClosingOfBookDB(Self, _BKS_FileName);
												if (!string.IsNullOrEmpty(ExtractedDBFile))
												{
													if (ConvertMdbToSQLiteUnit.TConvertMdbToSQLite.ConvertSQLiteToMdb(TConvertMdbToSQLite.ClassRef.Instance,
													ExtractedDBFile, CyveviaSystemUtils.TFileUtils.GetTempPath() + ClosingOfBookDB, "accounts_swe"))
													{
														AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "ConvertMdbToSQLiteConvertSQLiteToMdb", "", "");

														ReadConvertedDB(ref fp, CyveviaSystemUtils.TFileUtils.GetTempPath() + ClosingOfBookDB);
														Test = false;
													}
													else
													{
														// On a failed conversion a warning is shown and Test
														// stays true, so the scan moves on to the next
														// entry.
														LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{E1957925-34E3-4FA8-9C2E-2B3243BBC6D2}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "SQLite convert ERROR 1GUID:  " + ((AccountsManagerUnit.TAMStorageReadEntry)fp.LEntryList[fp.Index]).GUID_DB);
														TMEPMessages.ErrMsg(TErrMsgKind.ekWarning, 4572, "Import av avsnittsindelning kunde inte slutföras på grund av att databaskonverteringen misslyckades", "", "");
													}
												}
											}
										}
										else  //no GUID_DB
										{
											LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{2A7BEA3C-912B-4C04-AD56-936406723CBA}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AccMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram FOUND");

											// Entries without a database GUID are read straight
											// into the audit storage unit.
											LReadManager.ReadEntry((
											fp.LEntryList[fp.Index] as AccountsManagerUnit.TAMStorageReadEntry), fp.LAuditStorageUnit.StorageUnit);
											Test = false;
										}
									}
									fp.Index++;
								}
								// The list is emptied before the next pass or section adds
								// entries.
								fp.LEntryList.Clear();
								// The source is the audit unit's own accounts manager, now holding
								// the accounts just read, so its years drive the year list of the
								// audit file.
								SourceCM = fp.LAuditStorageUnit.AccountsManager;
								FinancialYears = SourceCM.GetFinancialYearList(SourceCM.NewFinancialYearQuery());
								t = FinancialYears.GetCount();
								// t is the total year count, so the last t years cover every year
								// the accounts manager knows.
								LastFinancialYears = SourceCM.GetLastXFinancialYearList(t);
								LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{6A70A4FB-29D7-4182-A3EB-B4C1CDF30E20}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AccMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram 1");
								//Synchronize the FinancialYears on LAuditStorageUnit.AccountsManager with any IFinancialYears in Accountsmanager for the current file
								for (Ord = 0; Ord <= t - 1; Ord++)
								{
									// Years present in the accounts manager but missing from the
									// audit list are added, matched on both start and end date.
									aStartDate = LastFinancialYears.GetFinancialYear(Ord).GetStartDate();
									aEndDate = LastFinancialYears.GetFinancialYear(Ord).GetEndDate();
									if (fp.LAuditStorageUnit.FinancialYears.IndexOf(aStartDate, aEndDate) == -1)
									{
										fp.LAuditStorageUnit.FinancialYears.AddFinancialYear(aStartDate, aEndDate);
									}
								}
								LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{C23F5F7F-73CC-4712-B8C3-92D1A57E052C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AccMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram 2");
								// Years are then removed from the end of the audit list while the
								// year at index 0 ends before year t-1 of the source list; a
								// failing delete is swallowed and the condition is tested again.
								while (fp.LAuditStorageUnit.FinancialYears.get_FinancialYears(0).GetEndDate() < LastFinancialYears.GetFinancialYear(t - 1).GetEndDate())
								{
									try
									{
										fp.LAuditStorageUnit.FinancialYears.DeleteLastFinancialYear();
									}
									catch (System.Exception)
									{
										//exceptions raised by this are ignored
									}
								}
								LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{150EC30E-9A23-442C-B65C-8E52153BD05E}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AccMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram 3");
								I = 0;
								do
								{
									aFinancialYear = LastFinancialYears.GetFinancialYear(I);
									if (fp.LAuditStorageUnit.FinancialYears.IndexOf(aFinancialYear.GetStartDate(), aFinancialYear.GetEndDate()) == -1)
									{
										// If that year is still missing and the audit list's first
										// year has no end date, that first year is rewritten to
										// the source dates and Again repeats the whole read;
										// otherwise the year is appended.
										if ((I == 0) && (fp.LAuditStorageUnit.FinancialYears.get_FinancialYears(0).GetEndDate() == 0))
										{
											fp.LAuditStorageUnit.FinancialYears.ChangeFinancialYear(aFinancialYear.GetStartDate(), aFinancialYear.GetEndDate(), 0);
											Again = true;
										}
										else fp.LAuditStorageUnit.FinancialYears.AddFinancialYear(aFinancialYear.GetStartDate(), aFinancialYear.GetEndDate());
									}
									I++;
								}
								while (I != 1);
							}
							// HasTheAccountsManager is set once WantAccMan is on in this branch,
							// whether or not a matching entry was found.
							HasTheAccountsManager = true;
							LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{87C3EEB1-A147-4D6F-A2C0-7AC2DECA369F}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "AccMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram END");
						}
						#endregion :: ACCMAN
					}
					#endregion :: IMPORT .SIE OR .BKS

					#region :: ROWMAN

					if (WantRowMan)
					{

						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{DCC0FC19-5614-4DFE-8445-21966B89586B}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "RowMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram START");
						// Row model entries are created before the question is asked, so the list
						// is cleared below even when the user declines.
						LReadManager.CreateEntriesWithClass("AccountRowModelManager", typeof(AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry),
						fp.LEntryList, out FileType);
						FileType = null;

						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{F9463539-EF3A-4B47-87F9-70F2221EB105}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "RowMan Assigned LEntryList1: " + BoolToString(Self, fp.LEntryList != null) + " - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{B9DE0181-C9E3-4C6A-9949-9110C0C90959}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "RowMan Assigned LEntryList1 count: " + SysUtils.IntToStr(fp.LEntryList.Count) + " - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
						// Runs started from the audit program update the row model manager without
						// asking.
						if (fp.ExecuteFromAudit || TMEPMessages.AskMsg(1497, "Vil du opdatere posttypeinddelingen i Revision med posttypeinddelingen fra Årsafslutning?", TAskMsgBtn.ABYes) == TAskMsgResult.ARYes)
						{
							Test = true;
							// Find the file description
							fp.Index = 0;
							// Only the first TAccountRowModelManagerReadEntry is read into the
							// audit storage unit; HadRMImported records that it was.
							while ((Test) && (fp.Index < fp.LEntryList.Count))
							{
								if (fp.LEntryList[fp.Index] is AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry)
								{
									LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{AE6BD67B-8ADF-4538-BC94-67B6E094D9F8}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "RowMan - TAccountRowModelManagerReadEntry - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram FOUND");

									LReadManager.ReadEntry((
									fp.LEntryList[fp.Index] as AccountRowModelManagerUnit.TAccountRowModelManagerReadEntry), fp.LAuditStorageUnit.StorageUnit);
									Test = false;
									HadRMImported = true;
								}
								fp.Index++;
							}
						}

						// Clearing here keeps row model entries out of the BasExport scan below.
						if (fp.LEntryList.Count > 0)
						{
							fp.LEntryList.Clear();
						}


						// After an import, the template metadata of the first row manager that has
						// any is copied to the manager level and its description and name are
						// stored as storage metadata; break stops after that first match.
						if ((HadRMImported) && (fp.LAuditStorageUnit.AccountRowModelManager.ModelsCount > 0))
						{
							for (I2 = 0; I2 <= (fp.LAuditStorageUnit.AccountRowModelManager.ModelsCount - 1); I2++)
							{

								TemplateMetadata = fp.LAuditStorageUnit.AccountRowModelManager.get_RowManagers(I2).TemplateMetaData;
								if (TemplateMetadata != null)
								{
									fp.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Assign(TemplateMetadata.CreateCopy());
									fp.LAuditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerDescription, fp.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Description);
									fp.LAuditStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdAccountsManagerTemplateName, fp.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Name);
									LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{B504F64C-3688-483A-8A34-D6F8DF547C57}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "RowMan - Set AccountRowModelManager.TemplateMetaData +TemplateMetaData.Description : " + fp.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Description + " TemplateMetaData.Name: " + fp.LAuditStorageUnit.AccountRowModelManager.TemplateMetaData.Name + "Used RowMan: " + SysUtils.IntToStr(I2) + " TTransferAnnualAccount.TransferDataFromAnnualAccountProgram");
									break;
								}
							}
						}
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{B504F64C-3688-483A-8A34-D6F8DF547C57}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "RowMan - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram END");
					}
					#endregion :: ROWMAN

					#region :: BASEXPORT
					// Fund data from the BasExport section is read only for files that are not
					// bureau files, and only the first TBasExportReadEntry is used.
					if ((WantSyncBAS) && (!(fp.LAuditStorageUnit.IsBureauFile)))
					{
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{38EA0142-B3DA-4841-8A11-D2F76070A294}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "SyncBas - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram START");
						LReadManager.CreateEntriesWithClass("BasExport", typeof(TBasExportReadEntry), fp.LEntryList, out FileType);
						FileType = null;

						Test = true;
						fp.Index = 0;
						while ((Test) && (fp.Index < fp.LEntryList.Count))
						{
							if (fp.LEntryList[fp.Index] is TBasExportReadEntry)
							{
								LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{65868AE7-8B3D-4A8E-8FA6-DFEF7A084ABA}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "SyncBas TBasExportReadEntry - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram FOUND");

								LReadManager.ReadEntry((
								fp.LEntryList[fp.Index] as TBasExportReadEntry), fp.LAuditStorageUnit.StorageUnit);
								Test = false;
								HadFundDataImported = true;
							}
							fp.Index++;
						}
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{CB1B6074-43A0-44EE-80D1-A6D60BE1DA0B}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "SyncBas - TTransferAnnualAccount.TransferDataFromAnnualAccountProgram END");
					}
					#endregion :: BASEXPORT

					// Each part that was actually read gets its own import date stamp in the
					// company data.
					if (HadRMImported)
					{
						CompDataUnit.TCompData.SetClosingAccRowMFileImport_DateOfFileImport(fp.LAuditStorageUnit, false);
					}

					if ((HasTheAccountsManager))
					{
						CompDataUnit.TCompData.SetClosingAccAccManFileImport_DateOfFileImport(fp.LAuditStorageUnit, false);
						// The application name field is set to a fixed text naming this import
						// route.
						CompDataUnit.TCompData.SetFileImport_ApplicationName(fp.LAuditStorageUnit, "Import udført nedenunder: \"Import fra Årsafslutning\"");
					}
					if ((HadFundDataImported))
					{
						CompDataUnit.TCompData.SetClosingAccFundDatFileImport_DateOfFileImport(fp.LAuditStorageUnit, false);
					}
					if (HadRMImported || HasTheAccountsManager || HadFundDataImported)
					{
						// Runs started from the audit program record the path passed in by the
						// caller; command-line runs record the name built by GetAccImportFile,
						// which is the base name plus BKS, or the full path when the path flag
						// pointed at an existing file.
						if (fp.ExecuteFromAudit)
							CompDataUnit.TCompData.SetClosingAccFileImport_FileName(fp.LAuditStorageUnit, aStr2);
						else CompDataUnit.TCompData.SetClosingAccFileImport_FileName(fp.LAuditStorageUnit, fp.TheOriginBKFileName);
						// ExecutedByBK is true exactly for command-line runs.
						CompDataUnit.TCompData.SetClosingAccFileImport_ExecutedByBK(fp.LAuditStorageUnit, !fp.ExecuteFromAudit);

						// The archive path and today's date are recorded only when accounts came
						// from the archive branch with the path flag set; GetAccImportFile tries
						// this stored name as an SIE candidate on the next transfer.
						if ((HasTheAccountsManager) && (BokslutImportPath_Equal_BkFilePath) && OKToImportAccBKS)
						{
							CompDataUnit.TCompData.SetFileImport_FileName(fp.LAuditStorageUnit, _BKS_FileName);
							CompDataUnit.TCompData.SetFileImport_DateOfFileImport(fp.LAuditStorageUnit, DateUtils.Today());
						}

						if (HadRMImported)
						{
							// Analytics events report which parts were imported.
							AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "RowManIsImported", "", "");

						}

						if (HasTheAccountsManager)
						{
							AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("TransferAnnualAccount", "", "AccManIsImported", "");
						}
					}
				}
				finally
				{
					// The reader is closed and the list freed even when a read throws.
					LReadManager.Close();
					LReadManager = null;
					fp.LEntryList.Free();
				}
			}
			finally
			{
				// Restores the cursor pushed at the start, also after the early returns inside the
				// try.
				ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
			}
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{A35A09AC-F133-4B06-A5D1-66BB10EFCB3D}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "TTransferAnnualAccount.TransferDataFromAnnualAccountProgram END");
		}

		/// <summary>
		/// Decides whether a transfer should run and, when it returns true, leaves the revision
		/// file name in INFileName; INFileName is cleared only when the arguments were parsed and
		/// the result is false.
		/// </summary>
		public static bool CheckIfTransfer(TransferAnnualAccountHandle Self, AuditStorageUnit.TAuditStorageUnit ActiveStorageUnit, ref string INFileName,
		string DoTransferFromFile = "", string DoTransferReFile = "", bool DoTransferAccMan = false,
		bool DoTransferRowMan = false)
		{
			int TestInt, Test;
			string TestStr;
			bool Result;

			bool DoTransferSync = false;
			string aStr = "";
			string FromFile = "";
			string DoTransferFromFile_BkPath = "";


			// A caller-named revision file that differs from the open audit file, compared in
			// upper case, stops the transfer with a critical message; the check runs only when an
			// active unit exists and both names are non-empty.
			if ((ActiveStorageUnit != null) && !string.IsNullOrEmpty(ActiveStorageUnit.FileName) && !string.IsNullOrEmpty(DoTransferReFile) && (SysUtils.AnsiUpperCase(DoTransferReFile) != SysUtils.AnsiUpperCase(ActiveStorageUnit.FileName)))
			{
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{371358FA-B139-47D6-932B-B2CCF352683C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "DoTransferReFile <> ActiveStorageUnit.FileName: " + DoTransferReFile + " and " + ActiveStorageUnit.FileName + " is not the same when transfer from: " + DoTransferFromFile + "  " + "TTransferAnnualAccount.GetAnnualAccountParams");
				Result = false;
				TMEPMessages.ErrMsg(TErrMsgKind.ekCritical, 790, "Overførslen fra Årsafslutning afbrydes. Filen i den angivne sti i Årsafslutning er ikke den samme, som den åbne Revisionsfil. Du må kun have den aktuelle Revisionsfil åben samtidig med overførsel fra Årsafslutning.", "", "");
			}
			else if (!string.IsNullOrEmpty(INFileName)) Result = false;
			else
			{
				int _StartParamPos = 1; //Standard ParamStr 1, skip ParamStr 0 if it is EXE NAME
				TestInt = DelphiSystem.ParamCount();
				Test = _StartParamPos;
				if (TestInt >= Test)
				{
					// Same loop shape as in GetAnnualAccountParams: TestInt is one past the last
					// index, so ParamStr(1) to ParamStr(ParamCount) are visited.
					TestInt++;
					do
					{
						TestStr = SysUtils.AnsiUpperCase(DelphiSystem.ParamStr(Test));
						if (DelphiSystem.Pos(INFileNameOpt, TestStr) > 0)
						{
							INFileName = CopyStr(TestStr, 8, TestStr.Length);
							INFileName = RemoveQuotes(Self, INFileName);
							// Unlike GetAnnualAccountParams, a missing revision file is cleared
							// silently and parsing continues.
							if (!string.IsNullOrEmpty(INFileName) && (!SysUtils.FileExists(INFileName)))
							{
								FromFile = "";
								INFileName = "";
							}
						}
						// The /BKPATH and /FROMFILE values are kept without an existence check at
						// this point; /BKPATH is checked after the loop.
						if (DelphiSystem.Pos(Param_BkPath, TestStr) > 0) DoTransferFromFile_BkPath = RemoveQuotes(Self, CopyStr(TestStr, 10, TestStr.Length));
						if (DelphiSystem.Pos(FromFileOpt, TestStr) > 0) FromFile = RemoveQuotes(Self, CopyStr(TestStr, 10, TestStr.Length));
						// A flag the caller already set to true is not parsed again, so arguments
						// cannot switch it off.
						if (DoTransferAccMan == false)
							if (DelphiSystem.Pos(WantAccManOpt, TestStr) > 0)
							{
								aStr = RemoveQuotes(Self, CopyStr(TestStr, 8, TestStr.Length));
								DoTransferAccMan = (aStr == "T");
							}
						if (DoTransferRowMan == false)
							if (DelphiSystem.Pos(WantRowManOpt, TestStr) > 0)
							{
								aStr = RemoveQuotes(Self, CopyStr(TestStr, 8, TestStr.Length));
								DoTransferRowMan = (aStr == "T");
							}
						if (DelphiSystem.Pos(WantSyncBASOpt, TestStr) > 0)
						{
							// The value is first read from position 10 and, when empty, from 9:
							// "/SYNCBAS:T" yields T at position 10, while "/SYNCBAST" gives
							// nothing at 10 and T at 9.
							aStr = RemoveQuotes(Self, CopyStr(TestStr, 10, TestStr.Length));
							if (string.IsNullOrEmpty(aStr))
								aStr = RemoveQuotes(Self, CopyStr(TestStr, 9, TestStr.Length));
							DoTransferSync = aStr == "T";
						}
						Test++;
					} while (Test != TestInt);
				}
				// Source precedence: an existing /BKPATH file, then /FROMFILE, then the caller's
				// DoTransferFromFile.
				if (!string.IsNullOrEmpty(DoTransferFromFile_BkPath))
					if (SysUtils.FileExists(DoTransferFromFile_BkPath))
						FromFile = DoTransferFromFile_BkPath;
				if (string.IsNullOrEmpty(FromFile))
					FromFile = DoTransferFromFile;
				// The caller's revision file fills in only when no valid /BKFILE was given.
				if (string.IsNullOrEmpty(INFileName)) INFileName = DoTransferReFile;
				// True needs a source file, a revision file and at least one of the three parts;
				// with both files named but all three flags false, the result is false.
				if (string.IsNullOrEmpty(FromFile) || string.IsNullOrEmpty(INFileName) || ((!(DoTransferAccMan) && !(DoTransferRowMan)) && !(DoTransferSync))) Result = false; else Result = true;
				if (!Result) INFileName = "";
			}
			return Result;
		}

		/// <summary>
		/// Extract the accounts_swe from the Closing of books file
		/// </summary>
		public static string ExtractClosingOfBookDB(TransferAnnualAccountHandle Self, string ClosingOfBookFile)
		{
			#region ::: INIT
			// Reader starts as null and the list is created before the try, so the finally always
			// has a list to free.
			StorageTypes.IReadManager Reader = null;
			TObjectList FileList;
			string Result;
			StorageXmlIndexUnit.IXMLFileType FileType;

			Result = "";
			FileList = new TObjectList();
			#endregion ::: INIT

			try
			{
				Reader = TStorageManager.GetReadManager(ClosingOfBookFile);

				StorageTypes.TArchiveStatus a156;
				a156 = Reader.GetArchiveStatus();
				// Only archives that can be read (ok, write-denied or read-only) are searched;
				// every other status leaves the result empty.
				switch (a156)
				{
					case StorageTypes.TArchiveStatus.asOk:
					case StorageTypes.TArchiveStatus.asWriteDenied:
					case StorageTypes.TArchiveStatus.asReadOnly:
						// The same accounts-manager-package section is read here, but its entries
						// are created as TStorageReadClosingOfBooks objects.
						Reader.CreateEntriesWithClass("accounts-manager-package", typeof(ClosingOfBooksImportUnit.TStorageReadClosingOfBooks), FileList, out FileType);
						if (FileList.Count > 0)
						{
							// Only the first entry is read, with no target storage unit; its
							// TempFileName becomes the result.
							Reader.ReadEntry(FileList[0] as ClosingOfBooksImportUnit.TStorageReadClosingOfBooks, null);
							Result = ((ClosingOfBooksImportUnit.TStorageReadClosingOfBooks)FileList[0]).TempFileName;
						}
						else LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{8D5BB04E-6493-4CEF-B0C7-13E963762BD9}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ExtractClosingOfBookDB: Can not find the dtabase in Closingofbooks");
						break;
					default:
						// An empty result makes the caller skip the conversion step.
						LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{362701E1-2D48-4C2F-87D9-347AEED14CF5}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "ExtractClosingOfBookDB: Can not read the Closingofbook file");
						break;
				}
			}
			finally
			{
				// The reader is closed and the list freed on every path after the reader was
				// obtained.
				Reader.Close();
				FileList.Free();
			}
			return Result;
		}

		/// <summary>
		/// Each of these members forwards to TObjectHelper with this instance or Self, so the class
		/// exposes the TObject-style runtime members without logic of its own.
		/// </summary>
		public void Free() => TObjectHelper.Free(this);
		[return: TAliasType(typeof(ObjectClassRef))]
		public ObjectClassRef ClassType() => TObjectHelper.ClassType(this);
		public static string ClassName(TransferAnnualAccountHandle Self) => TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(TransferAnnualAccountHandle Self, [In] string Name) => TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasType(typeof(ObjectClassRef))]
		public static ObjectClassRef ClassParent(TransferAnnualAccountHandle Self) => TObjectHelper.ClassParent(Self);
		public static Type ClassInfo(TransferAnnualAccountHandle Self) => TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(TransferAnnualAccountHandle Self, ObjectClassRef AClass) => TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(TransferAnnualAccountHandle Self, [In] string AName) => TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(TransferAnnualAccountHandle Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In] string AName) => TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
		/// <summary>
		/// fp is passed by reference, so TheOriginBKFileName written here reaches the caller;
		/// aUseTrue_BkPath is a value parameter whose changes stay local to this method.
		/// </summary>
		private static void GetAccImportFile([In] ref TransferAnnualAccountState fp, string IncomingBKS_FileName, bool aUseTrue_BkPath, ref string BKS_FileName, ref string SIE_FileName)
		{
			// Both outputs are reset, so an empty BKS_FileName on return means the incoming
			// archive was not found.
			BKS_FileName = "";
			SIE_FileName = "";
			// The last three characters of the file name are cut off, keeping the dot:
			// "C:\DATA\KUNDE.BKS" gives "KUNDE.BKS" and then "KUNDE.", to which BKS, 00A or SE is
			// appended below.
			var BaseFileName = SysUtils.ExtractFileName(IncomingBKS_FileName);
			BaseFileName = CopyStr(BaseFileName, 1, (BaseFileName?.Length ?? 0) - 3);

			// For command-line runs the origin name defaults to the bare name with BKS appended,
			// without a folder.
			if (!(fp.ExecuteFromAudit)) fp.TheOriginBKFileName = BaseFileName + "BKS";

			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{9BF38FC2-4AB2-41A6-B0C7-5E9E8026727C}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "START to find a file to use- TTransferAnnualAccount GetAccImportFile");

			#region ::Look for BKS_FileName in current path or parameter TrueBkPath, if ok, we have the file
			// With the path flag set and the file present, the full path also becomes the origin
			// name; when the file is absent the flag is dropped, so it cannot be used as the SIE
			// source.
			if (aUseTrue_BkPath)
				if (SysUtils.FileExists(IncomingBKS_FileName))
				{
					BKS_FileName = IncomingBKS_FileName;
					fp.TheOriginBKFileName = IncomingBKS_FileName;
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{04EEF971-704C-4C34-A6F5-41AE31EEDAFF}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "1 File name result, BKS_FileName: " + BKS_FileName + " - TTransferAnnualAccount GetAccImportFile");
				}
				else aUseTrue_BkPath = false;
			#endregion::Look for BKS_FileName in current path or parameter TrueBkPath, if ok, we have the file

			#region ::Look for BKS_FileName in current path, if ok, we have the file
			// Reached when the flag is off or the file was not found above; an existing file
			// becomes the archive and the flag is cleared, so the SIE name is searched below.
			if (string.IsNullOrEmpty(BKS_FileName) && SysUtils.FileExists(IncomingBKS_FileName))
			{
				BKS_FileName = IncomingBKS_FileName;
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{929E31DD-4506-4F1E-8C45-827C6FEEF6FF}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "2 File name result, BKS_FileName: " + BKS_FileName + " - TTransferAnnualAccount GetAccImportFile");
				aUseTrue_BkPath = false;
			}
			#endregion ::Look for BKS_FileName in current path, if ok, we have the file

			#region ::Look for SIE_FileName in file path and BKS_FileName,if found, it is used

			if (string.IsNullOrEmpty(SIE_FileName) && !string.IsNullOrEmpty(BKS_FileName))
			{
				// Only the flagged route uses the archive itself as the SIE import file.
				if (aUseTrue_BkPath)
				{
					SIE_FileName = BKS_FileName;
					LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{4923A6B2-D471-4EFB-9E56-D8DE66A3EA22}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "3 File name result, SIE_FileName: " + SIE_FileName + " - TTransferAnnualAccount GetAccImportFile");
				}
			}
			#endregion ::Look for SIE_FileName in file path and BKS_FileName,if found, it is used

			#region ::if not found, it is used
			// The remaining candidates are tried in order and the first existing one wins: the
			// name stored by the previous import, then base name plus 00A, SE and BKS in the
			// closing of books import path, e.g. that path plus "KUNDE.00A".
			if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(CompDataUnit.TCompData.GetFileImport_FileName(fp.LAuditStorageUnit)))
			{
				SIE_FileName = CompDataUnit.TCompData.GetFileImport_FileName(fp.LAuditStorageUnit);
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{6930D2D6-A0F3-4D0F-AAA3-54B9EA8BCE18}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "4 File name result, SIE_FileName: " + SIE_FileName + " - TTransferAnnualAccount GetAccImportFile");
			}

			if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(RePaths.Units.RePaths.GetBokslutImportPath(true) + BaseFileName + "00A"))
			{
				SIE_FileName = RePaths.Units.RePaths.GetBokslutImportPath(true) + BaseFileName + "00A";
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{69D1C50D-9695-4006-93A3-B16E749D9440}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "5 File name result, SIE_FileName: " + SIE_FileName + " - TTransferAnnualAccount GetAccImportFile");
			}

			if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(RePaths.Units.RePaths.GetBokslutImportPath(true) + BaseFileName + "SE"))
			{
				SIE_FileName = RePaths.Units.RePaths.GetBokslutImportPath(true) + BaseFileName + "SE";
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{1CCBC303-74B9-4616-B728-300EC6557323}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "6 File name result, SIE_FileName: " + SIE_FileName + " - TTransferAnnualAccount GetAccImportFile");
			}

			if (string.IsNullOrEmpty(SIE_FileName) && SysUtils.FileExists(RePaths.Units.RePaths.GetBokslutImportPath(true) + BaseFileName + "BKS"))
			{
				SIE_FileName = RePaths.Units.RePaths.GetBokslutImportPath(true) + BaseFileName + "BKS";
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{5D8A8F2B-2493-46B1-9EB9-FC1FAC40BCB1}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "7 File name result, SIE_FileName: " + SIE_FileName + " - TTransferAnnualAccount GetAccImportFile");
			}
			#endregion ::if not found, it is used

			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{2E880B59-3054-4340-A3FE-C646ABC9BC41}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "END of looking for a file to use - TTransferAnnualAccount GetAccImportFile");
		}

		/// <summary>
		/// Reads the accounts manager from the converted database file
		/// </summary>
		private static bool ReadConvertedDB([In] ref TransferAnnualAccountState fp, string DBFile)
		{
			bool Result = default;
			TFileStream ACloStream;
			// The file is opened for reading and denies other writers while the accounts manager
			// reads it; the stream is freed in the finally even when the read throws.
			ACloStream = new TFileStream(DBFile, SysUtils.fmOpenRead | SysUtils.fmShareDenyWrite);

			try
			{
				fp.LAuditStorageUnit.AccountsManager.ReadFromStream(ACloStream);
				// The log line reads the entry at fp.Index, so the caller must keep that index and
				// the list unchanged until this returns.
				LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{E2BF295A-943A-4FB0-93FD-30DF66DDA8B8}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltInfo, "SQLite convert ENDGUID:  " + ((AccountsManagerUnit.TAMStorageReadEntry)fp.LEntryList[fp.Index]).GUID_DB);
			}
			finally
			{
				ACloStream.Free();
			}
			return Result;
		}

	}
}
