/*
 * Re-imports the SIE file whose name and checksum are stored in the active audit storage unit, but
 * only when the file's CRC differs from the stored value. DoUpdateFromSIE first resets the
 * navigation view to its default page. It then checks that a file name is recorded, that the file
 * exists and that a checksum is stored, and does nothing more if any check fails. A
 * closing-of-books file is first extracted to a separate SIE file, which the finally block deletes
 * again.
 */
namespace SieUtilsUnit
{
   using System;

   using AuditAppRes.Properties;

   using Cyvevia.Security;

   using NavigationViewInterface;

   using AuditAppUnit.Units;

   using AuditStorageUnit;

   using Elrevia.Delphi;

   using LogNetUnit;

   using CYVEVIAMessagesUnit;

   using SieImportUnit;

   using CompDataUnit;

   using Elrevia.Vcl.Units;

/// <summary>
/// SIE utils
/// </summary>
  public partial class TSieUtils
  	{
    /// <summary>
    /// Update from sie 
    /// </summary>
		public static void DoUpdateFromSIE()
		{
			SieFileInfo2 SieInfo;
			TAuditStorageUnit storageUnit;
			bool deleteExtractedSieFile;
			string orginalSieFileName;
			SieInfo = new SieFileInfo2();
			deleteExtractedSieFile = false;
			orginalSieFileName = "";
      storageUnit = AuditAppUnit.AuditApp.ActiveStorageUnit;
      TNavigationViewServices.NavigationView.SetDefaultPage();
			SieInfo.SieFileName = TCompData.GetFileImport_FileName(storageUnit);
			SieInfo.SieTimeStamp = TCompData.GetFileImport_CheckSum(storageUnit);
			try
			{
				orginalSieFileName = SieInfo.SieFileName;
	      // Test of the file searched after is existing.
				TLog.Msg(TLog.LogFactory.Audit, "{8E02C3FC-6F5E-4BE2-9A09-177E57BA502F}", TLogLevel.llNormal, TLogType.ltInfo, "TSieUtils.DoUpdateFromSIE Check SIE file - OrginalSieFileName[" + SieInfo.SieFileName + "]");
	            if ((!string.IsNullOrEmpty(SieInfo.SieFileName)) && (SysUtils.FileExists(SieInfo.SieFileName)) && (!string.IsNullOrEmpty(SieInfo.SieTimeStamp)))
				{
            // For .bks or .pbs files, the ref call replaces SieInfo.SieFileName with the extracted
            // file. The CRC below is taken from that extracted file, while Import still receives
            // the original name kept in orginalSieFileName.
            if ((SysUtils.AnsiSameText(SysUtils.ExtractFileExt(SieInfo.SieFileName), ".bks")) || (SysUtils.AnsiSameText(SysUtils.ExtractFileExt(SieInfo.SieFileName), ".pbs")))
					{
						if (!(TSieFileReader.ExtractSieFromClosingOfBooks(ref SieInfo.SieFileName)))
						{
							// Returning here still runs the finally, but deleteExtractedSieFile is
							// still false, so nothing is deleted.
							return;
						}
            // The flag is set only after extraction succeeds, so the finally deletes only the
            // extracted file and never the recorded one.
            deleteExtractedSieFile = true;

						TLog.Msg(TLog.LogFactory.Audit, "{CDB36B59-5699-4E18-B7CC-E7CAF7D69D80}", TLogLevel.llNormal, TLogType.ltInfo, "TSieUtils.DoUpdateFromSIE Check SIE file - extracted 00A-file[" + SieInfo.SieFileName + "]");
					}

					if (FileCrcIsChanged(ref SieInfo))
					{
						TSieFileReader.Import(storageUnit, TSieImportType.sitDefault, orginalSieFileName, false);
					}
					else
					{
						// When the CRC is unchanged, a warning is shown and the import is skipped.
						TMEPMessages.ErrMsg(TErrMsgKind.ltWarning, 8821, Resources.SieUtils_CrcSame_NoImportOfSameFile, "", "");
					}
				}
			}
			finally
			{
				if (deleteExtractedSieFile)
				{
					SysUtils.DeleteFile(SieInfo.SieFileName);
				}
			}
		}

    /// <summary>
    /// Returns True if the checksum of the SIE file differs from the stored one.
    /// </summary>
		private static bool FileCrcIsChanged(ref SieFileInfo2 SieInfo)
		{
			string crc;
			crc = Crc32.Crc(SieInfo.SieFileName);
			// A null on either side counts as an empty string. The ordinal comparison is
			// case-sensitive, so any difference, even one of letter case alone, counts as a
			// change.
			return string.CompareOrdinal(SieInfo.SieTimeStamp ?? "", crc ?? "") != 0;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public ObjectClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TSieUtils.SieUtilsClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TSieUtils.SieUtilsClassRef Self, string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static ObjectClassRef ClassParent(TSieUtils.SieUtilsClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static Type ClassInfo(TSieUtils.SieUtilsClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TSieUtils.SieUtilsClassRef Self, ObjectClassRef AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TSieUtils.SieUtilsClassRef Self, string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TSieUtils.SieUtilsClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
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
