/*
 * Runs a camera and a USB IO board behind one WinForms control. The constructor probes camera
 * drivers and IO boards in a fixed fallback order and builds the child controls; InitDevice must
 * run next to check the authentication value and size the overlay, or switch to a 1024x768
 * no-hardware mode. Lights, LEDs and the laser go through usbIO, capture and shading through
 * camera, and overlay drawing through transparentPanel. Config and calibration are kept in
 * serial-named files under workingDir and copied to or from the board's memory, and EEPROM values
 * are applied after each calibration read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DLL = TruCheckRemote.TruCheckUSBCamera;
using System.Threading;
using System.IO.Compression;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
namespace TruCheckRemote
{
	public sealed partial class RemoteCamera : TruCheckUSBRemote
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Shows a still image (demo or report view); InitializeComponent places it at the same
		/// origin and size as the overlay and the camera control.
		/// </summary>
		private PictureBox scanPicBox;

		/// <summary>
		/// IO board chosen in the constructor (MccIO first, then PicIO); it serves lights, LEDs,
		/// laser, board serial and on-board file storage.
		/// </summary>
		private DLL::UsbIO	   usbIO;
		/// <summary>
		/// Camera driver chosen in the constructor from PTGCamera, IDSCamera or STCamera; it is
		/// also a child control and is the lock object for BeginScan.
		/// </summary>
		private DLL::UsbCamera camera;
	

		/// <summary>
		/// Overlay drawn above the image; it receives the cross-hair, code coordinates, angles and
		/// the drawing Graphics.
		/// </summary>
		private TransparentPanel transparentPanel;
		/// <summary>
		/// Starts true and turns false when neither IO board initialises or InitDevice fails;
		/// file-memory transfers and the board serial depend on it.
		/// </summary>
		private bool ioPresent;
		/// <summary>
		/// Set only by a failed InitDevice; it makes BeginScan do nothing, GetImageMem return null
		/// and LoadRemoteConfig skip memory recovery.
		/// </summary>
		private bool noHardware;

		private bool eepromWritten;
		private bool cameraPresent;
		/// <summary>
		/// When true, InitDevice makes scanPicBox visible even with working hardware.
		/// </summary>
		private bool drawSquareImage;
		private short lights;

		/// <summary>
		/// Each row holds a RemoteType number, the code found in the first EEPROM field, and
		/// whether vertical flipping is enabled; ValidateEEPROMData scans the rows in order and
		/// stops at the first matching code.
		/// </summary>
		private static string[,] remoteProperties = new string[10,3]
		{{"0", "C", "false" },	//Q45
		{"4", "C", "false" },	//Q45
		{"1", "D", "true"},	    //T45
		{"2", "D1", "true"},    //T45
		{"8", "VD2", "true"},   //T45
		{"5", "P", "false"},    //P45
		{"6", "O", "false"},    //P45
		{"7", "OL", "true"},    //OC-45 & OC-30-L
		{"9", "OD", "true"},    //OC-45 & OC-30-L
		{"10", "E", "false"}};  //Q30

		public bool SquareImage
		{
			set
			{
				drawSquareImage = value;
			}
		}

		public bool TransparencyOn
		{
			set
			{
				transparentPanel.TransparencyOn = value;
			}
		}

		/// <summary>
		/// A nonzero InitCamera result counts as failure and moves on to the next driver; the last
		/// driver is kept even if it also fails, with cameraPresent set to false.
		/// </summary>
		public RemoteCamera()
		{
			try
			{
				lights = 0;
				ioPresent = true;
				cameraPresent = true;
				eepromWritten = false;
				drawSquareImage = false;
				typeOfRemote = RemoteType.Q45Camera;

				camera = new DLL::PTGCamera();
				if (camera.InitCamera(0) != 0)  //If not found PTGCamera, try IDSCamera.
				{
					camera.Dispose();
					camera = new DLL::IDSCamera();
					if (camera.InitCamera(1) != 0) //If not found Omni, look for the Bolt camera
					{
						camera.Dispose();
						DLL::STCamera boltCamera = new DLL::STCamera();
						camera = boltCamera;

						// Only the STCamera branch sets the secondary serial here, to "N/A" until
						// the camera reports one.
						secondaryDeviceSerial = "N/A";

						if (boltCamera.InitCamera(1) != 0)
						{
							cameraPresent = false;
						}
						else
						{
							secondaryDeviceSerial = camera.ReadSerialNumber();
						}
					}
				}
				//PTG
				else
				{
					// ImageWidth reads from the camera, so a PTG camera 1280 pixels wide stays
					// Q45Camera and any other width becomes Q45OmniCamera.
					if (ImageWidth == 1280)
					{
						typeOfRemote = RemoteType.Q45Camera;
					}
					else
					{
						typeOfRemote = RemoteType.Q45OmniCamera;
					}
				}


				// memoryPresent is set only in the PicIO branch; when MccIO initialises, it is
				// left at whatever value it already has.
				usbIO = new DLL::MccIO();
				if (!usbIO.InitIO())
				{
					usbIO.Dispose();
					usbIO = new DLL::PicIO();
					if (!usbIO.InitIO())
					{
						ioPresent = false;
						memoryPresent = false;
					}
					else
					{
						memoryPresent = true;
					}
				}

				// Must come after a camera has been chosen, because InitializeComponent positions
				// the camera and adds it to Controls.
				InitializeComponent();
					 

				usbIO.DeviceEvent += new TruCheckRemote.DeviceEventHandler(usbIO_DeviceChanged);
				usbIO.TriggerEvent += new EventHandler(usbIO_StartButton);
			}
			catch (Exception)
			{
				// Releases what was created so far before the exception reaches the caller.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// The shading file is the serial-based name with "_a.dat" under workingDir; if the camera
		/// still reports no shading data afterwards, advanced correction is turned off in
		/// remoteConfig.
		/// </summary>
		public void LoadShadeArray()
		{
			camera.LoadShadeArrayFromFile(workingDir 
				+ CreateFileNameFromSerial(DeviceSerial) + "_a.dat");
		
			if (!camera.ShadingDataLoaded == true )
			{
				remoteConfig.useAdvancedCorrection = false;
			}
		}

		public void SetVerticalFlip(bool flip)
		{
			camera.EnableVerticalFlipping = flip;
		}

		/// <summary>
		/// Bit 1 of value selects focus mode and bit 0 the green pen, so 2 gives focus mode with
		/// the default pen and 3 gives both; values outside 0 to 3 change nothing.
		/// </summary>
		public void SetCrossColor(int value)
		{
			switch (value)
			{
				case 0:
					transparentPanel.FocusMode = false;
					transparentPanel.UseGreenPen = false;
					break;
				case 1:
					transparentPanel.FocusMode = false;
					transparentPanel.UseGreenPen = true;
					break;
				case 2:
					transparentPanel.FocusMode = true;
					transparentPanel.UseGreenPen = false;
					break;
				case 3:
					transparentPanel.FocusMode = true;
					transparentPanel.UseGreenPen = true;
					break;
			}	
		}

		public void SetUpdateImage(bool value)
		{
			camera.UpdateImage = value;
		}

		public void SetCenter(int row, int col)
		{
			transparentPanel.SetDrawnCenter(row, col);
		}
	
		public void SetPenColor(Color value)
		{
			transparentPanel.PenColor = value;
		}

		public void SetScanAngle(int angle)
		{
			transparentPanel.angle = angle;
		}

		public void SetAverageAngles(bool value)
		{
			transparentPanel.DrawAngles = value;
		}

		//This function just hides or shows the scanned image.
		public void ViewingReport(bool view)
		{
			if (view == true)
				scanPicBox.Visible = true;
			else
				scanPicBox.Visible = false;
		}

		/// <summary>
		/// Values are bit masks: North 1, South 2, East 4 and West 8, so EastWest 12 is East plus
		/// West and NorthSouth 3 is North plus South. The plain Q45 and Q30 value 15 lights all
		/// four, the two DPM remote types use 128 for Q45, and any lighting not listed (None
		/// included) switches everything off.
		/// </summary>
		public sealed override void SetLighting(SelectedLighting lighting)
		{
			switch (lighting)
			{
				case TruCheckRemote.SelectedLighting.Q45:
					if (typeOfRemote == TruCheckRemote.RemoteType.Q45AndQ30DPMCamera || typeOfRemote == TruCheckRemote.RemoteType.VFQ45DPMCamera)
						usbIO.Lights = 128;
					else
						usbIO.Lights = 15;
					break;
				case TruCheckRemote.SelectedLighting.Q30:
					usbIO.Lights = 15;
					break;
				case TruCheckRemote.SelectedLighting.EastWest:
					usbIO.Lights = 12;
					break;
				case TruCheckRemote.SelectedLighting.NorthSouth:
					usbIO.Lights = 3;
					break;
				case TruCheckRemote.SelectedLighting.North:
					usbIO.Lights = 1;
					break;
				case TruCheckRemote.SelectedLighting.South:
					usbIO.Lights = 2;
					break;
				case TruCheckRemote.SelectedLighting.East:
					usbIO.Lights = 4;
					break;
				case TruCheckRemote.SelectedLighting.West:
					usbIO.Lights = 8;
					break;
				case TruCheckRemote.SelectedLighting.TopSpecular:
					usbIO.Lights = 32;
					break;
				default:
					usbIO.Lights = 0;
					break;
			}
		}

		/// <summary>
		/// 0xFF means no lights; any other byte is cast to SelectedLighting, and a value with no
		/// case falls to the default branch, which writes 0.
		/// </summary>
		public void SetLighting(byte lights)
		{
			if (lights == 0xFF)
				SetLighting(SelectedLighting.None);
			else
				SetLighting((SelectedLighting) Enum.ToObject(typeof(SelectedLighting), lights));
		}

		public short GetLighting()
		{
			return usbIO.Lights;
		}


		public void AddImagerFrameEvent(ImagerFrameHandler handler)
		{
			camera.AddImagerFrameEvent(handler);
		}

		/// <summary>
		/// Also the base of every serial-named config and calibration file name, so with no IO
		/// present those names are built from "N/A".
		/// </summary>
		public override string DeviceSerial
		{
			get
			{
				if (ioPresent)
				{
					return usbIO.GetBoardSerial();
				}
				else
				{
					return "N/A";
				}
			}
		}

		/// <summary>
		/// Reads the camera on every call and caches the result in secondaryDeviceSerial.
		/// </summary>
		public override string SecondaryDeviceSerial
		{
			get
			{
				string value = camera.ReadSerialNumber();
				secondaryDeviceSerial = value;
				return value;
			}
		}

		/// <summary>
		/// The target is drawn while live, but the overlay's live-mode selection is enabled only in
		/// the 1D context.
		/// </summary>
		public override bool LiveMode
		{
			set
			{
				if (value == true)
					transparentPanel.DrawTarget = true;
				else
					transparentPanel.DrawTarget = false;

				if (remoteConfig.activeContext == SystemSettings.ContextType.Context1D)
					transparentPanel.mEnableLiveModeSelect(value);
				else
					transparentPanel.mEnableLiveModeSelect(false);
			}
		}
	
		/// <summary>
		/// Turning correction on loads the shading file first if none is loaded; turning it off
		/// leaves the loaded data in place.
		/// </summary>
		public override bool ImageCorrection
		{
			get
			{
				return camera.UseShadingCorrection;
			}
			set
			{
				if (camera.ShadingDataLoaded == false && value == true)
					LoadShadeArray();
				camera.UseShadingCorrection = value;
			}
		}

		public override ushort BlackLevel
		{
			set
			{
				camera.BlackLevel = value;
			}
		}

		public override int ImageWidth
		{
			get
			{
				return camera.ImageWidth;
			}
		}

		public override int ImageHeight
		{
			get
			{
				return camera.ImageHeight;
			}
		}

		/// <summary>
		/// Stores the flag and drives the board's OnLed output with the same value.
		/// </summary>
		public override bool StandBy
		{
			set
			{
				standby = value;
				usbIO.OnLed = value;
			}
		}

		// Device Initialization

		public sealed override unsafe bool InitDevice(uint* val, bool formatFS)
		{
			// The value written through val is 0x5A5A only if VerifyMAC returned it (0x5A5A XOR
			// 0x5A5A is 0); a result of 0xFFFF leaves the caller's value in place to be tested.
			bool returnVal = true;

			formatFileSystem = formatFS;

			uint result = usbIO.VerifyMAC();
			if (result != 0xFFFF)
				*val = result;

			// Overwrites hwstatus.txt in the current directory with a timestamp and one done or
			// failed line per stage.
			StreamWriter sw = new StreamWriter("hwstatus.txt", false);
			sw.WriteLine(DateTime.Now.ToString());
			sw.Write("Initializing TruCheckUSB Auth.....");
			if ((*val ^ 0x5A5A) == 0)
			{		
				sw.WriteLine(" done");

				sw.Write("Initializing TruCheckUSB IO.......");
				if (ioPresent == true)
				{
					usbIO.LEDControl(false);
					
					sw.WriteLine(" done");

					sw.Write("Initializing TruCheckUSB Camera...");
					if (cameraPresent == true)
					{
						// Reading the EEPROM here also sets typeOfRemote and vertical flipping
						// through ValidateEEPROMData before the overlay is sized from the camera.
						ReadCalibrationDataFromEEPROM();
	
						transparentPanel.ImageWidth = camera.ImageWidth;
						transparentPanel.ImageHeight = camera.ImageHeight;
						transparentPanel.AllocateBackgroundImage();

						sw.WriteLine(" done");
						camera.Visible = true;
					}
					else
					{
						sw.WriteLine(" failed.");
						returnVal = false;
					}
				}
				else
				{
					sw.WriteLine(" failed. (Error Code: " + usbIO.ErrorString + ")");
					returnVal = false;
				}
			}
			else
			{
				sw.WriteLine(" failed");
				returnVal = false;
			}

			//If no hardware is present (Demo mode) initialize to Q45 defaults 
			if (returnVal == false)
			{
				*val = 0;//Don't exit program
				// From here on the control runs without hardware: the value passed back becomes 0,
				// the scan picture is shown, and camera and overlay are sized to 1024 x 768.
				ioPresent = false;
				noHardware = true;
				scanPicBox.Visible = true;

				camera.ImageWidth = 1024;
				camera.ImageHeight = 768;

				transparentPanel.ImageWidth = 1024;
				transparentPanel.ImageHeight = 768;
				transparentPanel.AllocateBackgroundImage();
			}

			if (drawSquareImage == true)
				scanPicBox.Visible = true;

			sw.Close();

			return returnVal;
		}

		public sealed override void Abort()
		{
		}

		public void SetLaserState(bool onOrOff)
		{
			usbIO.SetLaserState(onOrOff);
		}

		public sealed override object GetEEPROMData()
		{
			return camera.ReadEEPROM();
		}

		// Data should be of type string.
		public sealed override void SetEEPROMData(object data, bool advWrite)
		{
			// Only strings are accepted; a string that fails ValidateEEPROMData is dropped without
			// an error, and eepromWritten is set only for a successful write with advWrite true.
			if (data.GetType() == Type.GetType("System.String"))
			{
				if (ValidateEEPROMData((string)data))
				{
					camera.WriteEEPROM((string)data);

					if (advWrite == true) eepromWritten = true;
				}
			}
			else
			{
				throw new Exception("Can't convert data from "+data.GetType() + " to " + Type.GetType("System.String"));
			}

		}

		/// <summary>
		/// Camera and overlay take the image's size, so later drawing and scaling match the shown
		/// picture.
		/// </summary>
		public sealed override void SetScanImage(Bitmap image)
		{
			scanPicBox.Image = image;
			camera.ImageWidth = image.Width;
			camera.ImageHeight = image.Height;
			transparentPanel.ImageWidth = image.Width;
			transparentPanel.ImageHeight = image.Height;
			transparentPanel.AllocateBackgroundImage();
		}

		public sealed override Bitmap GetScanImage()
		{
			Bitmap scanImage;

			if (scanPicBox.Image != null)
			{
				// The clone is a separate Bitmap, so the caller can change or dispose it without
				// affecting the displayed image.
				scanImage = (Bitmap) scanPicBox.Image.Clone();
			}
			else
			{
				scanImage = null;
			}

			return scanImage;
		}

		/// <summary>
		/// Zoom is reset and the Graphics is scaled by the camera's X and Y factors before the
		/// caller draws on the overlay.
		/// </summary>
		public sealed override Graphics GetDrawingPanel()
		{
			transparentPanel.ZoomedIn = false;
			Graphics drawingContext = transparentPanel.GetGraphics();
			drawingContext.ScaleTransform(camera.GetScaleFactorX(), camera.GetScaleFactorY());
			return drawingContext;
		}

		public sealed override Rectangle GetDrawingPanelBounds()
		{
			Rectangle pictureBounds = new Rectangle(0, 0,
											 transparentPanel.Width, transparentPanel.Height);
			return pictureBounds;
		}

		public sealed override void RefreshContent()
		{
			// Invoke runs this same method on the thread that owns the control, where the first
			// branch then refreshes both this control and the overlay.
			if (!this.InvokeRequired)
			{
				this.Refresh();
				transparentPanel.Refresh();
			}
			else
			{
				this.Invoke(new MethodInvoker(RefreshContent));
			}
		}

		public sealed override void SetCodeCoords(int codeTop, int codeBottom, int codeLeft, int codeRight)
		{
			transparentPanel.SetCodeCoords(codeTop, codeBottom, codeLeft, codeRight);
		}

		public sealed override unsafe void GetCodeCoords(int* codeTop, int* codeBottom, int* codeLeft, int* codeRight)
		{
			transparentPanel.GetCodeCoords(codeTop, codeBottom, codeLeft, codeRight);
		}

		public sealed override unsafe Byte* GetImageMem()
		{
			if (noHardware)
				return null;
			else
				return (byte*)camera.GetImageMem().ToPointer();
		}

		public sealed override void BeginScan()
		{
			if ( noHardware == false )
			{
				// TryEnter returns at once if another capture holds the camera, so an overlapping
				// call does nothing instead of waiting.
				if (Monitor.TryEnter(camera))
				{
					usbIO.LEDControl(true);
					//wait for auto-exposure
					Wait(270);
					camera.CaptureImage(1);
					usbIO.LEDControl(false);
					Monitor.Exit(camera);
				}
			}
		}

		/// <summary>
		/// Fixed def_s.dat and def_c.dat are read from board memory, copied over the serial-named
		/// files, parsed, then deleted. The result is true only if both files arrived and both
		/// parses succeed; with no memory it stays false.
		/// </summary>
		public sealed override bool LoadDefaultConfig()
		{
			string[] records = new string[2];
			records[0] = "def_s.dat";
			records[1] = "def_c.dat";

			bool configured = false;

			//Get Filenames with serial number appended.
			string[]  tempRecords = new string[]{CreateFileNameFromSerial(DeviceSerial) +"_s.dat",
							CreateFileNameFromSerial(DeviceSerial) +"_c.dat"};

			if (memoryPresent)
			{
				ReadFilesFromMemory(records);
				//If the default files exist
				configured = File.Exists(workingDir + records[1]) && File.Exists(workingDir + records[0]);
				if (configured)
				{
					//Copy the files onto the hard disk.
					File.Copy(workingDir+records[0], workingDir+tempRecords[0], true);
					File.Copy(workingDir+records[1], workingDir+tempRecords[1], true);
					configured = ReadRemoteConfigFromLocalFile();
					configured = ReadCalibrationSettings() && configured;
					//Delete default files
					File.Delete(workingDir+records[0]);
					File.Delete(workingDir+records[1]);
				}
			}
	
			return configured;
		}

		/// <summary>
		/// Reverse of LoadDefaultConfig: the current settings are written to the serial-named
		/// files, copied to the fixed default names, stored in board memory, and the default copies
		/// removed from disk.
		/// </summary>
		public sealed override void SaveDefaultConfig()
		{
			string[] records = new string[2];
			records[0] = "def_s.dat";
			records[1] = "def_c.dat";

			//Get Filenames with serial number appended.
			string[]  tempRecords = new string[]{CreateFileNameFromSerial(DeviceSerial) +"_s.dat",
							CreateFileNameFromSerial(DeviceSerial) +"_c.dat"};

			WriteRemoteConfigToLocalFile();
			WriteCalibrationSettings();

			File.Copy(workingDir+tempRecords[0], workingDir+records[0], true);
			File.Copy(workingDir+tempRecords[1], workingDir+records[1], true);

			//Write default files to memory
			WriteFilesToMemory(records);

			//Delete default files from disk
			File.Delete(workingDir+records[0]);
			File.Delete(workingDir+records[1]);
		}

		public sealed override bool LoadRemoteConfig()
		{
			//Get Filenames with serial number appended.
			string[]  tempRecords = new string[]{CreateFileNameFromSerial(DeviceSerial) +"_s.dat",
													CreateFileNameFromSerial(DeviceSerial) +"_c.dat"};

			// Evaluated first, so the calibration read and its EEPROM refresh run even when the
			// config read fails.
			bool result = ReadRemoteConfigFromLocalFile();
			result = ReadCalibrationSettings() && result;
			// A pending file-system format skips the memory recovery once and clears the flag, so
			// the next load tries again.
			if (formatFileSystem == true)
			{
				formatFileSystem = false;
			}
			else
			{
				//First Check Local disk
				if (!noHardware && memoryPresent)
				{
					//then check memory.
					if (!result) 
						ReadFilesFromMemory(tempRecords);
			
					//Advanced cal file can be recovered from eeprom memory. Look for it.
					LoadAdvancedCal();
					// Runs even when the first local read succeeded; on success the config takes
					// the current board serial and is written back, so restored settings follow a
					// swapped module.
					result = ReadRemoteConfigFromLocalFile();
					result = ReadCalibrationSettings() && result;
					if (result == true)
					{
						//Copy serial number to new module.
						remoteConfig.boardSerial = DeviceSerial;
						WriteRemoteConfigToLocalFile();
					}
				}
			}

			// A wavelength of -1 is replaced with 660.
			if (remoteConfig.wavelength == -1 ) remoteConfig.wavelength = 660;

			return result;
		}

		public sealed override void SaveRemoteConfig()
		{
			//Get Filenames with serial number appended.
			string[]  tempRecords = new string[]{CreateFileNameFromSerial(DeviceSerial) +"_s.dat",
													CreateFileNameFromSerial(DeviceSerial) +"_c.dat"};

			WriteRemoteConfigToLocalFile();
			WriteCalibrationSettings();
			WriteFilesToMemory(tempRecords);
		}

		/// <summary>
		/// The local file counts as valid only if its size is width x height x 2 bytes, e.g. 1024 x
		/// 768 gives 1,572,864. Otherwise advcal.gz is read from board memory into the current
		/// directory and decompressed to the serial-named file. The result is false only when
		/// opening or decompressing throws; no file, no on-board memory or a valid file all give
		/// true.
		/// </summary>
		public sealed override bool LoadAdvancedCal()
		{
			GZipStream gzip = null;
			FileStream fileOut = null;
			string advCalFilesPath = workingDir + CreateFileNameFromSerial(DeviceSerial) +"_a.dat";
			bool returnVal = true;
			bool calFileValid = false;

			if(File.Exists(advCalFilesPath) == true)
			{
				FileInfo fileInfo = new FileInfo(advCalFilesPath);
				DLL::UsbCamera theCamera = camera;
				long expectedFileSize = (theCamera.ImageWidth * theCamera.ImageHeight)<<1;
				calFileValid = (fileInfo.Length == expectedFileSize);
			}

			if (!calFileValid)
			{
				DLL::UsbIO theUsbIO = usbIO;
				if(theUsbIO.HasOnBoardMemory == true)
				{
					byte[] buffer = new byte[1024];
					theUsbIO.ShowProgress = true;
					string[] records = new string[]{"advcal.gz"};
					usbIO.ReadFilesFromMemory("", records);
					try
					{
						fileOut = new FileStream(advCalFilesPath, FileMode.Create);
						gzip = new GZipStream(File.Open("advcal.gz", FileMode.Open), CompressionMode.Decompress);
						int count = 0;
						do
						{
							// Copies in 1024-byte blocks until Read returns 0; the final
							// zero-length Write changes nothing.
							count = gzip.Read(buffer, 0, 1024);
							fileOut.Write(buffer, 0, count); 
						} while(count > 0);
					}
					catch(System.Exception)
					{
						returnVal = false;
					}
					finally
					{
						if(fileOut != null) 
							fileOut.Close();
						if(gzip!= null) 
							gzip.Close();
						// The temporary archive is removed whether or not decompression succeeded.
						File.Delete("advcal.gz");
					}
				}
			}
			return returnVal;
		}

		public sealed override void SaveAdvancedCal()
		{
			GZipStream gzip = null;
			FileStream fileOut = null;
			//Get Filenames with serial number appended.
			string advCalFilesPath = workingDir + CreateFileNameFromSerial(DeviceSerial) +"_a.dat";
			// A fresh advcal.dat in the current directory replaces the serial-named advanced
			// calibration file and is then deleted.
			if( File.Exists("advcal.dat") == true )
			{
				File.Copy("advcal.dat", advCalFilesPath, true);
				File.Delete("advcal.dat");
			}
			// File.ReadAllBytes throws if the serial-named file does not exist, and that happens
			// before the try block.
			if(usbIO.HasOnBoardMemory == true)
			{
				byte[] uncompressedBytes = File.ReadAllBytes(advCalFilesPath);
				try
				{
					fileOut = File.Open("advcal.gz", FileMode.Create);
					gzip = new GZipStream(fileOut, CompressionMode.Compress);
					gzip.Write(uncompressedBytes, 0, uncompressedBytes.Length);
				}
				catch(System.Exception)
				{
				}
				finally
				{
					if(gzip != null)
						gzip.Close();
					if(fileOut != null)
						fileOut.Close();
					// The streams are closed before the upload so the archive is complete on disk;
					// the upload and deletion sit in finally and run even after a compression
					// exception.
					usbIO.ShowProgress = true;
					string[] records = new string[]{"advcal.gz"};
					usbIO.WriteFilesToMemory("", records);
					File.Delete("advcal.gz");
				}
			}
		}

		/// <summary>
		/// Accepts only strings of exactly nine space-separated fields. Field 0 "C" gives
		/// Q45Camera, or Q45WideAngleCamera at width 1600, with no flip; any other code is looked
		/// up in remoteProperties, e.g. "D1" gives type 2 with flipping on. Calling it sets
		/// typeOfRemote and the flip as a side effect.
		/// </summary>
		private bool ValidateEEPROMData(string data)
		{
			bool valid = false;
			string[] dataFields = data.Split(' ');

			//old style string
			if (dataFields.Length == 9)
			{
				if (dataFields[0].Equals("C"))
				{
					if (ImageWidth != 1600)
						typeOfRemote = RemoteType.Q45Camera;
					else
						typeOfRemote = RemoteType.Q45WideAngleCamera;

					SetVerticalFlip(false);
					valid = true;
				}
				else
				{
					//loop through properties matrix
					for (int i = 0; i < remoteProperties.Length / 3; i++)
					{
						if (dataFields[0].Equals(remoteProperties[i, 1]))
						{
							typeOfRemote = (RemoteType)Convert.ToInt16(remoteProperties[i, 0]);
							SetVerticalFlip(Convert.ToBoolean(remoteProperties[i, 2]));
							valid = true;
							break;
						}
					}
				}
			}

			return valid;
		}

		/// <summary>
		/// Does nothing without an IO board; progress display is turned off for these transfers.
		/// </summary>
		private void WriteFilesToMemory(string[] fileNames)
		{
			if (ioPresent == true)
			{
				usbIO.ShowProgress = false;
				usbIO.WriteFilesToMemory(workingDir, fileNames);
			}
		}

		private void ReadFilesFromMemory(string[] fileNames)
		{
			if (ioPresent == true)
			{
				usbIO.ShowProgress = false;
				usbIO.ReadFilesFromMemory(workingDir, fileNames);
			}
		}

		/// <summary>
		/// Any exception while reading or parsing the EEPROM gives false, and calibration is
		/// applied only when the string passes ValidateEEPROMData.
		/// </summary>
		private bool ReadCalibrationDataFromEEPROM()
		{
			bool returnVal = false;

			try
			{
				string[] eepromData = ((string)GetEEPROMData()).Split(' ');
			
				if (ValidateEEPROMData((string)GetEEPROMData()))
				{	
					SetQ45CalibrationFromEEPROMString(eepromData);
					returnVal = true;
				}
			}
			catch (Exception)
			{
				returnVal = false;
			}

			return returnVal;
		}

		//calibration file should be serialized.
		private bool ReadCalibrationSettings()
		{
			FileStream fs;

			string calibrationFilePath = workingDir + CreateFileNameFromSerial(DeviceSerial) +"_c.dat";
			bool returnVal = true;
			
			try
			{
				//If a legacy calibration file exists, move it to the serial-numbered file.
				if(File.Exists(workingDir + "usbdpmcal.txt") == true)
				{
					File.Copy(workingDir + "usbdpmcal.txt", calibrationFilePath, true);
					File.Delete(workingDir + "usbdpmcal.txt");
				}
				else if(File.Exists(workingDir + "usbcal.dat") == true)
				{
					File.Copy(workingDir + "usbcal.dat", calibrationFilePath, true);
					File.Delete(workingDir + "usbcal.dat");
				}

				BinaryFormatter formatter = new BinaryFormatter();
				fs = new FileStream(calibrationFilePath, FileMode.Open);
				CrossVersionDeserializationBinder crossBinder = new CrossVersionDeserializationBinder();
				formatter.Binder = crossBinder;
				calibrationSettings = formatter.Deserialize(fs) as CalibrationSettings[];

				// When the binder reports an older object version, nocal.dat containing "NC" is
				// written and filesUpdated is set.
				if(crossBinder.ObjectVersionUpdated == true)
				{
					//remove advanced correction, scale, offset, shutter and focus for all lights
					StreamWriter clearTransformations = new StreamWriter(new FileStream(workingDir + "nocal.dat", FileMode.Create));
					clearTransformations.WriteLine("NC");
					clearTransformations.Close();
					filesUpdated = true;

				}

				fs.Close();
				fs.Dispose();
			}
			catch (Exception)
			{
				returnVal = false;
			}
			finally
			{
				//Read calibration settings off EEPROM if present 
				ReadCalibrationDataFromEEPROM();
			}

			return returnVal;
		}

		/// <summary>
		/// Does nothing while calibrationSettings is null; otherwise it overwrites the serial-named
		/// file and then writes the EEPROM copy.
		/// </summary>
		private void WriteCalibrationSettings()
		{
			FileStream fs;

			if (calibrationSettings != null)
			{
				//Get Filenames with serial number appended.
				string calibrationFilePath = workingDir + CreateFileNameFromSerial(DeviceSerial) +"_c.dat";
				BinaryFormatter formatter = new BinaryFormatter();
				fs = new FileStream(calibrationFilePath, FileMode.Create);
				formatter.Serialize(fs, calibrationSettings);
				fs.Close();

				WriteCalibrationDataToEEPROM();
			}
		}

		/// <summary>
		/// Uses fields 2 and 3 for v0 and v1, 6 for the shutter, 7 for white_mean and 8 for
		/// milFactor. Any exception ends the method quietly, keeping assignments made before it.
		/// </summary>
		private void SetQ45CalibrationFromEEPROMString(string[] calValues)
		{
			try
			{
				//Code to fix corrupted calibration file.
				if (calValues[6].Contains(",") == true)
				{
					calValues[6] = calValues[6].Replace(".","");
					calValues[6] = calValues[6].Replace(",",".");
				}
				calibrationSettings[0].v0 = Convert.ToInt16(calValues[2], SystemSettings.NFI);
				calibrationSettings[0].v1 = Convert.ToInt16(calValues[3], SystemSettings.NFI);

				calibrationSettings[0].shutter = Convert.ToDouble(calValues[6], SystemSettings.NFI);
				calibrationSettings[0].white_mean = Convert.ToInt16(calValues[7], SystemSettings.NFI);

				// A zero in field 8 keeps the current milFactor and sets 585 only if it is still
				// 0.
				if (Convert.ToInt16(calValues[8],SystemSettings.NFI) == 0)
				{
					//Legacy cal files
					if ( remoteConfig.milFactor == 0) remoteConfig.milFactor = 585;
				}
				else
				{
					remoteConfig.milFactor = Convert.ToInt16(calValues[8],SystemSettings.NFI);
				}
				
				SetExposureTime(Convert.ToDouble(calValues[6], SystemSettings.NFI));
			}
			catch (Exception )
			{
			}
		}

		private void Wait(int millisec)
		{
			System.Threading.Thread.Sleep(millisec);
		}

		private void transparentPanel_DoubleClick(int y)
		{
			raise_DoubleClicked(y);
		}

		private void usbIO_StartButton(object sender, EventArgs e)
		{
			raise_StartButton(this, StartButtonEvent.Trigger);
		}
		
		private void usbIO_DeviceChanged(TruCheckRemote.DeviceMessage m)
		{
			raise_DeviceChanged(m);
		}

		/// <summary>
		/// Uses the palette of an 8-bit indexed bitmap and sets each entry i to the gray
		/// Color.FromArgb(i, i, i), so index 0 is black and the last index is the brightest gray.
		/// </summary>
		private ColorPalette GetGreyScalePalette()
		{
			ColorPalette palette = new Bitmap(1,1,PixelFormat.Format8bppIndexed).Palette;
			
			for(int i = 0; i < palette.Entries.Length; i++)
			{
				Color color = Color.FromArgb(i, i, i);
				palette.Entries[i] = color;
			}

			return palette;
		}

		/// <summary>
		/// Invalidates the overlay so it is repainted over this control's new content.
		/// </summary>
		protected sealed override void OnPaint(PaintEventArgs e)
		{
			transparentPanel.Invalidate();
			base.OnPaint (e);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.scanPicBox = new System.Windows.Forms.PictureBox();
			this.transparentPanel = new TransparentPanel();
			this.SuspendLayout();
			// 
			// transparentPanel
			// 
			this.transparentPanel.DrawTarget = false;
			this.transparentPanel.UseGreenPen = false;
			this.transparentPanel.Location = new System.Drawing.Point(0, 0);
			this.transparentPanel.Name = "transparentPanel";
			this.transparentPanel.Size = new System.Drawing.Size(512, 384);
			this.transparentPanel.TabIndex = 3;
			this.transparentPanel.DoubleClickEvent += new TransparentPanel.DoubleClickHandler(this.transparentPanel_DoubleClick);
			// 
			// scanPicBox
			// 
			this.scanPicBox.Location = new System.Drawing.Point(0, 0);
			this.scanPicBox.Name = "scanPicBox";
			this.scanPicBox.Size = new System.Drawing.Size(512, 384);
			this.scanPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.scanPicBox.TabIndex = 4;
			this.scanPicBox.TabStop = false;
			this.scanPicBox.Visible = false;
			// 
			// camera
			// 
			camera.Location = new System.Drawing.Point(0, 0);
			camera.Name = "camera";
			camera.Size = new System.Drawing.Size(512, 384);
			camera.TabIndex = 5;

			// 
			// CameraPanel
			// 
			this.Controls.Add(this.transparentPanel);
			this.Controls.Add(this.scanPicBox);
			this.Controls.Add(camera);
			this.Name = "CameraPanel";
			this.Size = new System.Drawing.Size(512, 384);
			this.ResumeLayout(false);

		}
		
		#endregion

		/// <summary>
		/// Only usbIO and components are disposed here; the camera is a child control, so
		/// base.Dispose releases it with the rest of the control tree.
		/// </summary>
		protected sealed override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if( usbIO != null )
					{
						usbIO.Dispose();
					}

					if( components != null )
						components.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
