// Replacement of the Delphi unit IniFiles, the parts 016's settings (CYVEVIASettingsUnit.TMEPSettings) use:
// TMemIniFile.ReadString and UpdateFile (writes the file back).
using System.Collections.Generic;

namespace Elrevia.Vcl
{
	public partial class TMemIniFile
	{
		/// <summary>The value of Ident in Section; Default when it is not there.</summary>
		public string ReadString(string Section, string Ident, string Default)
		{
			List<string> Lines;
			if (FSections.TryGetValue(Section ?? "", out Lines))
				foreach (string L in Lines)
				{
					int Eq = L.IndexOf('=');
					if (Eq >= 0 && string.Equals(L.Substring(0, Eq).Trim(), Ident, System.StringComparison.OrdinalIgnoreCase))
						return L.Substring(Eq + 1).Trim();
				}
			return Default;
		}

		/// <summary>Writes the sections to the file (its folder is made when missing).</summary>
		public void UpdateFile()
		{
			TStringList Lines = new TStringList();
			GetStrings(Lines);
			string Dir = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(FFileName));
			if (!System.IO.Directory.Exists(Dir)) System.IO.Directory.CreateDirectory(Dir);
			System.IO.File.WriteAllText(FFileName, Lines.Text);
		}
	}
}
