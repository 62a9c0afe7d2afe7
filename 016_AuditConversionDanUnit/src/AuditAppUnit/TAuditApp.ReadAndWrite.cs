/*
 * Opens, saves and checks audit storage units for the application. ReadAll replaces the active
 * unit with one loaded from disk, may pull client data over the ReTiger connection, and offers to
 * re-import the SIE file recorded in the unit if its checksum no longer matches.
 * ReadExclusiveStorage opens a file into an extra unit and leaves the active one alone, and
 * WriteAll saves a given unit as a normal file or as a client template. AppStatusSet,
 * ReadingExclusiveStorage, FPassWordErrorChecked, FWriteStatus and FWriteAuditStorageUnit are set
 * only for the length of a call and reset in finally blocks. The bureau helpers log in, show a
 * file dialog and, in ShowBureauFileList, pass the chosen file on to ReadAll, as
 * ReplaceClientWithFileName also does after setting the current client ids.
 */
using AccountVisualRows;
using AuditBasicUnit;
using AuditExceptionUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using CompDataUnit;
using FileSelectionDlgUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using CyveviaSystemUtils;
using NavigationViewInterface;
using SieImportUnit;
using StorageManagerUnit;
using StorageTypes;
using System;
using Cyvevia.Security;

namespace AuditAppUnit
{
	public abstract partial class TAuditApp
	{
		/// <summary>
		/// Returns the opened unit, or null if the file is missing, the user declines to drop the
		/// current units, the open fails, the password is wrong or an exception is caught. A failed
		/// SIE extraction returns after result was already set, so it returns the opened unit.
		/// </summary>
		public TAuditStorageUnit ReadAll(string FileName, string FilePath, string ClientId, bool ConvertingFromOldFile = false)
		{
			TAuditStorageUnit result = default(TAuditStorageUnit);
			TAuditStorageUnit AuditStorageUnit = default(TAuditStorageUnit);
			LocalFileClient FileClient = default(LocalFileClient);
			string SavePath = default(string);
			string FullFileName = default(string);
			string OrgFile = default(string);
			string crc32 = default(string);
			bool ClosingOfBooksSIEFileWasUsed = default(bool);
			string FileNameMetaData = default(string);
			string TargetLicUnitID = default(string);

			// When ClientId is empty and a ReTiger connection exists, it is later filled from the
			// PersonId stored in the file.
			FileClient.ClientId = ClientId;
			TLog.Msg(TLog.LogFactory.Audit, "{529C7EF7-562A-44C7-AE6A-A74BDAAF59AC}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.ReadAll START [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
			string __Printresult = "Error";
			try
			{
				ReadingExclusiveStorage = false;
				result = null;
				FileNameMetaData = "";
				ClosingOfBooksSIEFileWasUsed = false;
				FPassWordErrorChecked = false;
				// AnsiPos is 1-based, so one is subtracted for Remove. For "\"a.wka" the quote
				// sits at position 1 and Remove(0, 1) leaves "a.wka". Only the first quote is
				// removed.
				if (SysUtils.AnsiPos("\"", FileName) > 0)
				{
					FileName = FileName.Remove(SysUtils.AnsiPos("\"", FileName) - 1, 1);
				}
				if (SysUtils.AnsiPos("\"", FilePath) > 0)
				{
					FilePath = FilePath.Remove(SysUtils.AnsiPos("\"", FilePath) - 1, 1);
				}
				// The existence check runs only for a non-empty name. An empty name skips it and
				// goes on to open SavePath on its own.
				if (!string.IsNullOrEmpty(SysUtils.Trim(FileName)))
				{
					if (!(SysUtils.FileExists(SysUtils.IncludeTrailingPathDelimiter(FilePath) + FileName)))
					{
						TMEPMessages.ErrMsg(TErrMsgKind.emWarning, 9960, SysUtils.Format("Revisionsfilen %0:S som du forsøger at åbne findes ikke længere på den angivne plads", new object[] { SysUtils.IncludeTrailingPathDelimiter(FilePath) + FileName }), "", "");
						return result;
					}
				}
				// The loading flag stays set until the finally block below clears it, and that
				// block also runs on every early return.
				AppStatusSet |= TAppStatusSet.asLoadingStorageUnit;
				try
				{
					FileClient.LocalFileName = FileName;
					// An empty path falls back to the save path from RePaths.
					if (string.IsNullOrEmpty(FilePath))
					{
						SavePath = RePaths.Units.RePaths.GetSavePath(true, false);
					}
					else
					{
						SavePath = FilePath;
					}
					// The current units are dropped only after OkToDeleteAll agrees. If the user
					// declines, nothing is loaded and result stays null, but the analytics event
					// below is still sent for the unit that remains active.
					if (ActiveStorageUnit == null || OkToDeleteAll())
					{
						if (ActiveStorageUnit != null)
						{
							DeleteAll(false);
						}
						AuditStorageUnit = null;
						try
						{
							try
							{
								// Paired with the PopScreenCursor in the finally block, so the
								// hourglass is removed on every exit.
								ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
								FullFileName = SavePath + FileClient.LocalFileName;

								AuditStorageUnit = ForceActiveStorageUnit;

								// Locking is switched on before Open, and each failure path below
								// switches it off again before the unit is discarded.
								AuditStorageUnit.StorageUnit.FileStorage.UseLockingFile = true;

								AuditStorageUnit.StorageUnit.FileStorage.Options.DialogFileFilter = "Revisionsfiler (*.wka)|*.wka" + "|Gamle revisionsfiler (*.rev)|*.rev" + "|Sikkerhedskopier af revisionsfiler (*.~wk; *.~re)|*.~wk;*.~re;~*.*" + "|Alle filer (*.*)|*.*";
								AuditStorageUnit.StorageUnit.FileStorage.Options.DefaultFileExtention = "*.wka";

								FPassWordErrorChecked = false;
								try
								{
									// Open takes the name by ref and may change FullFileName. On
									// false the new unit is removed from AuditStorageUnitList, and
									// the start page is shown if no unit is left active.
									if (!(AuditStorageUnit.StorageUnit.FileStorage.Open(ref FullFileName)))
									{
										AuditStorageUnit.StorageUnit.FileStorage.UseLockingFile = false;
										AuditStorageUnitList.Delete(AuditStorageUnit);
										if (ActiveStorageUnit == null)
										{
											ShowStartPage = true;
										}
										return result;
									}
									result = AuditStorageUnit;
								}
								catch (EStorageWrongPassword)
								{
									FPassWordErrorChecked = true;
									TMEPMessages.ErrMsg(TErrMsgKind.emSimple, 10084, "Filen er beskyttet med adgangskode. Indtast venligst et password.", "", "");
									AuditStorageUnit.StorageUnit.FileStorage.UseLockingFile = false;
									AuditStorageUnitList.Delete(AuditStorageUnit);
									if (ActiveStorageUnit == null)
									{
										ShowStartPage = true;
									}
									return result;
								}
								// A locked file is still loaded; the user only gets a warning.
								if (AuditStorageUnit.UserHasLockedFile)
								{
									TMEPMessages.ErrMsg(TErrMsgKind.emWarning, 8237, "Filen er låst og kan ikke redigeres. Du har mulighed for at vælge nyt regnskabsår i menuen filer og foretage årsskifte af filen.", "", "");
								}
								// A file that is not a bureau file but carries a PersonId is
								// disconnected from the bureau when the bureau is in use.
								if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() && !AuditStorageUnit.IsBureauFile && !string.IsNullOrEmpty(AuditStorageUnit.ClientInfo.PersonId))
								{
									DisconnectBureauFile();
								}
								if (TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ServerState != tiTigerConnectionUnit.TServerState.tbcNoConnection)
								{
									if (string.IsNullOrEmpty(FileClient.ClientId))
									{
										FileClient.ClientId = AuditStorageUnit.ClientInfo.PersonId;
									}
									// ShouldLoadClientData takes FileClient by ref, so the
									// ClientId written back here may differ from the one passed
									// in. Client data is read only for files that are not locked,
									// and the ids are copied into CurrentClientIDS first, with
									// ServiceId turned into a string.
									if ((ShouldLoadClientData(this, ref FileClient, AuditStorageUnit)) && (!(AuditStorageUnit.UserHasLockedFile)))
									{
										AuditStorageUnit.ClientInfo.PersonId = FileClient.ClientId;
										CurrentClientIDS.Klient_Id = AuditStorageUnit.ClientInfo.PersonId;
										CurrentClientIDS.TgPeriod_id = AuditStorageUnit.ClientInfo.PeriodId;
										CurrentClientIDS.TgService_id = SysUtils.IntToStr(AuditStorageUnit.ClientInfo.ServiceId);
										AuditStorageUnit.IsBureauOperationClosed = false;
										TigerConnectionUnit.Units.TigerConnectionUnit.ReTiger.ReadDataFromTiger(AuditStorageUnit, AuditStorageUnit.ClientInfo, "", ConvertingFromOldFile);
									}
								}
								ValidateAccountRowManager(AuditStorageUnit);
								// The SIE check runs only for files that are not shared. The
								// stored file name and checksum come from the unit's import
								// metadata.
								if (!(AuditStorageUnit.AccessManager.FileShared()))
								{
									OrgFile = CompDataUnit.TCompData.GetFileImport_FileName(AuditStorageUnit);
									crc32 = CompDataUnit.TCompData.GetFileImport_CheckSum(AuditStorageUnit);
									FileNameMetaData = OrgFile;
									TLog.Msg(TLog.LogFactory.Audit, "{651079E1-450A-40A7-BB80-938AFB1E7656}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.ReadAll Check SIE file .Orgfile [" + FileNameMetaData + "]");
									if (!string.IsNullOrEmpty(OrgFile))
									{
										// ExtractFileDrive gives e.g. "C:" for "C:\data\x.se".
										// When the drive has exactly two characters,
										// IsDiskReady('C') must pass; any other result, such as an
										// empty one, skips the readiness check and only FileExists
										// applies.
										TargetLicUnitID = SysUtils.ExtractFileDrive(OrgFile);
									}
									else
									{
										TargetLicUnitID = "";
									}
									if (!string.IsNullOrEmpty(OrgFile) && ((TargetLicUnitID != null ? TargetLicUnitID.Length : 0) != 2 || TFileUtils.IsDiskReady(TargetLicUnitID[0])) && SysUtils.FileExists(OrgFile))
									{
										// A ".bks" file, or a ".pbs" file when
										// TransferAnnualAccount is false, holds the SIE data
										// inside it. ExtractSieFromClosingOfBooks replaces OrgFile
										// by ref with the extracted file, which the finally block
										// deletes. FileNameMetaData keeps the original name.
										if (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(OrgFile), ".bks") || (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(OrgFile), ".pbs") && !TransferAnnualAccount))
										{
											if (!TSieFileReader.ExtractSieFromClosingOfBooks(ref OrgFile))
											{
												return result;
											}
											ClosingOfBooksSIEFileWasUsed = true;
											TLog.Msg(TLog.LogFactory.Audit, "{3E9D4713-392C-4D4D-A468-14F51A8FB488}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.ReadAll Check SIE file - extracted 00A-file[" + OrgFile + "]");
										}
										// An empty stored checksum skips the comparison. The
										// checksum is computed on OrgFile, which is the extracted
										// file in the closing-of-books case, while the import
										// below reads FileNameMetaData.
										if (!string.IsNullOrEmpty(crc32) && crc32 != Crc32.Crc(OrgFile))
										{
											if (TMEPMessages.AskMsg(258, SysUtils.Format("Den senest indlæste SIE-fil (%0:S) er ændret. Vil du opdatere?", new object[] { FileNameMetaData }), TAskMsgBtn.btYesNo) == TAskMsgResult.mrYes)
											{
												TSieFileReader.Import(AuditAppUnit.Units.AuditAppUnit.AuditApp.ForceActiveStorageUnit, TSieImportType.sitDefault, FileNameMetaData, false);
											}
										}
									}
								}
								// Cleared after any re-import, so a freshly opened file counts as
								// unchanged.
								AuditStorageUnit.AnythingChanged = false;
								AuditStorageUnit.UpdatedTreeStatusNeeded = true;
								ShowStartPage = false;
								TNavigationViewServices.NavigationView.SetDefaultPage();
							}
							finally
							{
								// Only a file extracted above is deleted; an ordinary SIE file is
								// left in place.
								if (ClosingOfBooksSIEFileWasUsed)
								{
									SysUtils.DeleteFile(OrgFile);
								}
								ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
							}
							TLog.Msg(TLog.LogFactory.Audit, "{512EB708-3A5F-45FC-9176-605C5FFCA5E7}", TLogLevel.llNormal, TLogType.ltInfo, "ReadAll 1");
						}
						catch (Exception E)
						{
							AuditStorageUnit.StorageUnit.FileStorage.UseLockingFile = false;
							TLog.Msg(TLog.LogFactory.Audit, "{459B66E2-EEC4-4BCD-B196-4FA153B2D2B2}", TLogLevel.llNormal, TLogType.ltInfo, "ReadAll Exception [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "] " + SysUtils.Format("Fejl ved læsning af revisionsfil\r\nFelmeddelelse: \"%0:s\"", new object[] { E.Message }));
							TMEPMessages.ErrMsg(TErrMsgKind.emSimple, 1451, SysUtils.Format("Fejl ved læsning af revisionsfil\r\nFelmeddelelse: \"%0:s\"", new object[] { E.Message }), "", "");
							DeleteAll(true);
							result = null;
						}
					}
					// The event names the accounts manager description, or "UndefinedRowmanager"
					// when it is empty. Bureau files add the "Started_from_Bureau" label.
					if (ActiveStorageUnit != null)
					{
						var mdFocusedCompDescription = ActiveStorageUnit.GetMetadataValue(TReMetaData.mdAccountsManagerDescription);
						if (AuditStorageUnit != null && AuditStorageUnit.IsBureauFile)
						{
							if (!string.IsNullOrEmpty(mdFocusedCompDescription))
							{
								AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", mdFocusedCompDescription, "Started_from_Bureau", "");
							}
							else
							{
								AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", "UndefinedRowmanager", "Started_from_Bureau", "");
							}
						}
						else
						{
							if (!string.IsNullOrEmpty(mdFocusedCompDescription))
							{
								AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", mdFocusedCompDescription, "", "");
							}
							else
							{
								AuditAppUnit.Units.AuditAppUnit.NewMainForm.AnalyticSendSingleEvent("OpenDocument", "UndefinedRowmanager", "", "");
							}
						}
					}
				}
				finally
				{
					AppStatusSet &= ~TAppStatusSet.asLoadingStorageUnit;
					FPassWordErrorChecked = false;
				}
				// Only reached without an early return or an escaping exception, so the END log
				// line shows "Error" for early returns too.
				__Printresult = "Ok";
			}
			finally
			{
				TLog.Msg(TLog.LogFactory.Audit, "{FB7504A0-230D-4B2C-8B34-FAF22992F2F5}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.ReadAll END [" + __Printresult + "] [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
			}
			return result;
		}
		
		/// <summary>
		/// Opens FileName into a new unit from InsertAuditStorageUnit without touching
		/// ActiveStorageUnit. ReadingExclusiveStorage is true only while the open runs.
		/// </summary>
		public bool ReadExclusiveStorage(string FileName, out TAuditStorageUnit ExclusiveAuditStorageUnit, bool SilentMode = false)
		{
			AuditOperationResult OperationResult = default(AuditOperationResult);
			TLog.Msg(TLog.LogFactory.Audit, "{C3AD6F7C-14A1-47ED-947D-A771BE3DD455}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.ReadExclusiveStorage START [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
			ExclusiveAuditStorageUnit = null;

			string __Printresult = "Error";
			// Defaults to true, so a successful open returns true. On failure,
			// ReleaseExclusiveStorage receives OperationResult by ref and sets what is returned.
			OperationResult.Result = true;
			try
			{
				TLog.Msg(TLog.LogFactory.Audit, "{E656F507-9A3E-47A5-AC92-D9140F2C6466}", TLogLevel.llNormal, TLogType.ltInfo, "ReadExclusiveStorage" + FileName);
				ExclusiveAuditStorageUnit = InsertAuditStorageUnit();
				try
				{
					ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PushScreenCursor(TCursor.crHourGlass);
					try
					{
						ReadingExclusiveStorage = true;
						// Open may change FileName through the ref parameter.
						if (!(ExclusiveAuditStorageUnit.StorageUnit.FileStorage.Open(ref FileName)))
						{
							ReleaseExclusiveStorage(this, ref ExclusiveAuditStorageUnit, ref OperationResult);
							TLog.Msg(TLog.LogFactory.Audit, "{5AE2AB0F-F7BA-4D32-8883-894D9A5A24F8}", TLogLevel.llNormal, TLogType.ltInfo, "ReadExclusiveStorage 1");
							return OperationResult.Result;
						}
					}
					finally
					{
						ScreenCursorStackUnit.Units.ScreenCursorStackUnit.PopScreenCursor();
					}
					TLog.Msg(TLog.LogFactory.Audit, "{DE154A71-F241-4D59-8BE5-BBBD46616E26}", TLogLevel.llNormal, TLogType.ltInfo, "ReadExclusiveStorage 2");
				}
				catch (Exception E)
				{
					TLog.Msg(TLog.LogFactory.Audit, "{40D8DEF9-5C2E-492C-9677-D9D8C7B28C00}", TLogLevel.llNormal, TLogType.ltInfo, "ReadExclusiveStorage Exception [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "] " + SysUtils.Format("Fejl ved læsning af revisionsfil\r\nFelmeddelelse: \"%0:s\"", new object[] { E.Message }));
					ReadingExclusiveStorage = false;
					ReleaseExclusiveStorage(this, ref ExclusiveAuditStorageUnit, ref OperationResult);
					// In silent mode the exception is rethrown after the unit is released. The
					// outer finally still logs "Error" and clears the flag.
					if (SilentMode)
					{
						throw ;
					}
					TMEPMessages.ErrMsg(TErrMsgKind.emSimple, 1451, SysUtils.Format("Fejl ved læsning af revisionsfil\r\nFelmeddelelse: \"%0:s\"", new object[] { E.Message }), "", "");
				}
				__Printresult = "Ok";
			}
			finally
			{
				TLog.Msg(TLog.LogFactory.Audit, "{68C2837B-AA03-4356-AB30-04AEBAAD4B50}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.ReadExclusiveStorage END [" + __Printresult + "] [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, ActiveStorageUnit) + "]");
				ReadingExclusiveStorage = false;
			}
			return OperationResult.Result;
		}
		
		/// <summary>
		/// Saves AppStorageUnit, which is cast to TAuditStorageUnit. A null unit returns false
		/// without any attempt to save. Exceptions from the save are shown to the user and leave
		/// the result false.
		/// </summary>
		public bool WriteAll(bool CtrlL, bool Template, TBaseAppStorageUnit AppStorageUnit, bool AskKlient = true)
		{
			bool result = default(bool);
			TLog.Msg(TLog.LogFactory.Audit, "{31A002E7-46FD-4EDB-94F4-C39D472E3CF6}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.WriteAll START [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AppStorageUnit) + "]");

			string __Printresult = "Error";
			result = false;
			try
			{
				// Called before anything is written.
				AuditAppUnit.Units.AuditAppUnit.NewMainForm.ProcessField();
				FWriteAuditStorageUnit = ((TAuditStorageUnit)(AppStorageUnit));
				if (FWriteAuditStorageUnit != null)
				{
					// FWriteStatus and FWriteAuditStorageUnit stay set only while the unit writes,
					// and the finally block resets both.
					if (Template)
					{
						FWriteStatus = TWriteStatus.wsTemplateREM;
					}
					else
					{
						FWriteStatus = TWriteStatus.wsNormalWKA;
					}
					try
					{
						try
						{
							if (Template)
							{
								// Asks for confirmation only when a customer file, one not ending
								// in ".rem", has unsaved changes; answering No aborts.
								// AnythingChanged here is the application's own flag, not the
								// unit's.
								if (!(IsClientTemplate(FWriteAuditStorageUnit)) && AnythingChanged)
								{
									if (TMEPMessages.AskMsg(2212, "Den aktuelle kundefil er ikke gemt. Alt udført arbejde siden kundefilen sidst blev gemt vil ikke være gemt i kundefilen hvis der fortsættes – kun i klientskabelonen. \r\nEr du sikker på du vil fortsætte?", TAskMsgBtn.btYesNo) == TAskMsgResult.mrNo)
									{
										result = false;
										return result;
									}
								}
								// A false result from GetTemplateClearOptions also aborts the
								// template save.
								if (!(GetTemplateClearOptions(FWriteAuditStorageUnit)))
								{
									result = false;
									return result;
								}
							}
							TLog.Msg(TLog.LogFactory.Audit, "{16D89CCC-E70D-4019-BF63-A16DB74991EA}", TLogLevel.llNormal, TLogType.ltInfo, "WriteAll 1 [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, FWriteAuditStorageUnit) + "]");
							// The CtrlL flag is inverted before it is passed to the unit's own
							// WriteAll.
							result = FWriteAuditStorageUnit.WriteAll(!CtrlL, Template, AskKlient);
							TLog.Msg(TLog.LogFactory.Audit, "{3D8C8E95-F01F-486E-B102-B72BE54AB04B}", TLogLevel.llNormal, TLogType.ltInfo, "WriteAll 1 [OK] [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, FWriteAuditStorageUnit) + "]");
						}
						catch (Exception E)
						{
							TMEPMessages.ErrMsg(TErrMsgKind.emSimple, 1763, SysUtils.Format("%0:S", new object[] { E.Message }), "", "");
						}
					}
					finally
					{
						FWriteStatus = TWriteStatus.wsNone;
						FWriteAuditStorageUnit = null;
					}
				}
				__Printresult = "Ok";
			}
			finally
			{
				TLog.Msg(TLog.LogFactory.Audit, "{0C5BB0E0-39C6-44E9-AB18-86B1EA65D324}", TLogLevel.llNormal, TLogType.ltInfo, "TAuditApp.WriteAll END [" + __Printresult + "] [" + TAuditBasic.StorageUnitToString(TAuditBasic.AuditBasicFactory.Full, AppStorageUnit) + "]");
			}
			return result;
		}

		/// <summary>
		/// Returns true when the archive status is normal or interim update. Files already open in
		/// AuditStorageUnitList count as normal and are described as "Aktuel fil". Locked statuses
		/// from ftLocked161 to ftLocked163 also become normal, so ftLocked162 returns true.
		/// </summary>
		public bool OkToReadFile(string PathName, TStorageMetaData MetaData)
		{
			bool result = default(bool);
			try
			{
				TArchiveStatus Status = TStorageManager.GetFileMetaData(PathName, MetaData, new TAuditMetaDataUtils(null, false));
				// Without MetaData both overrides are skipped and only the status from
				// GetFileMetaData counts.
				if (MetaData != null)
				{
					PathName = SysUtils.AnsiUpperCase(PathName);
					for (int I = 0; I <= AuditStorageUnitList.Count - 1; I++)
					{
						// The full path is compared with an upper-case comparison, so "c:\a.wka"
						// matches "C:\A.WKA", but a different spelling of the same path does not.
						if (SysUtils.AnsiUpperCase(AuditStorageUnitList[I].FileName) == PathName)
						{
							MetaData.Description = "Aktuel fil";
							Status = TArchiveStatus.ftNormal;
						}
					}
					if ((Status >= TArchiveStatus.ftLocked161 && Status <= TArchiveStatus.ftLocked163))
					{
						MetaData.Description = "Filen er låst";
						Status = TArchiveStatus.ftNormal;
					}
				}
				result = Status == TArchiveStatus.ftNormal || Status == TArchiveStatus.ftInterimUpdate;
			}
			finally
			{
				// Runs even if reading the metadata throws.
				Converter.ResetCnv();
			}
			return result;
		}
		
		// Called only when file is read.
		public void ValidateAccountRowManager(TBaseAppStorageUnit AppStorageUnit)
		{
		}
		
		/// <summary>
		/// Does nothing unless the Tiger login succeeds.
		/// </summary>
		public void ShowBureauFileList()
		{
			if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.Login())
			{
				TFileSelectionSettings Finfo = default(TFileSelectionSettings);
				TStringList Fext = new TStringList();
				Finfo = null;
				try
				{
					Fext.CommaText = ".wka,.~wk";
					Finfo = new TFileSelectionSettings(Fext, FileSelectionDlgUnit.TFileType.ftOpenFile);
					Finfo.OnGetFileInfoList = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.GetFileInfoList;
					// Set to the current year times 100, not a month.
					Finfo.FiscalYearEndMonth = SysUtils.CurrentYear() * 100;
					string S = TFileSelectionForm.ShowDlg(TFileSelectionForm.TSelectDialogType.sdtTiger, Finfo);
					string ClientId = SysUtils.EmptyStr;
					// Cancelling the dialog, which gives an empty string, skips loading. The empty
					// ClientId lets ReadAll take the client from the file.
					if (!string.IsNullOrEmpty(S))
					{
						ReadAll(SysUtils.ExtractFileName(S), SysUtils.ExtractFilePath(S), ClientId, false);
					}
				}
				finally
				{
					Fext.Free();
					if (Finfo != null)
					{
						Finfo.Free();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns null when the Tiger login fails; otherwise it returns the dialog's result string
		/// unchanged.
		/// </summary>
		public string GetBureauFileList()
		{
			string result = default(string);
			TFileSelectionSettings Finfo = default(TFileSelectionSettings);
			TStringList Fext = default(TStringList);
            ushort EndOfFiscalYear_mth = default(ushort), EndOfFiscalYear_day = default(ushort), EndOfFiscalYear_yea = default(ushort);
			TDateTime EndFinancialYear = default(TDateTime);
			if (tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.Login())
			{
				Fext = new TStringList();
				Finfo = null;
				try
				{
					Fext.CommaText = "*.*,*.wka,*.~wk";
					Finfo = new TFileSelectionSettings(Fext, FileSelectionDlgUnit.TFileType.ftOpenFile);
					Finfo.OnGetFileInfoList = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.GetFileInfoList;
					try
					{
                        // The first component that DecodeDate gives back, held in
                        // EndOfFiscalYear_mth, is multiplied by 100, so 6 gives 600. Any
                        // exception, for example when there is no active unit, sets it to 0.
                        EndFinancialYear = TCompData.GetEndFinancialYearTDateTime(GetActiveStorageUnit(), 1);
                        SysUtils.DecodeDate(EndFinancialYear, ref EndOfFiscalYear_mth, ref EndOfFiscalYear_day, ref EndOfFiscalYear_yea);
                        Finfo.FiscalYearEndMonth = EndOfFiscalYear_mth * 100;
					}
					catch (Exception)
					{
						Finfo.FiscalYearEndMonth = 0;
					}
					// The company id of the active unit is used as the Ssn filter, and several
					// files may be picked.
					Finfo.Ssn = TCompData.GetCompanyIdNo(GetActiveStorageUnit());
					Finfo.MultiSelect = true;
					Finfo.OkButtonStr = "Vedhæft";
					string S = TFileSelectionForm.ShowDlg(TFileSelectionForm.TSelectDialogType.sdtTiger, Finfo);
					result = S;
				}
				finally
				{
					Fext.Free();
					if (Finfo != null)
					{
						Finfo.Free();
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns null when there is no active unit.
		/// </summary>
		public TVisualRowManager GetIncomeStatementRowManager()
		{
			TVisualRowManager result = default(TVisualRowManager);
			if (ActiveStorageUnit != null)
			{
				result = ActiveStorageUnit.IncomeStatementVisualRowManager;
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		/// <summary>
		/// Returns null when there is no active unit.
		/// </summary>
		public TVisualRowManager GetBalanceSheetRowManager()
		{
			TVisualRowManager result = default(TVisualRowManager);
			if (ActiveStorageUnit != null)
			{
				result = ActiveStorageUnit.BalanceSheetVisualRowManager;
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		public bool IsClientTemplate(TAuditStorageUnit AuditStorageUnit)
		{
			bool result = default(bool);
			// Compares the lower-cased extension, so "Kunde.REM" gives ".rem" and counts as a
			// template.
			result = (SysUtils.LowerCase(SysUtils.ExtractFileExt(AuditStorageUnit.FileName)) == ".rem");
			return result;
		}
		
		/// <summary>
		/// Sets the current client, period and stage ids and marks Tiger as not signed in before
		/// reading.
		/// </summary>
		public void ReplaceClientWithFileName(string NewFileName, string ClientId, string NewPeriodid, string NewStageid, bool ConvertingFromOldFile = false)
		{
			CurrentClientIDS.Klient_Id = ClientId;
			CurrentClientIDS.TgPeriod_id = NewPeriodid;
			CurrentClientIDS.TgStage_id = NewStageid;
			
			tiTigerConnectionUnit.Units.tiTigerConnectionUnit.Tiger.ServerState = tiTigerConnectionUnit.TServerState.tbcNotSignedIn;
			// Reads whenever NewFileName is non-empty, even when it equals the active file's name.
			// With an empty name it still reads if an active unit has a non-empty name, in which
			// case ReadAll gets an empty name and path and falls back to the save path.
			if ((ActiveStorageUnit != null && !SysUtils.AnsiSameText(NewFileName, ActiveStorageUnit.FileName)) || (!string.IsNullOrEmpty(NewFileName)))
			{
				// FResetTiger is false only during ReadAll and is restored in the finally block
				// even if the read throws.
				FResetTiger = false;
				try
				{
                    ReadAll(SysUtils.ExtractFileName(NewFileName), SysUtils.ExtractFilePath(NewFileName), ClientId, ConvertingFromOldFile);
				}
				finally
				{
					FResetTiger = true;
				}
			}
		}
	}
}
