// UsbCamera's shading data loader, from the mixed-mode TruCheckUSBCamera module.
using System.IO;

namespace TruCheckRemote.TruCheckUSBCamera
{
	public abstract partial class UsbCamera
	{
		/// <summary>
		/// Reads the advanced-calibration file: one 16-bit gain per pixel (width * height * 2 bytes, the
		/// size RemoteCamera.LoadAdvancedCal checks). A missing or wrongly sized file leaves no data loaded.
		/// </summary>
		public void LoadShadeArrayFromFile(string fileName)
		{
			this.shadingDataLoaded = false;
			if (!File.Exists(fileName))
				return;
			byte[] bytes = File.ReadAllBytes(fileName);
			if (bytes.Length != (this.imageWidth * this.imageHeight) << 1)
				return;
			ushort[] gains = new ushort[bytes.Length / 2];
			System.Buffer.BlockCopy(bytes, 0, gains, 0, bytes.Length);
			Module1.shadeArray = gains;
			this.shadingDataLoaded = true;
		}
	}
}
