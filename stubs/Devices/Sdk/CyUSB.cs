// Stand-in for Cypress' CyUSB.dll: the USB bus holds no Cypress device, so the device list is empty.
using System;
using System.Collections;

namespace CyUSB
{
	public struct ISO_PKT_INFO
	{
		public uint Status;
		public uint Length;
	}

	public class USBDevice
	{
		public ushort VendorID;
		public ushort ProductID;
	}

	public class CyUSBDevice : USBDevice
	{
		public CyBulkEndPoint BulkInEndPt;
		public CyBulkEndPoint BulkOutEndPt;
		public CyIsocEndPoint IsocInEndPt;
	}

	public static class CyConst
	{
		public const int SINGLE_XFER_LEN = 38;
	}

	public class CyFX2Device : CyUSBDevice { }

	public class USBEventArgs : EventArgs
	{
		public ushort VendorID;
		public ushort ProductID;
	}

	public class USBDeviceList : IEnumerable, IDisposable
	{
		readonly ArrayList devices = new ArrayList();

		public USBDeviceList(byte deviceMask) { }

		public event EventHandler DeviceAttached;
		public event EventHandler DeviceRemoved;

		public int Count { get { return devices.Count; } }

		public IEnumerator GetEnumerator() { return devices.GetEnumerator(); }

		public void Dispose()
		{
			DeviceAttached = null;
			DeviceRemoved = null;
		}
	}

	/// <summary>End points exist only on an attached device, which never happens here.</summary>
	public class CyUSBEndPoint
	{
		public int XferSize;
		public int MaxPktSize;
		public bool Reset() { return false; }
		public bool Abort() { return false; }
	}

	public class CyBulkEndPoint : CyUSBEndPoint
	{
		public bool XferData(ref byte[] buf, ref int len) { len = 0; return false; }
	}

	public class CyIsocEndPoint : CyUSBEndPoint
	{
		public bool BeginDataXfer(ref byte[] singleXfer, ref byte[] buffer, ref int len, ref byte[] ov) { return false; }
		public bool FinishDataXfer(ref byte[] singleXfer, ref byte[] buffer, ref int len, ref byte[] ov, ref ISO_PKT_INFO[] pktInfos) { len = 0; return false; }
	}
}
