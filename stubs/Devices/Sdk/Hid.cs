// Stand-in for the Windows HID and file calls (hid.dll, setupapi.dll, kernel32 CreateFile) through which the
// remote's PIC board is reached: no HID device is present, so none is found and none can be opened.
namespace Hid
{
	public static unsafe class HidDevices
	{
		public const uint ERROR_FILE_NOT_FOUND = 2;
		static uint lastError;

		/// <summary>Device path of the first HID device whose id holds vidPid ("VID_04D8&amp;PID_FED8"); null when none.</summary>
		public static string FindDevicePath(string vidPid) { lastError = ERROR_FILE_NOT_FOUND; return null; }

		public static void* CreateFile(string path)
		{
			lastError = ERROR_FILE_NOT_FOUND;
			return (void*)(-1);
		}

		public static bool CloseHandle(void* handle) { return false; }

		public static uint GetLastError() { return lastError; }
	}
}
