// TFileUtils.IsDiskReady (unit CyveviaSystemUtils; TAuditApp.ReadAll asks it before looking for a file on a drive).
namespace CyveviaSystemUtils
{
	public static partial class TFileUtils
	{
		/// <summary>Whether the drive with this letter is there and ready (a removable drive holds a medium).</summary>
		public static bool IsDiskReady(char Drive)
		{
			try { return new System.IO.DriveInfo(Drive.ToString()).IsReady; }
			catch (System.ArgumentException) { return false; }
		}
	}
}
