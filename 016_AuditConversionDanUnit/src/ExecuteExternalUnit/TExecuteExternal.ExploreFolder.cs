// TExecuteExternal.ExploreFolder (unit ExecuteExternalUnit, not in the tree): shows a folder in the file manager (the
// shell's "show the program folder" and "show the folder ?:\" menus).
using System.Diagnostics;

namespace ExecuteExternalUnit
{
	public partial class TExecuteExternal
	{
		/// <summary>Opens Folder in Explorer; ExplorerView shows it with the folder tree (/e), SelectFolder opens its
		/// parent with the folder selected (/select). Where there is no Explorer, the system opens the folder.</summary>
		public static void ExploreFolder(string Folder, bool ExplorerView, bool SelectFolder)
		{
			if (System.Environment.OSVersion.Platform == System.PlatformID.Win32NT)
				Process.Start("explorer.exe", (ExplorerView ? "/e," : "") + (SelectFolder ? "/select," : "") + "\"" + Folder + "\"");
			else
				Process.Start(new ProcessStartInfo(Folder) { UseShellExecute = true });
		}
	}
}
