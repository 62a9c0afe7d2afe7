// Stand-in for Sensor Technology's StCamD.dll: no camera is attached, Open gives no handle.
namespace SensorTechnology.StCam
{
	public static class StCam
	{
		public const uint ERR_NO_CAMERA = 0x80000001;

		public static int Open(uint dwInstance) { return 0; }
		public static void Close(int hCamera) { }
		public static bool SetTargetBrightness(int hCamera, byte target, byte tolerance, byte threshold) { return false; }
		public static uint GetLastError(int hCamera) { return ERR_NO_CAMERA; }
	}
}
