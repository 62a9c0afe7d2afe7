// The message and HID report codes of the mixed-mode TruCheckUSBCamera module (its Globals and HIDCommands).
namespace TruCheckRemote.TruCheckUSBCamera
{
	internal static class Globals
	{
		/// <summary>WM_APP: the message the device-change notification is forwarded to the IO window with.</summary>
		internal enum MessageTypes { Application = 0x8000 }

		/// <summary>The WM_DEVICECHANGE event codes (DBT_*) carried in WParam.</summary>
		internal enum DeviceChange { ConfigChanged = 0x0018, DeviceArrival = 0x8000, DeviceRemoveComplete = 0x8004 }
	}

	/// <summary>Command byte (report byte 1) of the PIC board's HID reports, and its "good" reply code.</summary>
	internal enum HIDCommands : byte
	{
		hwStat = 0x01, ms = 0x02, laser = 0x03, set = 0x04, file = 0x05, fileRd = 0x06, fileWr = 0x07, flashWrite = 0x08, good = 0xAA
	}
}
