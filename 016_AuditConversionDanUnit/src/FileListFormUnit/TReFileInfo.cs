// Pieces of FileListFormUnit that are not in the tree, written from TFileListForm's use of them: the scan of folders
// and files (TFileInfo.GetDirs, TFileInfo.ScanFilesInDir), an audit file as the list shows it (TReFileInfo: its
// description from the file's metadata, whether it could be read, is open, checked out), the file type filter of the
// list (TFilterList, built from an open-dialog filter text) and the list's printout (TFileListFormReport).
using System.Collections.Generic;
using Elrevia.Vcl;
using SortedObjectListUnit;
using static Elrevia.Vcl.Units.SysUtils;

namespace FileListFormUnit
{
	public partial class TFileInfo
	{
		/// <summary>Who runs a scan (the file list's own dialog: ltCaller).</summary>
		public enum TLocType { ltCaller }

		/// <summary>Adds Dir and every folder below it to FolderList, counting them in DirCounter; false when the
		/// scan was aborted (CheckAbort).</summary>
		public static bool GetDirs(TLocType LocType, string Dir, TStrings FolderList, ref int DirCounter, TOnItemScand OnItemScand, TOnCheckAbort OnCheckAbort)
		{
			if (OnCheckAbort != null && OnCheckAbort()) return false;
			FolderList.Add(IncludeTrailingPathDelimiter(Dir));
			DirCounter++;
			OnItemScand?.Invoke(true, DirCounter);
			if (!System.IO.Directory.Exists(Dir)) return true;
			foreach (string Sub in System.IO.Directory.GetDirectories(Dir))
				if (!GetDirs(LocType, Sub, FolderList, ref DirCounter, OnItemScand, OnCheckAbort)) return false;
			return true;
		}

		/// <summary>Adds to List the file info that OnInsertFileInfo makes for each file in Dir matching Mask,
		/// counting them in FileCounter; false when the scan was aborted.</summary>
		public static bool ScanFilesInDir(TLocType LocType, string Dir, string Mask, TSortedObjectList List, ref int FileCounter, TOnItemScand OnItemScand, TOnCheckAbort OnCheckAbort, TOnInsertFileInfo OnInsertFileInfo)
		{
			TSearchRec SearchRec = default(TSearchRec);
			if (FindFirst(IncludeTrailingPathDelimiter(Dir) + Mask, faAnyFile & ~faDirectory, ref SearchRec) == 0)
				try
				{
					do
					{
						if (OnCheckAbort != null && OnCheckAbort()) return false;
						if ((SearchRec.Attr & faDirectory) != 0) continue;
						List.Add(OnInsertFileInfo(IncludeTrailingPathDelimiter(Dir), SearchRec));
						FileCounter++;
						OnItemScand?.Invoke(false, FileCounter);
					} while (FindNext(ref SearchRec) == 0);
				}
				finally { FindClose(ref SearchRec); }
			return true;
		}
	}

	/// <summary>An audit file in the list: its description and state; what could not be read is logged.</summary>
	public partial class TReFileInfo : TFileInfo
	{
		public string Description = "";
		public bool OkToRead, InUse, CheckedOut, CheckedOutFileExists;

		public TReFileInfo(string Path, string Name, bool ReadOnly, Elrevia.Delphi.TDateTime Time) : base(Path, Name, ReadOnly, Time) { }

		public string FileName { get { return Name; } }
		public Elrevia.Delphi.TDateTime TimeStamp { get { return Time; } }

		public void AddLog(string Text)
		{
			LogNetUnit.TLog.Msg(LogNetUnit.TLog.LogFactory.Audit, "{3C8E2A51-7D14-4F0B-9A62-5E1B7C0D9F43}", LogNetUnit.TLogLevel.llNormal, LogNetUnit.TLogType.ltError, Text);
		}

		public void Dispose() { }
		public void Free() { }
	}

	/// <summary>The file types of the list from a filter text ("name|mask;mask|name|mask..."); the active one's masks.</summary>
	public partial class TFilterList
	{
		readonly List<string> FNames = new List<string>();
		readonly List<string[]> FMasks = new List<string[]>();
		public int ActiveFilterIndex;

		public TFilterList(string Filter, string DefaultMask)
		{
			string[] Parts = Filter.Split('|');
			for (int I = 0; I + 1 < Parts.Length; I += 2)
			{
				FNames.Add(Parts[I]);
				FMasks.Add(Parts[I + 1].Split(';'));
				if (Parts[I + 1] == DefaultMask) ActiveFilterIndex = FNames.Count - 1;
			}
		}

		public int FilterCount { get { return FNames.Count; } }
		public string get_FilterNames(int Index) { return FNames[Index]; }
		public int ActiveFilterMaskCount { get { return ActiveFilterIndex >= 0 && ActiveFilterIndex < FMasks.Count ? FMasks[ActiveFilterIndex].Length : 0; } }
		public string this[int Index] { get { return FMasks[ActiveFilterIndex][Index]; } }
		public void Free() { }
	}

	/// <summary>The file list's printout: its captions (dialog, folder, then the columns description, file name and
	/// date) and one row per file of the list.</summary>
	public partial class TFileListFormReport : CyveviaReportUnit.TCyveviaReport
	{
		public readonly TStringList CaptionList = new TStringList();
		readonly TSortedObjectList FFileInfoList;

		public TFileListFormReport(DataProviderInterfaceUnit.IDataProvider DataProvider, TSortedObjectList FileInfoList) : base(DataProvider, "Filliste")
		{
			FFileInfoList = FileInfoList;
		}

		public override void InitializeBeforePrint()
		{
			FontList.Add(new ReportCommonUnit.TFontItem("N", "Arial", 9, 0, TColor.clBlack, ""));
			FontList.Add(new ReportCommonUnit.TFontItem("B", "Arial", 9, TFontStyles.fsBold, TColor.clBlack, ""));
			FontList.Add(new ReportCommonUnit.TFontItem("H", "Arial", 12, TFontStyles.fsBold, TColor.clBlack, ""));
		}

		public override void Body()
		{
			TextPrint(CaptionList.get_Strings(0), 0, "H");
			NewRow();
			TextPrint(CaptionList.get_Strings(1), 0, "N");
			NewRow();
			NewRow();
			TextPrint(CaptionList.get_Strings(2), 0, "B");
			TextPrint(CaptionList.get_Strings(3), 90, "B");
			TextPrint(CaptionList.get_Strings(4), GlueToRightMargin(), "B", ReportTypesUnit.TTabAlignment.taRight);
			NewRow();
			for (int I = 0; I < FFileInfoList.Count; I++)
			{
				TReFileInfo Info = (TReFileInfo)FFileInfoList.get_Items(I);
				TextPrint(Info.Description, 0, "N", ReportTypesUnit.TTabAlignment.taLeft, 88);
				TextPrint(Info.FileName, 90, "N");
				TextPrint(DateToStr(Info.TimeStamp), GlueToRightMargin(), "N", ReportTypesUnit.TTabAlignment.taRight);
				NewRow();
			}
		}
	}
}
