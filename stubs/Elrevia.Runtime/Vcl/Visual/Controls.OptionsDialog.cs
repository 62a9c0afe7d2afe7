// VCL pieces the audit application's options and file-list dialogs call: the list view's state images and item
// updates, the screen's work area, TIniFile (an INI file written back by UpdateFile), and the Windows calls of the
// options dialog (F1, the check mark's width, the OS version: not Windows here, so the NT branch is not taken).
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	public partial class TListItem
	{
		/// <summary>The index of the item's state image.</summary>
		public new int StateIndex { get { return ImageIndex; } set { ImageIndex = value; } }
	}

	public partial class TListItems
	{
		public void Delete(int Index) { FListView.Items.RemoveAt(Index); }
		public void BeginUpdate() { FListView.BeginUpdate(); }
		public void EndUpdate() { FListView.EndUpdate(); }
	}

	public partial class TListView
	{
		public TImageList StateImages;
	}

	public partial class TScreen
	{
		public int WorkAreaWidth { get { return System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width; } }
	}

	public partial class TIniFile : TMemIniFile
	{
		public TIniFile(string FileName) : base(FileName) { }
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct _OSVERSIONINFO
	{
		public uint dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class Windows
	{
		public const ushort VK_F1 = 0x70;
		public const int SM_CXMENUCHECK = 71;

		/// <summary>The running system's version (platform id 2: Windows NT).</summary>
		public static Elrevia.Delphi.LongBool GetVersionEx(ref Elrevia.Vcl._OSVERSIONINFO Info)
		{
			System.OperatingSystem Os = System.Environment.OSVersion;
			Info.dwMajorVersion = (uint)Os.Version.Major;
			Info.dwMinorVersion = (uint)Os.Version.Minor;
			Info.dwBuildNumber = (uint)Os.Version.Build;
			Info.dwPlatformId = Os.Platform == System.PlatformID.Win32NT ? 2u : 0u;
			return true;
		}
	}
}
