// The simple check-out of unit SimpleCheckoutTypesUnit (not in the tree): audit files kept in a network folder are
// checked out to a local folder. The members TAuditApp calls: the state and user name (settings section
// "SimpleCheckout"), whether a file lies in the network or the local folder, the local path of a network file, and
// whether a network file is checked out (a check-out is the file "<network file>.checkout" holding the user and the
// time as "user=…", "time=yyyy-mm-dd hh:mm:ss"). TAuditApp creates no manager in the tree (its field stays nil).
using System;
using System.Globalization;
using System.IO;
using Elrevia.Delphi;

namespace SimpleCheckoutTypesUnit
{
	/// <summary>Off, check-out from the network folder (both folders used) or the local folder only; coAlfaTestDummy
	/// (TOptions.GetSavePath: save to the check-out folder) is the alpha test's state, which nothing sets.</summary>
	[TUnitName("SimpleCheckoutTypesUnit")]
	public enum TSimpleCheckoutState { scoOff, scoNetwork, scoLocal, coAlfaTestDummy, UseBothLocalAndNetworkPath = scoNetwork, UseLocalPathOnly = scoLocal,
		// the file list's names (another version): network and local folder in use, the bound of the network states, local folder only
		scsNetworkAndLocalFilesFound = scoNetwork, scsNetworkLocalFilesNotFound = scoLocal, scsLocalFilesFound = scoLocal }

	[TUnitName("SimpleCheckoutTypesUnit")]
	public partial class TSimpleCheckoutManager
	{
		const string cSection = "SimpleCheckout";
		public TSimpleCheckoutState State;
		public string UserName;

		public TSimpleCheckoutManager()
		{
			CYVEVIASettingsUnit.TMEPSettings S = CYVEVIASettingsUnit.TMEPSettings.GetInstance();
			State = (TSimpleCheckoutState)S.ReadInteger(cSection, "State", (int)TSimpleCheckoutState.scoOff, false);
			UserName = S.ReadString(cSection, "UserName", Environment.UserName, false);
		}

		public void WriteSettings()
		{
			CYVEVIASettingsUnit.TMEPSettings S = CYVEVIASettingsUnit.TMEPSettings.GetInstance();
			S.WriteInteger(cSection, "State", (int)State, false);
			S.WriteString(cSection, "UserName", UserName, false);
		}

		/// <summary>The local folder files are checked out to (setting "LocalPath"; by default the user's local
		/// application data folder).</summary>
		public string GetCheckoutFolder(bool Expand)
		{
			string Default = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), System.Windows.Forms.Application.ProductName, "Checkout");
			string Result = CYVEVIASettingsUnit.TMEPSettings.GetInstance().ReadString(cSection, "LocalPath", Default, false);
			return Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Expand ? Environment.ExpandEnvironmentVariables(Result) : Result);
		}

		static bool InFolder(string Folder, string FilePath)
		{
			if (string.IsNullOrEmpty(Folder) || string.IsNullOrEmpty(FilePath)) return false;
			string F = Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Path.GetFullPath(Folder));
			return Path.GetFullPath(FilePath).StartsWith(F, StringComparison.OrdinalIgnoreCase);
		}

		public bool FileInNetworkPath(string NetworkPath, string FilePath) { return InFolder(NetworkPath, FilePath); }
		public bool FileInLocalPath(string FilePath) { return InFolder(GetCheckoutFolder(true), FilePath); }

		/// <summary>The path in the local folder of a file of the network folder (the same place below each).</summary>
		public void GetLocalFilePathFromNetworkFilePath(string NetworkPath, string NetworkFilePath, ref string LocalFilePath)
		{
			string Relative = Path.GetFullPath(NetworkFilePath).Substring(Elrevia.Vcl.Units.SysUtils.IncludeTrailingPathDelimiter(Path.GetFullPath(NetworkPath)).Length);
			LocalFilePath = GetCheckoutFolder(true) + Relative;
		}

		/// <summary>True when the network file is checked out; User and Time: by whom and when.</summary>
		public bool IsCheckedOut(string NetworkFilePath, ref string User, ref TDateTime Time)
		{
			string Marker = NetworkFilePath + ".checkout";
			if (!File.Exists(Marker)) return false;
			foreach (string Line in File.ReadAllLines(Marker))
			{
				if (Line.StartsWith("user=")) User = Line.Substring(5);
				else if (Line.StartsWith("time="))
				{
					DateTime T;
					if (DateTime.TryParseExact(Line.Substring(5), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out T)) Time = new TDateTime(T);
				}
			}
			return true;
		}
	}
}
