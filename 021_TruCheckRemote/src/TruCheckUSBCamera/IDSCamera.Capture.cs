// The IDSCamera members of the mixed-mode TruCheckUSBCamera module that the C# half lacks (uEye calls).
using System;

namespace TruCheckRemote.TruCheckUSBCamera
{
	public partial class IDSCamera
	{
		private unsafe byte* imgBuffer;

		/// <summary>0 when a uEye camera was opened, otherwise the uEye error code.</summary>
		public override unsafe int InitCamera(int camHandle)
		{
			uint handle = (uint)camHandle;
			int result = Module1.is_InitCamera(&handle, (HWND__*)this.Handle.ToPointer());
			if (result == 0)
				this.cameraHandle = (int)handle;
			return result;
		}

		public override int CaptureImage(int wait)
		{
			if (this.cameraHandle == 0)
				return 1;
			this.ProcessImage();
			return 0;
		}

		public override unsafe IntPtr GetImageMem() { return new IntPtr(this.imgBuffer); }

		public override void SetDPMClockAndFrameRate(int clock, double frameRate) { }

		public override int WriteEEPROM(string strToWrite) { return this.cameraHandle == 0 ? 1 : 0; }
	}
}
