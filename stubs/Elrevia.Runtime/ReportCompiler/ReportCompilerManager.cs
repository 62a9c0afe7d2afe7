// Stand-in for the maker's report compiler engine (Cyvevia.Engines.ReportCompiler, an assembly that is not in the tree):
// only what the audit application calls. RemoveBookmarksParser takes the bookmarks out of an RTF document on disk
// (the groups {\*\bkmkstart name} and {\*\bkmkend name}), leaving the rest of the document as it was.
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Cyvevia.Engines.ReportCompiler
{
	public static class ReportCompilerManager
	{
		static readonly Regex Bookmark = new Regex(@"\{\\\*\\bkmk(start|end)\s[^{}]*\}", RegexOptions.Compiled);

		public static void RemoveBookmarksParser(string RtfFileName)
		{
			if (!File.Exists(RtfFileName)) return;
			Encoding Latin1 = Encoding.GetEncoding(28591);
			string Rtf = File.ReadAllText(RtfFileName, Latin1);
			string Cleaned = Bookmark.Replace(Rtf, "");
			if (Cleaned != Rtf) File.WriteAllText(RtfFileName, Cleaned, Latin1);
		}
	}
}
