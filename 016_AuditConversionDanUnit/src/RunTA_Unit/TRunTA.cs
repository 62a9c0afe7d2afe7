/*
 * Launches the external transaction analysis program on the SIE file recorded in the storage unit,
 * or passes that file to an instance that is already running. Execute reads the file name through
 * TCompData and picks the command-line switch from its extension. It then runs a chain of checks:
 * a name is recorded, the file exists, GetTAPath finds an executable path in the registry, and
 * that executable exists. Each failed check shows its own error message number, and nothing is
 * started.
 */
namespace RunTA_Unit
{
   using System;

   using CyveviaSystemTypes;

   using FsLibExe.Units;

   using BaseAppStorageUnit;

   using CompDataUnit;

   using CYVEVIAMessagesUnit;

   using Elrevia.Vcl;

   using Elrevia.Vcl.Units;

   using Elrevia.Delphi;

/// <summary>
/// Starts the transaction analysis program with the imported SIE file.
/// </summary>
  public partial class TRunTA
  	{

    /// <summary>
    /// Run program. If it can not be started show error message.
    /// </summary>
		public static void Execute(TBaseAppStorageUnit AppStorageUnit)
		{
			// Only after all four checks pass does IsAppRunning choose the route: a new process
			// when no instance is found, otherwise a DDE macro sent to the running instance.
			string sieFileName;
			string parameters;
			string execPath;
			string startPath;
			string fileSwitch;
			TDdeClientConv ddeClient;
			TStringList macroLines;
			execPath = "";
			startPath = "";
			fileSwitch = "/ReFile";
			sieFileName = TCompData.GetFileImport_FileName(AppStorageUnit);
			// A .bks or .pbs extension, compared case-insensitively, selects /ReBokslutFile, and
			// every other extension keeps /ReFile. This runs before the empty-name check, so an
			// empty name simply keeps /ReFile.
			if ((SysUtils.AnsiSameText(SysUtils.ExtractFileExt(sieFileName), ".bks")) || (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(sieFileName), ".pbs")))
			{
				fileSwitch = "/ReBokslutFile";
			}
			if (!string.IsNullOrEmpty(sieFileName))
			{
				if (SysUtils.FileExists(sieFileName))
				{
					if (GetTAPath("Transaktionsanalys", ref execPath, ref startPath))
					{
						if (SysUtils.FileExists(execPath))
						{
							if (!IsAppRunning("Transaktionsanalys"))
							{
								// The switch and the quoted path are joined with no space between
								// them. For user USER and file C:\a.se the arguments are: USER
								// /ReFile"C:\a.se". The registry start path becomes the working
								// folder.
								parameters = TMEPGlobal.GetInstance().UserName + " " + fileSwitch + "\"" + sieFileName + "\"";
								try
								{
									FsLibExe.ExecProcess(execPath + " " + parameters, startPath);
								}
								catch
								{
									// Any exception from ExecProcess stops here and is shown as
									// message 1452 with the executable path, so it never reaches
									// the caller.
									TMEPMessages.ErrMsg(TErrMsgKind.ltError, 1452, SysUtils.Format("Fejl ved opstart af %0:S i stien \"%1:S\".", new object[] {"Transaktionsanalys", execPath}), "", "");
								}
							}
							else
							{
								macroLines = new TStringList();
								try
								{
									// The running instance gets the same switch and quoted file as
									// its only macro line, but without the user name.
									parameters = fileSwitch + "\"" + sieFileName + "\"";
									macroLines.Add(parameters);
									ddeClient = new TDdeClientConv((System.ComponentModel.Component)(Forms.Application.MainForm));
									try
									{
										// In manual mode no conversation starts until OpenLink is
										// called. SetLink names the service and topic that the
										// running program must answer.
										ddeClient.ConnectMode = TDataMode.ddeManual;
										ddeClient.SetLink("Transaktionsanalys", "NJDBAppDdeServerConv");
										if (ddeClient.OpenLink())
										{
											if (!ddeClient.ExecuteMacroLines(macroLines, false))
											{
												TMEPMessages.ErrMsg(TErrMsgKind.ltError, 1453, SysUtils.Format("Internt fejl. \"Execute macro lines\" mislykkedes", new object[] {"Transaktionsanalys"}), "", "");
											}
											// The link is closed whether or not the macro
											// succeeded. When OpenLink fails, the macro and
											// CloseLink are both skipped and message 1454 is
											// shown.
											ddeClient.CloseLink();
										}
										else
										{
											TMEPMessages.ErrMsg(TErrMsgKind.ltError, 1454, SysUtils.Format("Internt fejl: \"Open link\" mislykkedes", new object[] {"Transaktionsanalys"}), "", "");
										}
									}
									finally
									{
										ddeClient.Free();
									}
								}
								finally
								{
									macroLines.Free();
								}
							}
						}
						else
						{
							TMEPMessages.ErrMsg(TErrMsgKind.ltError, 1458, SysUtils.Format("Det var ikke muligt at starte  %0:S. Programmet findes ikke her: \"%1:S\".", new object[] {"Transaktionsanalys", execPath}), "", "");
						}
					}
					else
					{
						TMEPMessages.ErrMsg(TErrMsgKind.ltError, 1457, SysUtils.Format(" %0:S er ikke indstalleret.", new object[] {"Transaktionsanalys"}), "", "");
					}
				}
				else
				{
					TMEPMessages.ErrMsg(TErrMsgKind.ltError, 1456, SysUtils.Format("Den SIE-fil som du tidligere har indlæst må ligge i samme filmappe for at du ska kunne starte %0:S på denne måde. Her lå SIE-filen tidligere: \"%1:S\".(Hvis filen er flyttet, kan du ændre stien under \"Basisoplysninger\", \"Virksomhedsoplysninger\" i fanebladet \"Importeret saldobalance\".)", new object[] {"Transaktionsanalys", sieFileName}), "", "");
				}
			}
			else
			{
				TMEPMessages.ErrMsg(TErrMsgKind.ltError, 1455, SysUtils.Format("Du har ikke indlæst en SIE-fil. Du må gøre dette inden du starter %0:S på denne måde", new object[] {"Transaktionsanalys"}), "", "");
			}
		}
  
