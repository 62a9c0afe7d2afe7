/*
 * Holds the static helpers the audit application uses when it opens and saves files. They read
 * command-line switches, choose between bureau database storage and a plain file, and check a file
 * against the check-in/check-out folders. They also reserve a per-user marker file, ask for a user
 * name and read key=value settings. Several helpers take the instance as Self and read or change
 * its state (NewFileFromBureau, SimpleCheckoutManager, CurrentClientIDS, FNetWorkUniqFileName),
 * and some change the shared TMEPGlobal user name. User choices come from TMEPMessages prompts,
 * whose button results set the out and return values.
 */
#pragma warning disable 1591
#pragma warning disable 109
namespace AuditAppUnit
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using DataModelTypes;
	using CYVEVIAMessagesUnit;
	using SimpleCheckoutTypesUnit;
	using tiTigerConnectionUnit;
	
	
	public abstract partial class TAuditApp : IMEPModelManagerInitializator, IDisposable
	{
		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TAuditApp.AppInstanceHandle Self, [In()] string AName)
		{
			// Delegates entirely to TObjectHelper, as do the three members that follow.
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethodAttribute(4u)]
		public static string MethodName(TAuditApp.AppInstanceHandle Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the class constructor of AuditAppUnit.Units.AuditAppUnit before TAuditApp's static
		/// state is used, so unit-level setup always comes first.
		/// </summary>
		static TAuditApp()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::AuditAppUnit.Units.AuditAppUnit).TypeHandle);
		}
		
		/// <summary>
		/// Reads a length-prefixed buffer: byte 0 is the length and the text follows it. The length
		/// is capped by the bytes actually present, so {3,'a','b','c','d'} gives "abc" and {9,'a'}
		/// gives "a". A null or empty buffer gives "".
		/// </summary>
		private static string ShortStringToString(byte[] data)
		{
			if (data == null || data.Length == 0) return "";
			int length = System.Math.Min(data[0], data.Length - 1);
			return System.Text.Encoding.Default.GetString(data, 1, length);
		}
		
		/// <summary>
		/// Builds the 256-byte length-prefixed form that ShortStringToString reads: text is encoded
		/// with Encoding.Default, cut to 255 bytes, and its length is stored in byte 0. For
		/// example, "abc" gives data[0]=3 followed by the three bytes. Null is treated as "".
		/// </summary>
		private static byte[] StringToShortStringData(string value)
		{
			byte[] data = new byte[256];
			byte[] bytes = System.Text.Encoding.Default.GetBytes(value ?? "");
			int length = System.Math.Min(bytes.Length, 255);
			data[0] = (byte)length;
			System.Array.Copy(bytes, 0, data, 1, length);
			return data;
		}
		
		/// <summary>
		/// Scans arguments 1..ParamCount for the first one that contains Param anywhere, ignoring
		/// case. It returns whether one matched and puts the text in Value, either the whole
		/// argument or, with CutParam, the argument with Param's length of leading characters
		/// removed.
		/// </summary>
		private static bool FindCommandLineParam([In()] Elrevia.Delphi.ShortString Param, ref Elrevia.Delphi.ShortString Value, bool CutParam)
		{
			#region Variable Declarations
			bool _ParseInputParam = default(bool);
			string paramText;
			string inputParam;
			#endregion
			
			// Clears Value to empty first, so a false result always leaves an empty Value.
			Value.Data[0] = 0;
			_ParseInputParam = false;
			if (Elrevia.Delphi.Units.System.ParamCount() > 0)
			{
				for (int InputParamsCount = 1; InputParamsCount <= Elrevia.Delphi.Units.System.ParamCount(); InputParamsCount++)
				{
					paramText = SysUtils.AnsiUpperCase(ShortStringToString(Param.Data));
					inputParam = Elrevia.Delphi.Units.System.ParamStr(InputParamsCount);
					// The flag makes the first matching argument win; later matches are still
					// looped over but ignored.
					if (Elrevia.Delphi.Units.System.Pos(paramText, SysUtils.AnsiUpperCase(inputParam)) > 0 && !_ParseInputParam)
					{
						_ParseInputParam = true;
						if (CutParam)
						{
							// Copy is 1-based: for Param "/F=" (length 3) and argument "/F=abc" it
							// copies from position 4 and gives "abc". Characters are cut by count,
							// so this assumes the match is at the start of the argument.
							Value.Data = StringToShortStringData(Elrevia.Delphi.Units.System.Copy(inputParam, Param.Data[0] + 1, inputParam.Length));
						}
						else
						{
							Value.Data = StringToShortStringData(inputParam);
						}
					}
				}
			}
			return _ParseInputParam;
		}
		
		private static string GetCurrentDirectoryPath()
		{
			string _GetExePath = default(string);
			#region Variable Declarations
			string s = "";
			#endregion
			
			// GetDir(0) reads the current directory of the current drive. On an I/O error the
			// result is empty. Paths longer than three characters get a trailing backslash, so
			// "C:\Data" becomes "C:\Data\", while a root such as "C:\" is left as it is.
			Elrevia.Delphi.Units.System.GetDir(0, out s);
			if (Elrevia.Delphi.Units.System.IOResult() != 0) s = SysUtils.EmptyStr; else
			if ((s?.Length ?? 0) > 3)
			s = string.Concat(s, "\\");
			
			_GetExePath = s;
			return _GetExePath;
		}
		
		/// <summary>
		/// Sets SaveToDB when the audit should go to the bureau database, and ExitSaving when the
		/// user cancels. Both start false, so a client-only server, a shared file or a client
		/// template always means a plain file save with no prompt.
		/// </summary>
		private static void DecideSaveDestination([In()] TAuditApp Self, [In()] ref AuditSaveAsRequest a, out bool SaveToDB, out bool ExitSaving)
		{
			#region Variable Declarations
			CYVEVIAMessagesUnit.TAskMsgResult answer;
			#endregion
			
			SaveToDB = false;
			ExitSaving = false;
			if (!(TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState == TServerState.ssClientOnly) && !a.AuditStorageUnit.AccessManager.FileShared() && !Self.IsClientTemplate(a.AuditStorageUnit))
			{
				// A bureau file with the bureau connected and in use goes to the database without
				// asking, whether it was newly fetched from the bureau or is being saved in place
				// (not Save As). The new-file flag is cleared so that the next Save As of it asks
				// again.
				if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && a.AuditStorageUnit.IsBureauFile && Self.NewFileFromBureau || tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && a.AuditStorageUnit.IsBureauFile && !a.SaveAs)
				{
					{
						SaveToDB = true;
						Self.NewFileFromBureau = false;
					}
				}
				else
				{
					if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
					{
						// Bureau use is already known here, so this holds exactly when SaveAs is
						// set. A plain save of a non-bureau file leaves both outputs false.
						if (a.AuditStorageUnit.IsBureauFile && a.SaveAs || tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && a.SaveAs)
						{
							{
								answer = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.AskSaveAsToBureau(a.AuditStorageUnit.IsBureauFile);
								if (answer == TAskMsgResult.arCancel)
								{
									ExitSaving = true;
									return;
								}
								// The first button picks the database and any other non-cancel
								// answer picks a file.
								SaveToDB = answer == TAskMsgResult.arBtn1Clicked;
							}
						}
					}
					else
					{
						if (!tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
						{
							// Without bureau use, a yes/no prompt decides. The third Format
							// argument has no placeholder in this text.
							if (TMEPMessages.AskMsg(277, SysUtils.Format("Vil du gemme klienten %0:S og regnskabsår %1:S med dess klientuppgifter till Klient?", new object[]{CompDataUnit.TCompData.GetFirmName(a.AuditStorageUnit), CompDataUnit.TCompData.GetWholeFinancialYear(a.AuditStorageUnit, 1), tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.BureauAppName}), TAskMsgBtn.amYesNo) == TAskMsgResult.arBtn1Clicked) SaveToDB = true;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Uses the Description stored in the template-options metadata when that variable exists.
		/// It falls back to the firm name when the metadata is absent or its description is empty.
		/// </summary>
		private static string GetFileDescription(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			RemFileOptionsUnit.TRemFileOptions ARemOptions;
			string _GetRemPeriodDescription = default(string);
			if (AuditStorageUnit.GetMetadataVariable(BaseAppStorageUnit.TReMetaData.mdRemTemplateOptions) != null)
			{
				{
					ARemOptions = new RemFileOptionsUnit.TRemFileOptions();
					ARemOptions.LoadFromString(AuditStorageUnit.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdRemTemplateOptions));
					_GetRemPeriodDescription = ARemOptions.Description;
				}
			}
			else
			{
				_GetRemPeriodDescription = CompDataUnit.TCompData.GetFirmName(AuditStorageUnit);
			}
			if (string.IsNullOrEmpty(_GetRemPeriodDescription))
			_GetRemPeriodDescription = CompDataUnit.TCompData.GetFirmName(AuditStorageUnit);
			return _GetRemPeriodDescription;
		}
		
		/// <summary>
		/// For files whose FileVersion is below "2014.1", the stored password is re-read: its
		/// characters are turned into bytes as ISO-8859-1 (one byte per character) and those bytes
		/// are read again as code page 437. Newer files are left as they are.
		/// </summary>
		private static void ConvertLegacyPassword([In()] ref StorageMetaHolder a)
		{
			#region Variable Declarations
			VersionUnit.TBuildVersion fileVersion = default(VersionUnit.TBuildVersion);
			string pwd;
			byte[] pwd_utf;
			#endregion
			
			fileVersion.ParseVersion(a.MetaData.get_MetaData("FileVersion"));
			if (fileVersion.LessThan("2014.1"))
			{
				pwd = a.MetaData.Password;
				pwd_utf = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(pwd);
				a.MetaData.Password = System.Text.Encoding.GetEncoding(437).GetString(pwd_utf);
			}
		}
		
		/// <summary>
		/// Returns false only when the user declines or cancels one of the prompts below. When
		/// check-in/check-out is not in one of the two path modes, the file is always accepted
		/// without checks.
		/// </summary>
		private static bool CheckFileLocation([In()] ref LocalFileClient a, [In()] TAuditApp Self)
		{
			#region Variable Declarations
			bool FileOnNetworkPath;
			bool FileOnLocalPath;
			bool _ValidPath = default(bool);
			string LocalFilePath = default(string);
			string NetworkFilePath = default(string);
			string SavePath;
			string CheckedOutBy = default(string);
			Elrevia.Delphi.TDateTime CheckedOutDate = default(Elrevia.Delphi.TDateTime);
			#endregion
			
			_ValidPath = true;
			{
				SimpleCheckoutTypesUnit.TSimpleCheckoutState state = Self.SimpleCheckoutManager.State;
				if (
				(state == SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseBothLocalAndNetworkPath) || 
				(state == SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseLocalPathOnly)
				)
				{
					
					// LocalFilePath is still null here and string.Concat treats it as empty, so
					// NetworkFilePath is just a.LocalFileName.
					NetworkFilePath = string.Concat(LocalFilePath, a.LocalFileName);
					SavePath = RePaths.Units.RePaths.GetSavePath(true, true);
					FileOnNetworkPath = Self.SimpleCheckoutManager.FileInNetworkPath(SavePath, NetworkFilePath);
					FileOnLocalPath = Self.SimpleCheckoutManager.FileInLocalPath(NetworkFilePath);
					// A file outside both managed folders only triggers an information message;
					// the path still counts as valid.
					if (!FileOnNetworkPath & !FileOnLocalPath)
					{
						TMEPMessages.ErrMsg(TErrMsgKind.emInformation, 1464, "Du åbner en fil som ligger udenfor de mapper som ind-/udtjekningen håndterer.", "", "");
					}
					else
					{
						if (FileOnNetworkPath && Self.SimpleCheckoutManager.IsCheckedOut(NetworkFilePath, ref CheckedOutBy, ref CheckedOutDate))
						{
							Self.SimpleCheckoutManager.GetLocalFilePathFromNetworkFilePath(SavePath, NetworkFilePath, ref LocalFilePath);
							// The prompt appears only if the local checked-out copy exists and the
							// checkout belongs to this user, compared without regard to case.
							if (SysUtils.FileExists(LocalFilePath) && SysUtils.AnsiSameText(CheckedOutBy, Self.SimpleCheckoutManager.UserName))
							{
								{
									TAskMsgResult answer = TMEPMessages.AskMsg(1465, "Filen du åbner ligger på netværket men du har udtjekket den til en lokal mappe. Hvis du åbner den på netværket kan ikke skrive til filen. Vil du åbne den udtjekkede fil i stedet?", TAskMsgBtn.amOKCancel);
									if (answer == TAskMsgResult.arBtn1Clicked) {
										// Choosing OK swaps the caller's file name for the
										// checked-out copy's name; Cancel rejects the open.
										a.LocalFileName = SysUtils.ExtractFileName(LocalFilePath);
										LocalFilePath = SysUtils.ExtractFilePath(LocalFilePath);
									} else if (answer == TAskMsgResult.arCancel) _ValidPath = false;
								}
							}
						}
						else
						{
							// Only in the mode that uses both paths does opening a local
							// checked-out file need confirmation. Answering No (the second button)
							// rejects it.
							if (Self.SimpleCheckoutManager.State == TSimpleCheckoutState.UseBothLocalAndNetworkPath && FileOnLocalPath)
							{
								if (TMEPMessages.AskMsg(1466, "Filen du åbner ligger lokalt under udtjekkede filer. Hvis du åbner den vil programmet arbejde lokalt med udtjekkede filer. Vil du indlæse filen?", TAskMsgBtn.amYesNo) == TAskMsgResult.arBtn2Clicked) _ValidPath = false;
							}
						}
					}
				}
			}
			return _ValidPath;
		}
		
		/// <summary>
		/// Re-derives the check-in/check-out mode from where FilePath lies and saves it with
		/// WriteSettings. It does nothing unless one of the two path modes is already active.
		/// </summary>
		private static void UpdateCheckoutState([In()] TAuditApp Self, string FilePath)
		{
			#region Variable Declarations
			string NetworkPath;
			#endregion
			
			{
				SimpleCheckoutTypesUnit.TSimpleCheckoutState state = Self.SimpleCheckoutManager.State;
				if (
				(state == SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseBothLocalAndNetworkPath) || 
				(state == SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseLocalPathOnly)
				)
				{
					
					NetworkPath = RePaths.Units.RePaths.GetSavePath(true, true);
					// Order matters: a file in the network folder gives both paths, and a file in
					// the local folder gives local only. Otherwise an existing network folder
					// gives both paths, and anything else gives local only.
					if (Self.SimpleCheckoutManager.FileInNetworkPath(NetworkPath, FilePath)) Self.SimpleCheckoutManager.State = SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseBothLocalAndNetworkPath; else if (Self.SimpleCheckoutManager.FileInLocalPath(FilePath)) Self.SimpleCheckoutManager.State = SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseLocalPathOnly; else if (SysUtils.DirectoryExists(NetworkPath)) Self.SimpleCheckoutManager.State = SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseBothLocalAndNetworkPath; else Self.SimpleCheckoutManager.State = SimpleCheckoutTypesUnit.TSimpleCheckoutState.UseLocalPathOnly;
					Self.SimpleCheckoutManager.WriteSettings();
				}
			}
		}
		
		/// <summary>
		/// With the bureau connected and used, client data is loaded whenever the file's ClientId
		/// is non-empty and exists on the server.
		/// </summary>
		private static bool ShouldLoadClientData([In()] TAuditApp Self, [In()] ref LocalFileClient a, AuditStorageUnit.TAuditStorageUnit _AuditStorageUnit)
		{
			#region Variable Declarations
			bool _GetDataFromBureauOrClient = false;
			#endregion
			
			if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauConnected() && tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed())
			{
				_GetDataFromBureauOrClient = !string.IsNullOrEmpty(a.ClientId) && TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ClientExists(a.ClientId);
			}
			else
			{
				if (!string.IsNullOrEmpty(a.ClientId) && TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ClientExists(a.ClientId))
				{
					// Otherwise an existing client is loaded without asking if a current client id
					// is already set, and only after a yes answer if it is not.
					if (!string.IsNullOrEmpty(Self.CurrentClientIDS.Klient_Id))
					{
						_GetDataFromBureauOrClient = true;
					}
					else
					{
						if (TMEPMessages.AskMsg(256, SysUtils.Format("Vil du indlæse klientoplysninger fra klient %0:S\r\nmed regnskabsåret %1:S?", new object[]{CompDataUnit.TCompData.GetFirmName(_AuditStorageUnit), CompDataUnit.TCompData.GetWholeFinancialYear(_AuditStorageUnit, 1)}), TAskMsgBtn.amYesNo) == TAskMsgResult.arBtn1Clicked)
						{
							_GetDataFromBureauOrClient = true;
						}
					}
				}
			}
			return _GetDataFromBureauOrClient;
		}
		
		/// <summary>
		/// Always marks InitResult as failed, even when there is no storage to release.
		/// </summary>
		private static void ReleaseExclusiveStorage([In()] TAuditApp Self, [In()] ref AuditStorageUnit.TAuditStorageUnit ExclusiveAuditStorageUnit, [In()] ref AuditOperationResult InitResult)
		{
			
			InitResult.Result = false;
			if (ExclusiveAuditStorageUnit != null)
			{
				// Locking-file use is turned off before DeleteExclusiveStorage runs.
				ExclusiveAuditStorageUnit.StorageUnit.FileStorage.UseLockingFile = false;
				Self.DeleteExclusiveStorage(ExclusiveAuditStorageUnit);
				// The caller's reference is cleared through ref, so the deleted storage cannot be
				// used again.
				ExclusiveAuditStorageUnit = null;
			}
		}
		
		/// <summary>
		/// Looks for the marker file StartPath+"NW"+user+"."+head+"$", for example
		/// "C:\App\NWABC.X$", and returns true when a marker for the chosen name still exists. When
		/// MultipleUserNameCheck is set, it tries the settings UserNameInstance1, UserNameInstance2
		/// and so on in turn.
		/// </summary>
		private static bool ResolveUniqueUserName([In()] TAuditApp Self, [In()] ref FileNameOptions a, bool MultipleUserNameCheck)
		{
			#region Variable Declarations
			int n = 1;
			bool NetworkFileExistsFlag;
			string WindowsUserName;
			string IniWindowsUserName;
			bool _IsMultipleUserNames = default(bool);
			#endregion
			
			// A forced user name skips the whole check, reports no conflict and leaves
			// FNetWorkUniqFileName unchanged.
			if (a.ForceUserName) return false;
			IniWindowsUserName = SysUtils.EmptyStr;
			WindowsUserName = CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName;
			do
			{
				NetworkFileExistsFlag = SysUtils.FileExists(string.Concat(new string[]{CyveviaSystemTypes.TMEPGlobal.GetInstance().StartPath, "NW", WindowsUserName, ".", ShortStringToString(a.FileNameHead.Data), "$"}));
				if ((NetworkFileExistsFlag & MultipleUserNameCheck))
				{
					IniWindowsUserName = CYVEVIASettingsUnit.TMEPAppSettings.Read("UserNameInstance" + SysUtils.IntToStr(n), SysUtils.EmptyStr, false);
					if (!string.IsNullOrEmpty(IniWindowsUserName))
					{
						WindowsUserName = IniWindowsUserName;
						n++;
					}
				}
			}
			while(!string.IsNullOrEmpty(IniWindowsUserName) && (NetworkFileExistsFlag & MultipleUserNameCheck != false));
			// The global user name changes only if the last settings read returned a name. If that
			// read was empty, IniWindowsUserName is empty and the name is kept.
			if (!string.IsNullOrEmpty(IniWindowsUserName))
			CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName = IniWindowsUserName;
			Self.FNetWorkUniqFileName = string.Concat(new string[]{CyveviaSystemTypes.TMEPGlobal.GetInstance().StartPath, "NW", CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName, ".", ShortStringToString(a.FileNameHead.Data), "$"});
			// If a marker exists and the user does not confirm other copies are open, the marker
			// is deleted, and the conflict clears only when the delete succeeds.
			if ((NetworkFileExistsFlag && (TMEPMessages.AskMsg(10002, "Er der åbnet andre kopier med samme brugernavn?", TAskMsgBtn.amYesNo, "", "QUES_10002") != TAskMsgResult.arBtn1Clicked)))
			NetworkFileExistsFlag = !SysUtils.DeleteFile(Self.FNetWorkUniqFileName);
			_IsMultipleUserNames = NetworkFileExistsFlag;
			return _IsMultipleUserNames;
		}
		
		/// <summary>
		/// Pre-fills the dialog with the client's TgUserName, or else with the last saved name.
		/// Cancelling throws, so the method never returns false.
		/// </summary>
		private static bool PromptUserName([In()] TAuditApp Self)
		{
			#region Variable Declarations
			string s;
			bool _GetUserName = default(bool);
			#endregion
			
			_GetUserName = false;
			if (!string.IsNullOrEmpty(Self.CurrentClientIDS.TgUserName))
			s = Self.CurrentClientIDS.TgUserName; else
			s = CYVEVIASettingsUnit.TMEPAppSettings.Read("LastUserName", "", false);
			if (UiUsernameDlgFormUnit.TUserNameDlgForm.ShowUsernameDlg(ref s))
			{
				// Only the first six characters are kept ("ANDERSEN" becomes "ANDERS"), and that
				// shortened name is the one saved as LastUserName.
				CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName = Elrevia.Delphi.Units.System.Copy(s, 1, 6);
				CYVEVIASettingsUnit.TMEPAppSettings.Write("LastUserName", CyveviaSystemTypes.TMEPGlobal.GetInstance().UserName, false);
				_GetUserName = true;
			}
			else throw new System.Exception("Error: No user name");
			return _GetUserName;
		}
		
		/// <summary>
		/// Returns the text after the first '=' in the first line that contains Find anywhere
		/// (case-sensitive). A matching line with no '=' still stops the search and gives "". An
		/// empty list also gives "".
		/// </summary>
		private static string FindSettingValue(Elrevia.Vcl.TStringList local, string Find)
		{
			#region Variable Declarations
			int i = 0;
			bool found = false;
			string answer;
			int P;
			#endregion
			
			answer = "";
			for (; i < local.Count && !found; i++)
			{
				if (Elrevia.Delphi.Units.System.Pos(Find, local.get_Strings(i)) > 0)
				{
					P = Elrevia.Delphi.Units.System.Pos("=", local.get_Strings(i));
					if (P > 0)
					{
						// For "Path=C:\x", P is 5 and the copy starts at 6 for length 9-5=4,
						// giving "C:\x".
						answer = Elrevia.Delphi.Units.System.Copy(local.get_Strings(i), P + 1, (local.get_Strings(i)?.Length ?? 0) - P);
					}
					found = true;
				}
			}
			return answer;
		}
	}
	#region TypeInterceptors
	#pragma warning restore 1591
	#pragma warning restore 109
	#endregion
}
