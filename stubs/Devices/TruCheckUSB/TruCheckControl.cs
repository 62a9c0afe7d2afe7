// Plain stand-in for the TruCheck verifier component TruCheckUSB.TruCheckControl: it drives the remote camera of
// 021_TruCheckRemote (which, with no hardware attached, runs in its demo mode) and in place of camera frames
// takes the demo input of its working directory: the image DemoImage.bmp/.png, else the demo symbol of the text
// in DemoLabel.txt, else an empty field. Each scan verifies the frame and raises the component's events.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dalsa.WebScan.WebscanSchema;
using Dalsa.WebScan.Wrapper;
using TruCheckRemote;

namespace TruCheckUSB
{
	public delegate void ScanModeChangeEventHandler(object sender, string scanModeString);
	public delegate void TriggerEventHandler(object sender, EventArgs e);
	public delegate void ResultsEventHandler(object sender, DecodeResults e);

	/// <summary>The verifier's results of one scan: its report text, section by section.</summary>
	public class DecodeResults : EventArgs
	{
		public bool resultValid;
		public string decodedData = "";
		public string genCharacteristic = "", advancedDetail = "", as9132Grade = "", dataDetail = "", iso15415Grade = "",
			iso16022Grade = "", mil130FormatGrade = "", mil130QualityGrade = "", printQualityParam = "";
	}

	public class TruCheckControl : UserControl
	{
		private RemoteCamera remote;
		private string workingDir = "";
		private SelectedLighting lighting = SelectedLighting.None;
		private DecodeResults lastResults = new DecodeResults();
		private Bitmap lastFrame;
		private ImagerFrameHandler frameHandlers;

		public event ScanModeChangeEventHandler OnScanModeChange;
		public event TriggerEventHandler TriggerEvent;
		public event ResultsEventHandler ScanResults;
		public event MessageBoxEventHandler OnComponentMessage;

		/// <summary>The answer to the last component message; the host resets it after each one.</summary>
		public DialogResult MessageBoxResult;

		/// <summary>The rectangle of the symbol in the last frame (empty when none was found).</summary>
		public Rectangle CodeArea { get; private set; }

		public TruCheckControl()
		{
			Size = new Size(512, 384);
		}

		public string ImagerSerialNumber { get { return remote == null ? "" : remote.SecondaryDeviceSerial; } }

		public void ChangeWorkingDirectory(string dir)
		{
			workingDir = dir;
			Environment.CurrentDirectory = dir;
		}

		/// <summary>True when the remote's hardware was found and initialised; false means demo mode.</summary>
		public unsafe bool InitControl(string dir)
		{
			remote = new RemoteCamera();
			remote.WorkingDirectory = dir;
			remote.StartButton += (source, e) => { if (TriggerEvent != null) TriggerEvent(this, EventArgs.Empty); };
			Controls.Add(remote);
			uint val = 0;
			bool present = remote.InitDevice(&val, false);
			remote.LoadRemoteConfig();
			return present;
		}

		/// <summary>The component's own option panels are not part of this stand-in: nothing to load.</summary>
		public void LoadActivePanels() { }

		public SystemSettings GetSystemSettings()
		{
			SystemSettings s = new SystemSettings();
			s.CopyFrom(remote.RemoteConfig);
			return s;
		}

		public void SetSystemSettings(SystemSettings s)
		{
			remote.RemoteConfig.CopyFrom(s);
			remote.SaveRemoteConfig();
		}

		public void SetSettingsContext(SystemSettings.ContextType context) { remote.RemoteConfig.activeContext = context; }

		public void SetLighting(SelectedLighting light)
		{
			lighting = light;
			remote.SetLighting(light);
		}

		public SelectedLighting GetLighting() { return lighting; }

		public void AddImagerFrameEvent(ImagerFrameHandler handler)
		{
			frameHandlers += handler;
			remote.AddImagerFrameEvent(handler);
		}

		public void SetUseAdvancedCorrection(bool on)
		{
			remote.RemoteConfig.useAdvancedCorrection = on;
			remote.ImageCorrection = on;
			remote.SaveRemoteConfig();
		}

		/// <summary>Pixel size in tenths of a mil.</summary>
		public void SetPixDimension(int pixelMil)
		{
			remote.RemoteConfig.pixelMil = pixelMil;
			remote.SaveRemoteConfig();
			Message("Successfully set Pixels/Mil\nPlease calibrate remote using\nOptions->Calibrate Remote", "Calibration Successful", MessageBoxIcon.Information);
		}

