// File and stream helpers of the Cyvevia framework (unit CyveviaSystemUtils, not in the tree): the program's temp
// folder (the system temp folder + "Cyvevia\<session>"), temp file names, path and file name checks, and the
// length-prefixed strings of the old binary files.
using System;
using System.IO;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace CyveviaSystemUtils
{
	[TUnitName("CyveviaSystemUtils")]
	public static partial class TFileUtils
	{
		public enum mgSpecialFolders : byte { AppData, LocalAppData, CommonAppData, Personal, Desktop }

		/// <summary>This program run's sub folder of the temp folder (its locks and temp files live there).</summary>
		public static readonly string SessionSubPath = "S" + System.Diagnostics.Process.GetCurrentProcess().Id;

		static string WithDelimiter(string Path) { return Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? Path : Path + System.IO.Path.DirectorySeparatorChar; }

		/// <summary>The program's temp folder, with a trailing delimiter (created).</summary>
		public static string GetTempPath()
		{
			string Result = WithDelimiter(Path.Combine(Path.GetTempPath(), "Cyvevia"));
			Directory.CreateDirectory(Result);
			return Result;
		}

		/// <summary>A sub folder of the program's temp folder, with a trailing delimiter; created when Create.</summary>
		public static string GetTempPath(string SubPath, bool Create)
		{
			string Result = WithDelimiter(GetTempPath() + SubPath);
			if (Create) Directory.CreateDirectory(Result);
			return Result;
		}

		/// <summary>A new file name in the program's temp folder: Prefix + unique part + "." + Extension (the file
		/// is created empty when Create).</summary>
		public static string GetTempFileName(string Prefix, string Extension, bool Create)
		{
			string Result = GetTempPath() + Prefix + Guid.NewGuid().ToString("N") + (string.IsNullOrEmpty(Extension) ? ".tmp" : "." + Extension.TrimStart('.'));
			if (Create) File.WriteAllBytes(Result, new byte[0]);
			return Result;
		}

		public static string GetTempFileName(bool Create, string Extension = "") { return GetTempFileName("~", Extension, Create); }

		/// <summary>The size of a file that is not open for writing; -1 when it can't be read.</summary>
		public static long ClosedFileSize(string FileName)
		{
			try
			{
				using (FileStream F = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read)) return F.Length;
			}
			catch (IOException) { return -1; }
			catch (UnauthorizedAccessException) { return -1; }
		}

		/// <summary>Replaces %NAME% environment variables in the path.</summary>
		public static void ExpandEnvironmentVariable(ref string Path) { Path = Environment.ExpandEnvironmentVariables(Path ?? ""); }

		/// <summary>Expands and completes the folder (trailing delimiter); false when it does not exist and can't be created.</summary>
		public static bool CorrectPath(ref string Path)
		{
			ExpandEnvironmentVariable(ref Path);
			if (Path.Length == 0) return false;
			Path = WithDelimiter(Path);
			try { Directory.CreateDirectory(Path); return true; }
			catch (IOException) { return false; }
			catch (UnauthorizedAccessException) { return false; }
		}

		public static string GetSpecialFolder(byte Folder)
		{
			Environment.SpecialFolder[] Map = { Environment.SpecialFolder.ApplicationData, Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolder.CommonApplicationData, Environment.SpecialFolder.Personal, Environment.SpecialFolder.DesktopDirectory };
			return WithDelimiter(Environment.GetFolderPath(Map[Folder]));
		}

		/// <summary>Whether FileName can name a file. Characters a file name may not hold are replaced by the
		/// character ReplaceChar (255 = removed) when Replace; Trim trims blanks, NotEmpty refuses an empty name.</summary>
		public static bool FileNameIsValid(ref string FileName, byte ReplaceChar, bool Replace, bool Trim, bool NotEmpty)
		{
			StringBuilder Result = new StringBuilder();
			bool Valid = true;
			foreach (char C in FileName ?? "")
				if (Array.IndexOf(Path.GetInvalidFileNameChars(), C) >= 0 || "\\/:*?\"<>|".IndexOf(C) >= 0)
				{
					Valid = false;
					if (Replace && ReplaceChar != 255) Result.Append((char)ReplaceChar);
				}
				else Result.Append(C);
			if (Replace)
			{
				FileName = Trim ? Result.ToString().Trim() : Result.ToString();
				Valid = true;
			}
			return Valid && !(NotEmpty && string.IsNullOrEmpty(FileName));
		}
	}

	[TUnitName("CyveviaSystemUtils")]
	public static class TStreamHelper
	{
		static readonly Encoding Ansi = Encoding.GetEncoding(1252);

		/// <summary>A string as the old binary files hold it: its byte count (Int32), then its bytes (Windows-1252).</summary>
		public static string ReadString(TStream Stream)
		{
			byte[] Len = new byte[4];
			Stream.ReadBuffer(Len, 4);
			int Count = BitConverter.ToInt32(Len, 0);
			byte[] Data = new byte[Count];
			Stream.ReadBuffer(Data, Count);
			return Ansi.GetString(Data);
		}

		/// <summary>Writes a line of text (the caller ends it with its line break; Windows-1252).</summary>
		public static void WriteTextLine(TStream Stream, string S)
		{
			byte[] Data = Ansi.GetBytes(S);
			Stream.WriteBuffer(Data, Data.Length);
		}
	}
}

namespace CyveviaSystemUtils.Units
{
	[TUnitName("CyveviaSystemUtils")]
	public sealed partial class CyveviaSystemUtils { }
}
