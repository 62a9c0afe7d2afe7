// The STCamera members of the mixed-mode TruCheckUSBCamera module that the C# half lacks (StCam calls).
namespace TruCheckRemote.TruCheckUSBCamera
{
	public partial class STCamera
	{
		/// <summary>0 when a StCam camera was opened, otherwise 1.</summary>
		public override int InitCamera(int camHandle)
		{
			this.cameraHandle = Module1.Open((uint)(camHandle - 1));
			return this.cameraHandle != 0 ? 0 : 1;
		}

		public override int CaptureImage(int wait)
		{
			if (this.cameraHandle == 0)
				return -1;
			this.ProcessImage();
			return 0;
		}

		public override unsafe int SetExposureTime(double time, double* newTime)
		{
			*newTime = -1;
			return this.cameraHandle == 0 ? -1 : 0;
		}

		public override int WriteEEPROM(string strToWrite) { return this.cameraHandle == 0 ? -1 : 0; }

		public override string ReadEEPROM() { return this.cameraHandle == 0 ? "INVALID_CAMERA_HANDLE" : ""; }

		public override string ReadSerialNumber() { return "N/A"; }
	}
}
