// The settings of unit CYVEVIASettingsUnit (not in the tree): TMEPSettings, the program's settings by section and
// name in an ini file, and TMEPAppSettings, the settings of the application section. The file is the user's
// (%APPDATA%\<product>\<product>.ini); when a master settings file stands beside the program (<product>.ini), that
// file is used instead (UseMasterSettings: the options dialog then locks the paths). A value read with VersionCheck
// counts only when its section was written by this version (WriteVersionNr); else the default is given.
using System;
using System.IO;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace CYVEVIASettingsUnit
{
	[TUnitName("CYVEVIASettingsUnit")]
	public partial class TMEPSettings
	{
		static TMEPSettings FInstance;
		readonly TMemIniFile FIni;
		const string cVersionNr = "VersionNr";

		/// <summary>The version written into a section by WriteVersionNr (the program's version).</summary>
		public string VersionNr = Application.ProductVersion;
		public readonly string MasterFileName;
		public readonly bool UseMasterSettings;
		public readonly string FileName;

		public TMEPSettings()
		{
			MasterFileName = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), Application.ProductName + ".ini");
			UseMasterSettings = File.Exists(MasterFileName);
			FileName = UseMasterSettings ? MasterFileName
				: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName, Application.ProductName + ".ini");
			FIni = new TMemIniFile(FileName);
		}

		public static TMEPSettings GetInstance()
		{
			if (FInstance == null) FInstance = new TMEPSettings();
			return FInstance;
		}

		bool VersionOk(string Section, bool VersionCheck)
		{
			return !VersionCheck || FIni.ReadString(Section, cVersionNr, "") == VersionNr;
		}

		public string ReadString(string Section, string Ident, string X, bool VersionCheck)
		{
			return VersionOk(Section, VersionCheck) ? FIni.ReadString(Section, Ident, X) : X;
		}

		public int ReadInteger(string Section, string Ident, int X, bool VersionCheck)
		{
			int Result;
			return int.TryParse(ReadString(Section, Ident, "", VersionCheck), out Result) ? Result : X;
		}

		public bool ReadBool(string Section, string Ident, bool X, bool VersionCheck)
		{
			int Result;
			return int.TryParse(ReadString(Section, Ident, "", VersionCheck), out Result) ? Result != 0 : X;
		}

		/// <summary>Writes and saves a value (VersionCheck: the section is marked with this version too).</summary>
		public void WriteString(string Section, string Ident, string X, bool VersionCheck)
		{
			FIni.WriteString(Section, Ident, X ?? "");
			if (VersionCheck) FIni.WriteString(Section, cVersionNr, VersionNr);
			FIni.UpdateFile();
		}

		public void WriteInteger(string Section, string Ident, int X, bool VersionCheck) { WriteString(Section, Ident, X.ToString(), VersionCheck); }
		public void WriteBool(string Section, string Ident, bool X, bool VersionCheck) { WriteString(Section, Ident, X ? "1" : "0", VersionCheck); }

		/// <summary>Marks Section as written by version VersionNr.</summary>
		public void WriteVersionNr(string Section, bool VersionCheck)
		{
			WriteString(Section, cVersionNr, VersionNr, false);
		}
	}

	/// <summary>The settings of the application (section "Application" of TMEPSettings).</summary>
	[TUnitName("CYVEVIASettingsUnit")]
	public static partial class TMEPAppSettings
	{
		const string cSection = "Application";
		public static string Read(string Ident, string X, bool VersionCheck) { return TMEPSettings.GetInstance().ReadString(cSection, Ident, X, VersionCheck); }
		public static int Read(string Ident, int X, bool VersionCheck) { return TMEPSettings.GetInstance().ReadInteger(cSection, Ident, X, VersionCheck); }
		public static bool Read(string Ident, bool X, bool VersionCheck) { return TMEPSettings.GetInstance().ReadBool(cSection, Ident, X, VersionCheck); }
		public static void Write(string Ident, string X, bool VersionCheck) { TMEPSettings.GetInstance().WriteString(cSection, Ident, X, VersionCheck); }
		public static void Write(string Ident, int X, bool VersionCheck) { TMEPSettings.GetInstance().WriteInteger(cSection, Ident, X, VersionCheck); }
		public static void Write(string Ident, bool X, bool VersionCheck) { TMEPSettings.GetInstance().WriteBool(cSection, Ident, X, VersionCheck); }
	}
}
