// PicIO's device lookup, from the mixed-mode TruCheckUSBCamera module (SetupDi enumeration of HID devices).
using System.Runtime.InteropServices;

namespace TruCheckRemote.TruCheckUSBCamera
{
	public partial class PicIO
	{
		/// <summary>Looks for the HID board whose id holds deviceDesc and keeps its path in Module1.DevicePath.</summary>
		private unsafe bool FindDevice()
		{
			string path = Hid.HidDevices.FindDevicePath(deviceDesc);
			if (path == null)
				return false;
			if (Module1.DevicePath != null)
				Marshal.FreeHGlobal((System.IntPtr)Module1.DevicePath);
			Module1.DevicePath = (sbyte*)Marshal.StringToHGlobalAnsi(path);
			return true;
		}
	}
}
