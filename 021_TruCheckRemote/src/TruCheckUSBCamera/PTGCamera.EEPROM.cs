// PTGCamera's EEPROM read, from the mixed-mode TruCheckUSBCamera module.
namespace TruCheckRemote.TruCheckUSBCamera
{
	public partial class PTGCamera
	{
		public override string ReadEEPROM()
		{
			if (this.isCameraOpen == false)
				return "INVALID_CAMERA_HANDLE";
			return "";
		}
	}
}
