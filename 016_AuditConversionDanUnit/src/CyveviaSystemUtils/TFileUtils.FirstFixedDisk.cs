// TFileUtils.FirstFixedDisk (unit CyveviaSystemUtils, not in the tree; the shell's "show the folder ?:\" menu opens it).
namespace CyveviaSystemUtils
{
	public static partial class TFileUtils
	{
		/// <summary>The first fixed disk without the trailing delimiter ("C:"); "" when there is none.</summary>
		public static string FirstFixedDisk()
		{
			foreach (System.IO.DriveInfo Drive in System.IO.DriveInfo.GetDrives())
				if (Drive.DriveType == System.IO.DriveType.Fixed)
					return Drive.Name.TrimEnd('\\');
			return "";
		}
	}
}
