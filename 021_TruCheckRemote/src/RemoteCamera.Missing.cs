// RemoteCamera's members that are missing from the tree: the debug-data writer (the abstract
// TruCheckUSBRemote.SaveDebugDataThreadStart) and the write of the Q45 calibration back to the camera EEPROM.
using System.IO;
using System.Threading;

namespace TruCheckRemote
{
	public sealed partial class RemoteCamera
	{
		/// <summary>
		/// Runs on the worker thread that SaveDebugData starts; parameters are { softwareVer, debugFileName }.
		/// Writes the state of the remote in the 8 progress steps SaveDebugData sized the dialog for, then
		/// closes the dialog once it is up.
		/// </summary>
		protected override void SaveDebugDataThreadStart(object parameters)
		{
			string[] p = (string[])parameters;
			try
			{
				using (StreamWriter sw = new StreamWriter(p[1], false))
				{
					sw.WriteLine("Software version: " + p[0]); frmStatus.PerformStep();
					sw.WriteLine("Remote type: " + typeOfRemote); frmStatus.PerformStep();
					sw.WriteLine("Device serial: " + DeviceSerial); frmStatus.PerformStep();
					sw.WriteLine("Camera serial: " + SecondaryDeviceSerial); frmStatus.PerformStep();
					sw.WriteLine("Image size: " + ImageWidth + "x" + ImageHeight); frmStatus.PerformStep();
					sw.WriteLine("Lights: " + GetLighting()); frmStatus.PerformStep();
					sw.WriteLine("Hardware present: " + !noHardware); frmStatus.PerformStep();
					sw.WriteLine("Working directory: " + workingDir); frmStatus.PerformStep();
				}
			}
			finally
			{
				while (!frmStatus.Visible)
					Thread.Sleep(10);
				frmStatus.CloseDialog();
			}
		}

		/// <summary>
		/// The reverse of SetQ45CalibrationFromEEPROMString: puts v0, v1, shutter, white_mean and milFactor
		/// into fields 2, 3, 6, 7 and 8 of the camera's EEPROM string and writes it back. A camera whose
		/// EEPROM holds no valid calibration string is left alone.
		/// </summary>
		private void WriteCalibrationDataToEEPROM()
		{
			string data = (string)GetEEPROMData();
			if (!ValidateEEPROMData(data))
				return;
			string[] fields = data.Split(' ');
			fields[2] = calibrationSettings[0].v0.ToString(SystemSettings.NFI);
			fields[3] = calibrationSettings[0].v1.ToString(SystemSettings.NFI);
			fields[6] = calibrationSettings[0].shutter.ToString(SystemSettings.NFI);
			fields[7] = calibrationSettings[0].white_mean.ToString(SystemSettings.NFI);
			fields[8] = remoteConfig.milFactor.ToString(SystemSettings.NFI);
			camera.WriteEEPROM(string.Join(" ", fields));
		}
	}
}
