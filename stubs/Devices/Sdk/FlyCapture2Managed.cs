// Stand-in for Point Grey's FlyCapture2Managed.dll: the bus holds no camera, so nothing can be connected.
using System;

namespace FlyCapture2Managed
{
	public enum PropertyType { Brightness, AutoExposure, Sharpness, WhiteBalance, Hue, Saturation, Gamma, Iris, Focus, Zoom, Pan, Tilt, Shutter, Gain }
	public enum GrabMode { DropFrames, BufferFrames }
	public enum VideoMode { VideoMode1280x960Y8 }
	public enum FrameRate { FrameRate7_5 }

	public class ManagedPGRGuid { }

	public class CameraInfo
	{
		public uint serialNumber;
		public string modelName = "";
	}

	public class CameraProperty
	{
		public PropertyType type;
		public bool onOff, onePush, absControl, autoManualMode;
		public float absValue;
	}

	public struct TriggerMode
	{
		public bool onOff;
		public uint mode, source, parameter;
	}

	public class FC2Config
	{
		public GrabMode grabMode;
		public int grabTimeout;
	}

	public unsafe class ManagedImage
	{
		public byte* data;
		public uint cols, rows;
	}

	public class ManagedBusManager
	{
		public uint GetNumOfCameras() { return 0; }

		public ManagedPGRGuid GetCameraFromIndex(uint index)
		{
			throw new InvalidOperationException("FlyCapture2: no camera at index " + index);
		}
	}

	/// <summary>Only reached after a camera was found on the bus, which never happens here.</summary>
	public class ManagedCamera
	{
		static Exception NotConnected() { return new InvalidOperationException("FlyCapture2: camera not connected"); }
		public void Connect(ManagedPGRGuid guid) { throw NotConnected(); }
		public void Disconnect() { }
		public CameraInfo GetCameraInfo() { throw NotConnected(); }
		public void SetProperty(CameraProperty prop) { throw NotConnected(); }
		public CameraProperty GetProperty(PropertyType type) { throw NotConnected(); }
		public uint ReadRegister(uint address) { throw NotConnected(); }
		public void WriteRegister(uint address, uint value) { throw NotConnected(); }
		public TriggerMode GetTriggerMode() { throw NotConnected(); }
		public void SetTriggerMode(TriggerMode mode) { throw NotConnected(); }
		public FC2Config GetConfiguration() { throw NotConnected(); }
		public void SetConfiguration(FC2Config config) { throw NotConnected(); }
		public void SetVideoModeAndFrameRate(VideoMode mode, FrameRate rate) { throw NotConnected(); }
		public void StartCapture() { throw NotConnected(); }
		public void StopCapture() { }
		public void RetrieveBuffer(ManagedImage image) { throw NotConnected(); }
	}
}