    /// <summary>
    /// Get TA path in registry
    ///  Returns True if the exec path is found.
    /// </summary>
		public static bool GetTAPath(string AppName, ref string ExecPath, ref string StartPath)
		{
			// Reads ExecPath and StartPath from a fixed key, opened read-only under the root key
			// set below. Returns true only when ExecPath is non-empty, and StartPath may be empty.
			// If the key cannot be opened, both ref arguments keep the caller's values. If it
			// opens, both are overwritten even when the result is false.
			bool result;
			TRegistry regAccess;
			result = false;
      regAccess = new TRegistry(0x20019u);
			try
			{
				regAccess.RootKey = new IntPtr(unchecked((int)0x80000002u));
				if (regAccess.OpenKeyReadOnly(@"Software\Renbenor Juridik\Klientregister\Transaktionsanalys"))
				{
					try
					{
						ExecPath = regAccess.ReadString((String)("ExecPath"));
						StartPath = regAccess.ReadString((String)("StartPath"));
						if (!string.IsNullOrEmpty(ExecPath))
						{
							result = true;
						}
					}
					finally
					{
						// CloseKey runs in a finally, so the key is released even if ReadString
						// throws. The registry object is freed by the outer finally.
						regAccess.CloseKey();
					}
				}
			}
			finally
			{
				regAccess.Free();
			}
			return result;
		}

		/// <summary>
		/// Free and the class-reference members below only forward to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TRunTA.RunTAClassRef Self)
		{
			return TObjectHelper.ClassName((ObjectClassRef)Self);
		}

		public static bool ClassNameIs(TRunTA.RunTAClassRef Self, string Name)
		{
			return TObjectHelper.ClassNameIs((ObjectClassRef)Self, Name);
		}

		public static ObjectClassRef ClassParent(TRunTA.RunTAClassRef Self)
		{
			return TObjectHelper.ClassParent((ObjectClassRef)Self);
		}

		public static Type ClassInfo(TRunTA.RunTAClassRef Self)
		{
			return TObjectHelper.ClassInfo((ObjectClassRef)Self);
		}

		public static bool InheritsFrom(TRunTA.RunTAClassRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((ObjectClassRef)Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TRunTA.RunTAClassRef Self, string AName)
		{
			return TObjectHelper.MethodAddress((ObjectClassRef)Self, AName);
		}

		public static string MethodName(TRunTA.RunTAClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ObjectClassRef)Self, ACode);
		}

		public object FieldAddress(string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

}