		/// <summary>
		/// Calibrates reflectance on the card in view, whose dark and light parts have the given
		/// reflectance (percent): the grey levels of 0 % and 100 % are stored as v0 and v1.
		/// </summary>
		public void Calibrate(int rMin, int rMax, bool dpm)
		{
			Bitmap frame = AcquireFrame();
			int dark = 255, light = 0;
			for (int y = 0; y < frame.Height; y += 4)
				for (int x = 0; x < frame.Width; x += 4)
				{
					Color c = frame.GetPixel(x, y);
					int g = (c.R + c.G + c.B) / 3;
					dark = Math.Min(dark, g);
					light = Math.Max(light, g);
				}
			if (light - dark < 40 || rMax <= rMin)
			{
				Message("No calibration card in view", "Calibration Failed", MessageBoxIcon.Error);
				return;
			}
			double perPercent = (light - dark) / (double)(rMax - rMin);
			CalibrationSettings cal = remote.RemoteCalibration[dpm ? 1 : 0];
			cal.v0 = (int)Math.Round(dark - rMin * perPercent);
			cal.v1 = (int)Math.Round(cal.v0 + 100 * perPercent);
			remote.SaveRemoteConfig();
			Message("Successfully set RMax and RMin", "Calibration Successful", MessageBoxIcon.Information);
		}

		public void StartScan()
		{
			if (OnScanModeChange != null) OnScanModeChange(this, "Abort Verification");
			Bitmap frame = AcquireFrame();
			remote.SetScanImage(frame);
			if (frameHandlers != null)
				frameHandlers(new Bitmap(frame));
			CalibrationSettings cal = remote.RemoteCalibration[0];
			int pixelMil = remote.RemoteConfig.pixelMil;
			Rectangle area;
			lastResults = VerificationReport.Verify(frame, cal.v0, cal.v1, pixelMil > 0 ? pixelMil / 10.0 : 1.0, out area);
			CodeArea = area;
			if (ScanResults != null) ScanResults(this, lastResults);
			if (OnScanModeChange != null) OnScanModeChange(this, "Verify Code");
		}

		public DecodeResults GetDecodeResults() { return lastResults; }

		/// <summary>The last frame in a window, enlarged twice when asked, with a line every Grid modules over the symbol.</summary>
		public void ShowOriginalImage(bool enlarge, byte grid)
		{
			if (lastFrame == null)
				return;
			Bitmap shown = new Bitmap(lastFrame);
			Rectangle area = CodeArea;
			if (grid > 0 && !area.IsEmpty)
				using (Graphics g = Graphics.FromImage(shown))
				using (Pen pen = new Pen(Color.Red))
				{
					int step = DemoSymbol.ModulePixels * grid;
					for (int x = area.Left; x <= area.Right; x += step) g.DrawLine(pen, x, area.Top, x, area.Bottom);
					for (int y = area.Top; y <= area.Bottom; y += step) g.DrawLine(pen, area.Left, y, area.Right, y);
				}
			int scale = enlarge ? 2 : 1;
			Form f = new Form { Text = "Original Image", ClientSize = new Size(shown.Width * scale, shown.Height * scale) };
			f.Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = shown, SizeMode = PictureBoxSizeMode.StretchImage });
			f.Show();
		}

		public void SaveDebugInfo()
		{
			remote.SaveDebugData(ProductVersion, Path.Combine(workingDir, "DebugInfo.txt"));
		}

		private Bitmap AcquireFrame()
		{
			string dir = workingDir;
			foreach (string name in new[] { "DemoImage.bmp", "DemoImage.png" })
				if (File.Exists(Path.Combine(dir, name)))
					using (Bitmap file = new Bitmap(Path.Combine(dir, name)))
						return lastFrame = new Bitmap(file);
			string label = Path.Combine(dir, "DemoLabel.txt");
			return lastFrame = DemoSymbol.Render(File.Exists(label) ? File.ReadAllText(label).TrimEnd('\r', '\n') : null);
		}

		private void Message(string text, string caption, MessageBoxIcon icon)
		{
			if (OnComponentMessage != null)
				OnComponentMessage(text, caption, MessageBoxButtons.OK, icon);
		}
	}
}
