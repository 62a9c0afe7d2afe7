// The class TAuditBasic of unit AuditBasicUnit (not in the tree): the small shared routines 016 calls (GUIDs, paths,
// files, memo and rich edit text, message texts). Its storage routines are in TAuditBasic.Storage.cs.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace AuditBasicUnit
{
	[TUnitName("AuditBasicUnit")]
	public partial class TAuditBasic
	{
		/// <summary>The class reference of TAuditBasic (passed as Self to its class methods); AuditBasicFactory.Full is
		/// the same reference under the names the callers use.</summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class AuditBasicClass : ClassReference
		{
			public static readonly AuditBasicClass Instance = new AuditBasicClass();
			public static AuditBasicClass Full { get { return Instance; } }
			public AuditBasicClass() { FInstanceTypeHandle = typeof(TAuditBasic).TypeHandle; }
		}
		public sealed partial class AuditBasicFactory : AuditBasicClass { }

		/// <summary>A new GUID: "{...}" upper case, or without the braces (for file names) when NoBraces.</summary>
		public static string CreateGUID(bool NoBraces)
		{
			string Result = Guid.NewGuid().ToString("B").ToUpperInvariant();
			return NoBraces ? Result.Substring(1, Result.Length - 2) : Result;
		}

		/// <summary>The message text of number MsgNo with its arguments. The program's message table is not in the tree:
		/// the text is the number and the arguments, so the message can still be told apart and answered.</summary>
		public static string GetMsgText(int MsgNo, params string[] Args)
		{
			string Result = "(" + MsgNo.ToString() + ")";
			foreach (string Arg in Args ?? new string[0]) Result += " " + Arg;
			return Result;
		}

		/// <summary>Text added to a memo's text on a new line (the text alone when the memo is empty).</summary>
		public static string AddTextToMemoText(string MemoText, string Text)
		{
			return string.IsNullOrEmpty(MemoText) ? Text : MemoText + "\r\n" + Text;
		}

		/// <summary>A line of text at the end of a rich edit in the size and style given.</summary>
		public static void AddStringInRichEdit(Elrevia.Vcl.TRichEdit RichEdit, int FontSize, Elrevia.Vcl.TFontStyles Style, string Text)
		{
			RichEdit.SelectionStart = RichEdit.TextLength;
			RichEdit.SelectionLength = 0;
			RichEdit.SelectionFont = new Font(((System.Windows.Forms.RichTextBox)RichEdit).Font.FontFamily, FontSize, (FontStyle)(int)Style);
			RichEdit.AppendText((RichEdit.TextLength > 0 ? "\n" : "") + (Text ?? ""));
		}

		/// <summary>The time now as hh:mm:ss.</summary>
		public static string TimeStr()
		{
			return DateTime.Now.ToString("HH:mm:ss");
		}

		/// <summary>A caption without its shortcut marks ("&amp;Fil" gives "Fil", "&amp;&amp;" gives "&amp;"). The meaning of the
		/// flag is not known from the tree (printing passes true, page captions false); both give the same text.</summary>
		public static string RinseTextFromShortCut(string Text, bool Printing)
		{
			return (Text ?? "").Replace("&&", "\0").Replace("&", "").Replace("\0", "&");
		}

		/// <summary>Copies a file; false when it fails (or when the target exists and FailIfExists).</summary>
		public static bool CopyFile(string Source, string Target, bool FailIfExists)
		{
			try
			{
				File.Copy(Source, Target, !FailIfExists);
				return true;
			}
			catch (IOException) { return false; }
			catch (UnauthorizedAccessException) { return false; }
		}

		public static string AddFileNameToPath(string Path, string FileName)
		{
			return Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Path) + FileName;
		}

		/// <summary>Splits a file path into its folder (with the delimiter), its name and its extension (with the dot).</summary>
		public static void PathSplit(string FilePath, ref string Part, ref string FileName, ref string Dot)
		{
			Part = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FilePath);
			Dot = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FilePath);
			FileName = Elrevia.Vcl.Units.SysUtils.ExtractFileName(FilePath);
			FileName = FileName.Substring(0, FileName.Length - Dot.Length);
		}

		/// <summary>Opens an address in the browser of this machine.</summary>
		public static void HTMLBrowserLauncher(string Url)
		{
			Process.Start(Url);
		}
	}
}
