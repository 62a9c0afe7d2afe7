using System;
using System.Collections;
using System.Threading;
using System.Timers;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

using TruCheckRemote.TruCheckUSBLaser;
using TruCheckRemote;

namespace TruCheckRemote
{
    /// <summary>
    /// Laser Remote
    /// </summary>
	public sealed partial class RemoteLaser : TruCheckUSBRemote
	{
        #region designer controls
        private System.ComponentModel.IContainer components;
        private AlneZa.GraphicButton btnBOT;
        private AlneZa.GraphicButton btnMoveUp;
        private AlneZa.GraphicButton btnMoveDown;
        private AlneZa.GraphicButton btnStart;
        private AlneZa.GraphicButton btnStop;
        private System.Windows.Forms.ImageList imageListButtons;
        #endregion

        #region ref locals
        private TruCheckRemote.TruCheckUSBLaser.CommandOptions  hOpt;                   // TruRemote options handle
        private ArrayList remoteList;
        private TruRemoteControl pnpRemote;
        private GuidePlatePanel panelStartStop;

        //used for debouncing the start button
        private TruRemoteControl activeRemote;
        private System.Timers.Timer standbyTimer;
        private System.Timers.Timer debounceTimer;
        private int standbyCount;
        private int numScansToAcquire;
        private Bitmap scanImage;
        private bool bScanPosRetrieved;       // Have we done a retrieve scan head position from the Remote?
        private bool rmtFsActive;
        private bool isUnitConnected;
        private bool isStaticScan;
        private bool isMoveNegLimitAck;
        private bool debouncePeriodElapsed;
        private double beginPos;
        private double endPos;
        private double laserOffset;
        private HotkeyInfo[] hotkeys;

        // Syncronization object for filesystem synchronization across threads
        private object hFileSystemSyncObj;
        #endregion

        #region events
        /// <summary>
        /// Raised when scan data is received from the remote
        /// </summary>
        public event ScanDataEventHandler OnScanDataReceived;

        /// <summary>
        /// Raised when a scan has completed
        /// </summary>
        public event ScanCompletedHandler OnScanCompleted;

        protected void raise_OnScanDataReceived(ushort[] scanData, int scanNum, byte scanDir)
        {
            // The delegate is copied first, so an unsubscribe on another thread between the null
            // check and the call cannot cause a null invoke.
            ScanDataEventHandler handler = OnScanDataReceived;
            if (handler != null)
            {
                handler(scanData, scanNum, scanDir);
            }
        }

        protected void raise_OnScanCompleted()
        {
            ScanCompletedHandler handler = OnScanCompleted;
            if (handler != null)
            {
                handler();
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// Constructor for the Laser Remote control
        /// </summary>
        public RemoteLaser()
		{
            bool bSuccessCreate = false;

            try
            {
                // Init designer's generated code
                this.InitializeComponent();

                // Create sync object for filesystem syncs
                hFileSystemSyncObj = new object();

                // Init Hotkey stuff
                HotkeyInfo[] tempHotkeys = new HotkeyInfo[5];
                // Worked values: 3.0/12.0 = 0.25 and 9.0/12.0 = 0.75. Entries 2 and 3 use the
                // parameterless constructor.
                tempHotkeys[0] = new HotkeyInfo(3.0 / 12.0, 9.0 / 12.0);
                tempHotkeys[1] = new HotkeyInfo(3.0 / 12.0, 0.4);
                tempHotkeys[2] = new HotkeyInfo();
                tempHotkeys[3] = new HotkeyInfo();
                tempHotkeys[4] = new HotkeyInfo(3.0 / 12.0, 0.0 / 12.0); 

                // This is a one-shot 750 ms window. It is restarted for each accepted start-button
                // press.
                debounceTimer = new System.Timers.Timer(750);
                debounceTimer.AutoReset = false;
                debounceTimer.Elapsed += new ElapsedEventHandler(debounceTimer_Elapsed);

                // Timer object for standby
                standbyTimer = new System.Timers.Timer(1000);
                // A System.Timers.Timer is created disabled. The idle countdown starts only when
                // StandBy is first assigned false.
                standbyTimer.AutoReset = true;
                standbyTimer.Elapsed += new System.Timers.ElapsedEventHandler(standbyTimer_Elapsed);
                standbyCount = 0;
                numScansToAcquire = 1;

                this.standby = false;
                this.rmtFsActive = false;
                this.isStaticScan = false;
                this.bShowProgress = true;
                this.isUnitConnected = false;
                bScanPosRetrieved = false;
                this.isMoveNegLimitAck = false;
                this.debouncePeriodElapsed = true;

                this.laserOffset = 0.1;
                // The scan starts at the laser offset. With end 0.85, the default length is 0.75.
                this.beginPos = laserOffset;
                this.endPos = 0.85;
                this.activeRemote = null;
                this.typeOfRemote = RemoteType.Laser;

                this.hOpt = new CommandOptions();
                remoteList = new ArrayList();

                //Hotkeys
                hotkeys = tempHotkeys;

                // Initial TruRemote hardware command options
                hOpt.m_bAck = false;            // returns acknowledge message (not applicable to Get and Move commands)
                hOpt.m_bImmed = false;          // set new values into remote immediately when using a set command
                hOpt.m_repeat = 1;           // controllers actions that are supposed to be repeated over and over again (default repeat=1)
                hOpt.m_repeatDly_mSec = 500;   // delay between every controllers action (default repeatDly_mSec=500)
                hOpt.m_xmitTimeout_mSec = 0;    // transmit timeout in milli seconds (default xmitTimeout_mSec=0);

                //Button events
                this.panelStartStop.SelectionChanged += new StartStopChangedHandler(startStopChanged);

                // Initialize TruCheck library
                TruRemoteControl.PlugNPlay += new PlugNPlayHandler(this.TruRemoteControl_PlugNPlayEvent);
                // The flag is set last, so an exception at any earlier step triggers the disposal
                // in finally.
                bSuccessCreate = true;
            }
            finally
            {
                // base.Dispose is called directly, so a partly built control does not run
                // ReleaseResources or TruRemoteControl.CleanUp. The exception still propagates.
                if (bSuccessCreate == false)
                {
                    base.Dispose(true);
                }
            }
		}
        #endregion

        #region public properties
        public int NumRemotes
        {
            get
            {
                return this.remoteList.Count;
            }
        }
       
        #endregion

		#region definitions of public methods for Laser remote
        /// <summary>
        /// Loads the scan start and length stored in a hotkey
        /// </summary>
        /// <param name="numHotkey"></param>
        /// <returns></returns>
        public bool LoadHotkey(int numHotkey)
        {
            bool bSuccess = true;
            // Only the upper bound is tested, so callers must pass a non-negative index. A null
            // array, or one replaced by a failed hotkey read, returns false.
            HotkeyInfo[] tempHotkeys = this.hotkeys;

            // Make sure array is not null and input within index boundaries
            if (tempHotkeys != null && numHotkey < tempHotkeys.Length)
            {
               
               // The bounds are stored in remoteConfig first, and then programmed on the device
               // and the head moved, which requires an active remote.
               remoteConfig.beginPos = tempHotkeys[numHotkey].begin;
               remoteConfig.scanLength = hotkeys[numHotkey].length;
               SystemSettings rc = remoteConfig;
               this.SetScanStartAndLength(rc.laserOffset, rc.beginPos, rc.scanLength);
            }

            // Input was out of index bounds or array was null
            else
            {
                bSuccess = false;
            }

            return bSuccess;
        }


        /// <summary>
        /// Stores the current scan start and length in a hotkey
        /// </summary>
        /// <param name="numHotkey"></param>
        public void SaveHotkey(int numHotkey)
        {

            // Make sure array is not null and input within index boundaries
            if (this.hotkeys != null && numHotkey < this.hotkeys.Length)
            {
                // This changes only the in-memory array. It reaches disk the next time
                // SaveRemoteConfig or SaveDefaultConfig writes the hotkeys. Out-of-range indices
                // are ignored silently.
                hotkeys[numHotkey].begin = remoteConfig.beginPos;
                hotkeys[numHotkey].length = remoteConfig.scanLength;
            }
        }


        /// <summary>
        /// Begin scan using Laser remote
        /// </summary>
        public sealed override void BeginScan()
        {
            // Leaving standby before starting ensures the laser is powered for the scan.
            bScanPosRetrieved = false;
            ResumeFromStandBy();
            activeRemote.mBegScan(hOpt);
        }

         
        /// <summary>
        /// Begin static scanning one laser position
        /// </summary>
        /// <param name="numScans"></param>
        public void BeginScan(int numScans)
        {
            ResumeFromStandBy();
            this.isStaticScan = true;
            // The four extra scans are counted down in activeRemote_ScanInt16Event, one per
            // received scan, and the stop command is sent when the count reaches zero. For
            // example, numScans = 10 gives 14, so the static scan is stopped after the fourteenth
            // scan event. Scans 0 and 1 are never passed on to subscribers but still count toward
            // this total.
            numScansToAcquire = numScans+4;
            activeRemote.mBegStaticScan(hOpt,1);
        }
        /// <summary>
        /// Device serial number read from the active remote
        /// </summary>
        public override String  DeviceSerial
        {
            get 
            {
                String deviceSerial = "";
                if (activeRemote != null)
                {
                    activeRemote.mRetrieveID(ref deviceSerial);
                    // Dots are removed from the ID before it is used in config file names. Each
                    // read queries the device, and without an active remote the result is an empty
                    // string.
                    deviceSerial = deviceSerial.Replace(".", "");
                }
                return deviceSerial;
            }
        }

        /// <summary>
        /// Secondary device serial would be for camera modules.  
        /// Laser first revision lacks any sort of secondary source.
        /// </summary>
        public override String  SecondaryDeviceSerial
        {
            get 
            {
                //Return dummy value for now
                return "N/A";
            }
        }


		/// <summary>
		/// Turn on/off image correction (always set to off for Laser remote)
		/// </summary>
		public override bool ImageCorrection
		{
            get
            {
                return false;
            }
            set
            {
                //UNSUPPORTED (Applicable to ralmevio remote only)

            }
		}

        /// <summary>
        /// Set the black level of image data - always set to zero for Laser remote
        /// </summary>
        public override ushort BlackLevel
        {
            set
            {
                //UNSUPPORTED
            }
        }

        /// <summary>
        /// Image buffer width - dummy value provided to Presenter
        /// </summary>
        public override int ImageWidth
        {
            get
            {
                return 11000;
            }
        }

        /// <summary>
        /// Image buffer height - dummy value provided to Presenter
        /// </summary>
        public override int ImageHeight
        {
            get
            {
                //UNSUPPORTED
                return 1;
            }
        }

        /// <summary>
        /// Turn off/on the laser remote
        /// </summary>
        public override bool StandBy
        {
            set
            {
                standby = value;
                standbyCount = 0;
                // The idle timer only runs while the laser is awake. Entering standby stops the
                // countdown, and leaving it restarts the countdown from zero.
                standbyTimer.Enabled = !value;

                raise_StandbyStateChanged(value);

                //Invert the bool, and pass as true optically powers on
                byte powerOn = !value ? (byte)1 : (byte)0;
                // The laser is switched on exactly when StandBy is false. This setter dereferences
                // activeRemote, so it requires a device to have been selected by InitDevice or by
                // a start-button switch.
                activeRemote.mSetScanLzrState(powerOn == 1, hOpt);
            }
        }
        
        /// <summary>
        /// Place laser remote in or out of live mode - always set to false (off) for laser remote
        /// </summary>
        public override bool LiveMode
        {
            set
            {
                //UNSUPPORTED
            }
        }

        /// <summary>
        /// Abort the scan
        /// </summary>
        public sealed  override void Abort()
        {
            if (activeRemote != null)
            {
                // No command options are passed to this abort. OnScanCompleted is raised even with
                // no active remote, so listeners always see a completion.
                activeRemote.mAbort(null);
            }
            raise_OnScanCompleted();
        }


		/// <summary>
		/// Initialize device
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
        unsafe public sealed override bool InitDevice(uint* val, bool formatFS)
        {

            this.formatFileSystem = formatFS;
            // The cutout is drawn with default dimensions until LoadRemoteConfig applies the
            // assembly values.
            SetCutoutDimensions(5d, 4.25d, -.05d);

            // Enumerate USB device
            TruRemoteControl.EnumerateDevices();

            // Register event handlers with libraries
            int index = 0;
            while (index < TruRemoteControl.NumberOfDevices)
            {
                // Handlers are attached to every enumerated device, not only to the active one.
                // This lets a start press on any remote reach activeRemote_StartBtnEvent, which
                // then switches to that remote.
                TruRemoteControl.GetDevice(index).TriggerEvent += new EventHandler(this.activeRemote_StartBtnEvent);
                TruRemoteControl.GetDevice(index).NotificationEvent += new NotificationEventHandler(this.activeRemote_NotifyMessageEvent);
                TruRemoteControl.GetDevice(index).ScanDataEvent += new ScanDataEventHandler(this.activeRemote_ScanInt16Event);
                TruRemoteControl.GetDevice(index).ScanFinishedEvent += new ScanFinishedEventHandler(this.activeRemote_NotifyScanFinished);
                ++index;
            }

            if (TruRemoteControl.NumberOfDevices >= 1)
            {
                // The last enumerated device becomes the active remote. A debug device is still
                // made active, but the method then reports no unit connected. With zero devices,
                // activeRemote is left unchanged and the method returns the current
                // isUnitConnected value.
                activeRemote = TruRemoteControl.GetDevice(TruRemoteControl.NumberOfDevices - 1);
                if (activeRemote.IsDebugDevice)
                {
                    isUnitConnected = false;
                }
                else
                {
                    isUnitConnected = true;
                }
            }
            
            return isUnitConnected;
        }

        /// <summary>
        /// Refresh content (refresh ralmevio status) - UNSUPPORTED (applicable to Ralmevio remote only)
        /// </summary>
		public sealed override void  RefreshContent()
		{
            //UNSUPPORTED
		}

		/// <summary>
		/// Returns null - is applicable to Ralmevio remote only)
		/// </summary>
		/// <returns></returns>
		public sealed override  System.Drawing.Graphics  GetDrawingPanel()
		{
			return null;
		}

		/// <summary>
		/// Retrieves drawing panel bounds - UNSUPPORTED 
		/// </summary>
		/// <returns></returns>
        public sealed override Rectangle GetDrawingPanelBounds()
		{
            Rectangle panelRec = new Rectangle(0, 0, 0, 0);
			return panelRec;
		}

        /// <summary>
        /// Save default configuration.  
        /// Store the beginning and ending position of the laser remote in config object
        /// </summary>
        public sealed override void SaveDefaultConfig()
        {
            int index = 0;
            bool continueSave = true;

            //This array will be used to copy over .dat to .mfg
            string[] configStrings = new string[]
            {
                base.CreateFileNameFromSerial(DeviceSerial) + "_s.dat",
                base.CreateFileNameFromSerial(DeviceSerial) + "_h.dat",
                base.CreateFileNameFromSerial(DeviceSerial) + "_f.dat",
                base.CreateFileNameFromSerial(DeviceSerial) + "_r.dat"
            };

            remoteConfig.beginPos = beginPos;
            // The length is derived from the two bounds. With the constructor defaults, 0.85 - 0.1
            // gives 0.75.
            remoteConfig.scanLength = this.endPos - this.beginPos;
            remoteConfig.laserOffset = this.laserOffset;
            
            //Write hotkeys to a local .dat file and then copy that over to .mfg                                         
            WriteHotkeysToLocalFile();
            WriteRemoteConfigToLocalFile();

            while (index < configStrings.Length)
            {
                string srcFile = workingDir + configStrings[index];
                
                
                //Check to make sure generic .dat file exists
                if (!File.Exists(srcFile))
                {
                    DialogResult result = MessageBox.Show("Missing File: \r\n\"" + srcFile + "\"\r\nDo you want to continue?",
                                                          "Missing File Notice",
                                                          MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Question);

                    if (result != DialogResult.Yes)
                    {
                        continueSave = false;
                        break;
                    }
                    // If the user chooses to continue without this file, its entry is blanked. It
                    // is then not renamed and not uploaded.
                    configStrings[index] = "";
                }

                //File exists, go ahead and copy to .mfg file
                else
                {
                    // The array passed to the worker ends up holding .mfg names or empty strings.
                    // The local .mfg copies are what gets written to the device.
                    configStrings[index] = configStrings[index].Replace(".dat", ".mfg");
                    String dstFile = workingDir + configStrings[index];
                    File.Copy(srcFile, dstFile, true);
                }
                ++index;
            }

            // If we have an actual EEPROM to write to, create a thread and progress form
            // to save the data in the background
            if (this.isUnitConnected && continueSave)
            {
                // The worker is started before the progress dialog is shown, because it is the
                // worker that calls CloseDialog when it finishes. If the dialog is not shown, Join
                // alone waits.
                Thread FileReadThread = new Thread(new ParameterizedThreadStart(this.WriteFilesToRemote));
                FileReadThread.Name = "RemoteLaserSaveMfgConfig";
                FileReadThread.Start(configStrings);

                if (bShowProgress && !frmStatus.IsDisposed)
                {
                    this.frmStatus.StepSize = 1;  // each step is measured as one file
                    // Each file produces two steps in WriteFilesToRemote (clear and write) and one
                    // in the read-back. For example, 4 files give 12 steps. Files blanked above
                    // take no steps.
                    this.frmStatus.Maximum = configStrings.Length * 3;
                    this.frmStatus.Message = "Saving Mfg config files to Laser Remote";
                    this.frmStatus.ShowAsDialog();
                }

                // Wait for thread to exit
                if (!FileReadThread.Join(30000))
                {
                    // After 30 s the transfer is aborted on the device. The worker thread itself
                    // is not stopped here.
                    activeRemote.mAbort(null);
                }
            }

            string[] removeString = new string[] 
            {   base.CreateFileNameFromSerial(DeviceSerial) + "_s.mfg",
                base.CreateFileNameFromSerial(DeviceSerial) + "_h.mfg", 
                base.CreateFileNameFromSerial(DeviceSerial) + "_f.mfg",
                base.CreateFileNameFromSerial(DeviceSerial) + "_r.mfg"
            };
            
            // Remove any .mfg files that exist (we just uploaded them, they are no longer needed)
            for (int i = 0; i < removeString.Length; ++i )
            {
                string filePath = workingDir + removeString[i];
                if (File.Exists(filePath))
                {
                    // Only the local .mfg copies are removed. The LRFS mirror from the read-back
                    // stays.
                    File.Delete(filePath);
                }
            }
        }

		/// <summary>
		/// Load default configuration.  
        /// Restore default start and end laser remote positions from config
		/// </summary>
		public sealed override bool LoadDefaultConfig()
		{
            // The list includes renamed variants, f_e and r_e. The copy loop processes them before
            // the _f and _r files, so when both exist the _f and _r copies win.
            string[] configStrings = new string[] 
            {
                base.CreateFileNameFromSerial(DeviceSerial) + "_s.mfg",
                base.CreateFileNameFromSerial(DeviceSerial) + "_h.mfg",
                base.CreateFileNameFromSerial(DeviceSerial) + "f_e.mfg",
                base.CreateFileNameFromSerial(DeviceSerial) + "r_e.mfg",
                base.CreateFileNameFromSerial(DeviceSerial) + "_f.mfg",
                base.CreateFileNameFromSerial(DeviceSerial) + "_r.mfg" 
            };


            // find out if any of the files are not in the mfg folder
            bool allExist = true;
            for (int i = 0; i < configStrings.Length; ++i)
            {
                // If any one of the six files is missing from LRFS, all six are requested from the
                // device.
                string reffile = workingDir + "LRFS\\" + configStrings[i];
                if (!File.Exists(reffile))
                {
                    allExist = false;
                    break;
                }
            }
            
            // we need to download at least one of the files
            if (!allExist && this.isUnitConnected)
            {
                Thread FileReadThread = new Thread(new ParameterizedThreadStart(this.ReadFilesFromRemote));
                FileReadThread.Name = "RemoteLaserLoadMfgConfig";
                FileReadThread.Start(configStrings);

                if (bShowProgress && !frmStatus.IsDisposed)
                {                    
                    this.frmStatus.StepSize = 1;  // each step is measured as one file
                    // Progress counts one step per file read, which is 6 here.
                    this.frmStatus.Maximum = configStrings.Length;
                    this.frmStatus.Message = "Factory config files are being read from Laser Remote";
                    this.frmStatus.ShowAsDialog();
 
                }

                // Wait for thread to exit
                if (!FileReadThread.Join(30000))
                {
                    activeRemote.mAbort(null);
                }
            }

            // read the files in name order, overwriting older files if necessary
            bool isValid = true;
            for (int i = 0; i < configStrings.Length; i++)
            {
                try
                {
                    string refFile = workingDir + "LRFS\\" + configStrings[i];
                    if (!File.Exists(refFile))
                    {
                        continue;
                    }
                    // The .mfg copy in the working folder is deleted. The file written below is
                    // the .dat name.
                    string destFilePath = workingDir + configStrings[i];
                    if (File.Exists(destFilePath))
                    {
                        File.Delete(destFilePath);
                    }
                    
                    //Convert to the legacy .dat extension
                    destFilePath = destFilePath.Replace(".mfg", ".dat");  

                    //Renumbered some of the configuration files - 
                    //this makes files written with renumbered file names 
                    //get imported with the old number
                    destFilePath = destFilePath.Replace("r_e.dat", "_r.dat");
                    // Both spellings end up under the same legacy name. For example, a name ending
                    // f_e.mfg becomes f_e.dat and then _f.dat.
                    destFilePath = destFilePath.Replace("f_e.dat", "_f.dat");

                    //Perform the actual copy 
                    File.Copy(refFile, destFilePath, true);
                }
                catch (Exception e)
                {
                    // Any copy failure stops the loop, skips reading the local files, and makes
                    // the method return false.
                    isValid = false;
                    if (e is IDisposable)
                    {
                        (e as IDisposable).Dispose();
                    }
                }

                if (!isValid)
                {
                    break;
                }
            }

            // If files were read successfully, open up and read them
            if (isValid)
            {
                isValid = ReadHotkeysFromLocalFile();
                // The file read is placed before && so it always runs, even after a hotkey read
                // failure. Swapping the operands would skip loading the remote config.
                isValid = ReadRemoteConfigFromLocalFile() && isValid;                                
            }
            
            return isValid;
		}

        /// <summary>
        /// Read the files from the remote
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="bUpdateWkDir"></param>
        /// <returns></returns>
        public bool ReadFilesFromRemote(string[] fileNames, bool bUpdateWkDir)
        {
           
            bool bSuccess = true;

            // Attempt to read the files from the remote
            for (int on = 0; on < fileNames.Length; ++on)
            {
                string destFilePath;
                // Empty names are skipped, so no read is issued and no progress step is taken for
                // them.
                if (fileNames[on].Length != 0)
                {
                    // create path to where to copy the file
                    destFilePath = workingDir + "LRFS\\";

                    // create directory if it doesn't already exist
                    if (!Directory.Exists(destFilePath))
                    {
                        Directory.CreateDirectory(destFilePath);
                    }

                    // append file name to file path for use in call to remote dll
                    destFilePath += fileNames[on];

                    // Read the file from the remote
                    bSuccess = this.activeRemote.mTruRmtFile(TruRemoteControl.mIO_R5000, destFilePath, null) && bSuccess;

                    FrmStatus formPtr = this.frmStatus;

                    // Update gui progress meter
                    if (formPtr != null && bShowProgress)
                    {
                        formPtr.PerformStep();
                    }
                }
            }

            // If update directory flag set, copy files to the working directory
            if (bUpdateWkDir)
            {
                // bSuccess is reset here, so when copying to the working folder the result
                // reflects only the copy step, not whether each device read succeeded.
                bSuccess = true;
                for (int s = 0; s < fileNames.Length; ++s)
                {
                    String srcFilePath = String.Concat(String.Concat(workingDir, "LRFS\\"), fileNames[s]);
                    // A file that did not arrive in LRFS is skipped without counting as a failure.
                    if (File.Exists(srcFilePath) )
                    {
                        String dstFilePath = workingDir + fileNames[s];
                        File.Copy(srcFilePath, dstFilePath, true);
                        if (!File.Exists(dstFilePath))
                        {
                            bSuccess = false;
                        }
                    }
                }
            }
            
            // Return status
            return bSuccess;
        }


        /// <summary>
        /// Threaded read of files from remote with thread syncronization
        /// </summary>
        /// <param name="params"></param>
        public void ReadFilesFromRemote(object @params)
        {

            // Read and write workers share this lock, so two transfers to the device never
            // overlap. Both release it only after closing the progress dialog.
            Monitor.Enter(hFileSystemSyncObj);


            string[] fileNames = (string[])@params;
            this.ReadFilesFromRemote(fileNames, true);


            //Close the progress form - must close the progress form from the thread which created it.
            //Disables the close button on the form
            if (bShowProgress && !frmStatus.IsDisposed)
            {
                frmStatus.CloseDialog();
            }


            Monitor.Exit(hFileSystemSyncObj);
        }

        /// <summary>
        /// Write files using a thread
        /// </summary>
        /// <param name="params"></param>
        public void WriteFilesToRemote(object @params)
        {
            bool success = true;
            bool remoteRead = false;

            Monitor.Enter(hFileSystemSyncObj);
            
            string[] fileNames = (string[])@params;

            // The byte counter on the device object is reset before each batch of writes.
            activeRemote.eepromBytesWritten = 0;

            // Attempt to write the files to the remote
            for (int i = 0; i < fileNames.Length; ++i)
            {
                // Empty names mark files that were skipped or are unchanged, and they receive no
                // device commands.
                if (fileNames[i].Equals(""))
                {
                    continue;
                }
                String srcFilePath = workingDir + fileNames[i];

                // Clear out the file first
                activeRemote.mTruRmtFile(TruRemoteControl.mIO_W5002, srcFilePath, null);

                // Update progress bar
                FrmStatus formPtr = this.frmStatus;
                if (formPtr != null && bShowProgress )
                {
                    formPtr.PerformStep();
                }

                // Write the file
                success = activeRemote.mTruRmtFile(TruRemoteControl.mIO_W5001, srcFilePath, null);

                // Update progress bar
                formPtr = this.frmStatus;
                if (formPtr != null && bShowProgress)
                {
                    formPtr.PerformStep();
                }

                // Break out of loop if issue writing
                if (!success)
                {
                    // The first failed write stops the loop. Later files are not written, and no
                    // read-back is done.
                    break;
                }
                // This records that at least one file was written, which is needed for the
                // read-back.
                remoteRead = true;
                                
            }

            // Check for errors
            if (success && remoteRead)
            {
                // The read-back uses bUpdateWkDir = false, so it only refreshes the LRFS mirror.
                // That mirror is the copy SaveRemoteConfig compares against, so an unchanged file
                // is not uploaded again next time. It runs only when every attempted write
                // succeeded and at least one file was written.
                this.ReadFilesFromRemote(fileNames, false);
                
            }
            
            Thread.Sleep(15);

            // Close the progress form - must close the progress form from the thread which created it
            // Disable close on the form before closing
            if (bShowProgress && !frmStatus.IsDisposed)
            {
                frmStatus.CloseDialog();
            }

            Monitor.Exit(hFileSystemSyncObj);
        }

        /// <summary>
        /// Compare two files
        /// </summary>
        public bool FileCompare(string hStrFile1, string hStrFile2)
        {
            FileStream fsFile1;
            FileStream fsFile2;
            BinaryReader brFile1;
            BinaryReader brFile2;
            bool isEqual = true;
            int iFileIndex;
            byte bFile1_Byte;
            byte bFile2_Byte;

            // Check if the files really exist
            if (File.Exists(hStrFile1) && File.Exists(hStrFile2))
            {
                // open the files
                fsFile1 = new FileStream(hStrFile1, FileMode.Open);
                fsFile2 = new FileStream(hStrFile2, FileMode.Open);
                brFile1 = new BinaryReader(fsFile1);
                brFile2 = new BinaryReader(fsFile2);

                // Check the files length
                if (fsFile1.Length != fsFile2.Length)
                {
                    isEqual = false;
                }
                else
                {
                    // start comparing
                    iFileIndex = 0;
                    // The lengths were checked equal above, so both readers reach the end
                    // together. The comparison stops at the first differing byte.
                    while (iFileIndex < fsFile1.Length)
                    {
                        // read out one byte
                        bFile1_Byte = brFile1.ReadByte();
                        bFile2_Byte = brFile2.ReadByte();

                        // Check if the read outs are equal
                        if (bFile1_Byte != bFile2_Byte)
                        {
                            isEqual = false;
                            break;
                        }

                        iFileIndex++;
                    }
                }
                
                // close the file
                brFile1.Close();
                brFile2.Close();
                fsFile1.Close();
                fsFile2.Close();
            }
            else
            {

                // If either file is missing, the files count as different.
                isEqual = false;
            }

            // return 
            return isEqual;
        }
        /// <summary>
        /// Load remote configuration
        /// First, try to read serialized objects from the working folder.
        /// If not found, read from device.
        /// </summary>
		public sealed override bool LoadRemoteConfig()
		{
			double cutoutHeight;
			double cutoutWidth;
			double cutoutOffset;
            // These defaults apply when the stored config is not valid: begin 0.1, length 1,
            // offset 0.1.
            double begpos = 0.1d, scanlength = 1d, laserOffset = 0.1d;
            bool isValidConfig;          

            // form these array of strings
            string[] configStrings = new string[] { base.CreateFileNameFromSerial(DeviceSerial) + "_s.dat",                
                                                    base.CreateFileNameFromSerial(DeviceSerial) + "_h.dat",
                                                    base.CreateFileNameFromSerial(DeviceSerial) + "_f.dat",
                                                    base.CreateFileNameFromSerial(DeviceSerial) + "_r.dat"};

            // load software files. If failed, load from remote
            isValidConfig = ReadHotkeysFromLocalFile();
            // As in LoadDefaultConfig, both readers always run, and the result is false if either
            // fails.
            isValidConfig = ReadRemoteConfigFromLocalFile() && isValidConfig;            
            
            // Attempt to load form remote if unable to from local
            if (this.formatFileSystem)
            {
                // A pending format takes precedence over downloading missing files, even when the
                // local config is invalid. The flag is cleared, so the format happens once per
                // InitDevice request.
                activeRemote.FormatFileSytem();
                this.formatFileSystem = false;
            }
            else if (this.isUnitConnected && !isValidConfig)
            {
                Thread FileReadThread = new Thread(new ParameterizedThreadStart(this.ReadFilesFromRemote));
                FileReadThread.Name = "RemoteLaserLoadConfig";
                FileReadThread.Start(configStrings);

                if (bShowProgress && !frmStatus.IsDisposed)
                {
                    this.frmStatus.StepSize = 1;  // each step is measured as one file
                    this.frmStatus.Maximum = configStrings.Length;
                    this.frmStatus.Message = "Local files missing - Reading them from Laser Remote";
                    this.frmStatus.ShowAsDialog();
                }

                // Wait for thread to exit
                if (!FileReadThread.Join(30000))
                {
                    activeRemote.mAbort(null);
                }

                isValidConfig = ReadHotkeysFromLocalFile();
                // Both files are read again from the working folder after the device copies have
                // been placed there.
                isValidConfig = ReadRemoteConfigFromLocalFile() && isValidConfig;
                
            }

            // Load firmware
            string fullVersion = null;
            // If the metrics cannot be read, config is null and the table below is skipped. The
            // defaults set just below then stay in effect.
            ConfigMetrics config = activeRemote.mRetrieveIdMetrics(ref fullVersion);
            
            // Clear laser settings
            remoteConfig.laserSpotWidth = 6;
            // Only some assembly cases change the wavelength. All other cases, including default,
            // keep this 650.
            remoteConfig.wavelength = 650;
            cutoutHeight = 4.25d;
            cutoutWidth = 5d;
            cutoutOffset = -.05d;

            if (config != null)
            {
                switch (config.m_Assy)
                {
                    case 4515:
                        remoteConfig.laserSpotWidth = 6;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        // The height is in tenths of a micron. For example, 4854 means 485.4 µm.
                        remoteConfig.remoteHeight = 4854;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 5066:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 6;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        remoteConfig.remoteHeight = 4854;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 4516:
                        remoteConfig.laserSpotWidth = 3;
                        cutoutWidth = 2.5d;
                        cutoutHeight = 2d;
                        cutoutOffset = 1.625d;
                        remoteConfig.remoteHeight = 3199;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                    case 5056:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 3;
                        cutoutWidth = 2.5d;
                        cutoutHeight = 2d;
                        cutoutOffset = 1.625d;
                        remoteConfig.remoteHeight = 3199;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                    case 4517:
                        remoteConfig.laserSpotWidth = 10;
                        cutoutWidth = 5d;
                        cutoutHeight = 2.375d;
                        cutoutOffset = 0.25d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                    case 4760:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 10;
                        cutoutWidth = 5d;
                        cutoutHeight = 2.375d;
                        cutoutOffset = 0.25d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                    case 4518:
                        remoteConfig.laserSpotWidth = 10;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 5058:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 10;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 4592:
                        remoteConfig.laserSpotWidth = 3;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        remoteConfig.remoteHeight = 3199;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 5065:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 3;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        remoteConfig.remoteHeight = 3199;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 4761:
                        remoteConfig.laserSpotWidth = 20;
                        cutoutWidth = 5d;
                        cutoutHeight = 2.375d;
                        cutoutOffset = 0.25d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                    case 5059:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 20;
                        cutoutWidth = 5d;
                        cutoutHeight = 2.375d;
                        cutoutOffset = 0.25d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                    case 4762:
                        remoteConfig.laserSpotWidth = 20;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 5060:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 20;
                        cutoutWidth = 5d;
                        cutoutHeight = 4.25d;
                        cutoutOffset = -.05d;
                        remoteConfig.remoteHeight = 7612;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 0;
                        break;
                    case 5057:
                        remoteConfig.wavelength = 670;
                        remoteConfig.laserSpotWidth = 6;
                        cutoutWidth = 2.5d;
                        cutoutHeight = 2.125d;
                        cutoutOffset = 0.50d;
                        remoteConfig.remoteHeight = 4854;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                    // Unlisted assembly numbers get these values and keep the wavelength of 650.
                    default:
                        remoteConfig.laserSpotWidth = 6;
                        cutoutWidth = 2.5d;
                        cutoutHeight = 2.125d;
                        cutoutOffset = 0.50d;
                        remoteConfig.remoteHeight = 4854;    //  remote height in tenth micron!!!
                        remoteConfig.spin = 1;
                        break;
                }
            }

            // Stored begin, length and offset replace the defaults only when both local files were
            // read successfully.
            if (isValidConfig)
            {
                remoteConfig.boardSerial = DeviceSerial;
                SystemSettings rc = remoteConfig;

                // A stored cutout value overrides the assembly table only when it is greater than
                // zero. Zero means the value is taken from the table.
                if (rc.cutoutWidth >0)
                {
                    cutoutWidth = rc.cutoutWidth;
                }
                if (rc.cutoutHeight > 0)
                {
                    cutoutHeight = rc.cutoutHeight;
                }
                // A stored offset must be strictly positive to apply. A stored zero or negative
                // offset never replaces the table value, including the table's own -0.05.
                if (rc.cutoutOffset > 0)
                {
                    cutoutOffset = rc.cutoutOffset;
                }

                begpos = rc.beginPos;
                scanlength = rc.scanLength;
                laserOffset = rc.laserOffset;
            }

            // The cutout is drawn before the scan bounds are programmed and the head is moved.
            SetCutoutDimensions(cutoutWidth, cutoutHeight, cutoutOffset);
            SetScanStartAndLength(laserOffset, begpos, scanlength);

            return isValidConfig;
		}

		/// <summary>
		/// Save remote configuration
        /// Serialize config objects to the working folder.
		/// </summary>
        public sealed override void SaveRemoteConfig()
		{
            string[] configStrings = new string[] { base.CreateFileNameFromSerial(DeviceSerial) + "_s.dat",
                                                    base.CreateFileNameFromSerial(DeviceSerial) + "_h.dat",
                                                    base.CreateFileNameFromSerial(DeviceSerial) + "_f.dat",
                                                    base.CreateFileNameFromSerial(DeviceSerial) + "_r.dat"
                                                  };

            int numModifiedFiles = 0;
            int index = 0;

            remoteConfig.beginPos = beginPos;
            remoteConfig.scanLength = this.endPos - this.beginPos;
            remoteConfig.laserOffset = this.laserOffset;

            WriteHotkeysToLocalFile();
            WriteRemoteConfigToLocalFile();
                    
            // Check if the local configuration files are changed. If yes, we will write the changed files to the remote
            while (index < configStrings.Length)
            {
                string localFilePath = workingDir + configStrings[index];
                string remoteFilePath = String.Concat(String.Concat(workingDir, "LRFS\\"), configStrings[index]);

                // check if the local and the remote config are the same. if not set the configStrings[i] empty

                if (File.Exists(localFilePath) && !this.FileCompare(localFilePath, remoteFilePath))
                {
                    // A file counts as modified when the local copy exists and differs from its
                    // LRFS mirror. FileCompare returns false when the mirror is missing, so a file
                    // that was never mirrored is always uploaded.
                    ++numModifiedFiles;
                }

                // files match, don't need to write
                else
                {
                    // Blanked entries are skipped by WriteFilesToRemote. This covers both
                    // unchanged files and files with no local copy.
                    configStrings[index] = "";
                }

                ++index;


            }

            // If we have an actual EEPROM to write to, create a thread and progress form
            // to save the data in the background
            if (this.isUnitConnected && numModifiedFiles != 0)
            {
                // Unlike SaveDefaultConfig, this worker is not joined. The method can return while
                // the upload is still running. hFileSystemSyncObj serializes the upload against
                // any later read or write worker.
                Thread FileReadThread = new Thread(new ParameterizedThreadStart(this.WriteFilesToRemote));
                FileReadThread.Name = "RemoteLaserSaveConfig";
                FileReadThread.Start(configStrings);

                if (bShowProgress && !frmStatus.IsDisposed)
                {                    
                    // Each uploaded file produces three progress steps: clear, write and
                    // read-back. For example, 2 modified files give 6 steps.
                    this.frmStatus.Maximum = numModifiedFiles * 3;
                    this.frmStatus.Message = "Local files updated - saving copy to Laser Remote";
                    this.frmStatus.StepSize = 1;  // each step is measured as one file
                    this.frmStatus.ShowAsDialog();
                }
            }

		}

        /// <summary>
        /// Not applicable for Laser remote
        /// </summary>
        /// <returns></returns>
        public sealed override bool LoadAdvancedCal()
        {
            // Not applicable for Laser remote
            return false;
        }

        /// <summary>
        /// Not applicable for Laser remote
        /// </summary>
        public sealed override void SaveAdvancedCal()
        { 
            //Not applicable for Laser remote
        }

        /// <summary>
        /// Shows the scan image on the guide plate panel
        /// </summary>
        /// <param name="image"></param>
        public sealed override void SetScanImage(Bitmap image)
        {
            panelStartStop.ScanCenter = remoteConfig.forwardCenter;
            panelStartStop.ScanImage = image;
        }

        /// <summary>
        /// Reads the assembly details from the remote
        /// </summary>
        /// <returns></returns>
        public sealed override object GetEEPROMData()
        {
            string fullVersion = null;
            return activeRemote.mRetrieveIdMetrics(ref fullVersion);
        }

        /// <summary>
        /// Writes the assembly details to the remote
        /// </summary>
        /// <param name="data"></param>
        /// <param name="advWrite"></param>
        public sealed override void SetEEPROMData(object data, bool advWrite)
        {
            // The type must match exactly. A derived type is rejected, and null data throws when
            // GetType is called.
            if (data.GetType() == typeof(ConfigMetrics))
            {
                // The manufacturing flag on the shared options is set only around this one call.
                hOpt.m_bRalmevioMfg = true;
                activeRemote.mSetAssyDetails((ConfigMetrics)data, hOpt);
                hOpt.m_bRalmevioMfg = false;
            }
            else
            {
                throw new Exception("Can't convert data from " + data.GetType() + " to " + typeof(ConfigMetrics));
            }
        }

		/// <summary>
        /// Reads the hotkeys from the local file
		/// </summary>
		/// <returns></returns>        
        private bool ReadHotkeysFromLocalFile()
        {
            bool isValid = true;

            //Hotkey filename
            String hotkeyFileName = workingDir + CreateFileNameFromSerial(DeviceSerial) + "_h.dat";
            // Only a missing file is treated as invalid. Other I/O or deserialization errors
            // propagate to the caller. Content that is not a HotkeyInfo[] leaves hotkeys null,
            // which LoadHotkey and WriteHotkeysToLocalFile then skip.
            try
            {
                //Instantite binary formatter
                BinaryFormatter bf = new BinaryFormatter();

                //Open file
                FileStream fs = new FileStream(hotkeyFileName, FileMode.Open);

                //Bind to new version of binary type
                bf.Binder = new CrossVersionDeserializationBinder();

                //Read in config & convert to base object type
                hotkeys = bf.Deserialize(fs) as HotkeyInfo[];

                //All work is done, close file
                fs.Close();
            }
            catch (FileNotFoundException ex)
            {                
                if (ex is IDisposable)
                {
                    (ex as IDisposable).Dispose();
                }

                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Write the hotkeys to the local file
        /// </summary>
        private void WriteHotkeysToLocalFile()
        {
            //Make sure hotkeys have a valid reference
            if (hotkeys != null)
            {

                // Write hotkey data to the working folder
                string filename = workingDir + CreateFileNameFromSerial(DeviceSerial) + "_h.dat";

                //Binary format obj
                BinaryFormatter bf = new BinaryFormatter();

                //Open new file
                FileStream fs = new FileStream(filename, FileMode.Create);

                //Serialize hotkeys to binary
                bf.Serialize(fs, hotkeys);

               //Done with writing, close file
                fs.Close();
            }
        }

        /// <summary>
        /// Set the cutout dimensions on the display
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="offset"></param>
        private void SetCutoutDimensions(double width, double height, double offset)
        {
            panelStartStop.CutoutWidth = width;
            panelStartStop.CutoutHeight = height;
            panelStartStop.CutoutOffset = offset;
        }

         /// <summary>
         /// Set the scan start and length
         /// </summary>
         /// <param name="start"></param>
         /// <param name="length"></param>
         /// <param name="offset"></param>
        private void SetScanStartAndLength(double offset, double start, double length)
        {

            MotorMetrics motorInfo = activeRemote.mRetrieveMtrMetrics();

            // The device positions are absolute, while the panel shows positions relative to the
            // laser offset. For example, offset 0.1, start 0.35 and length 0.5 give endPos 0.85,
            // panel StartPos 0.25 and ScanHeight 0.5.
            this.endPos = start + length;
            this.beginPos = start;
            this.laserOffset = offset;
            
            //Update graphics
            this.panelStartStop.StartPos = start - offset;
            // This equals the scan length passed in, because endPos was just set to start plus
            // length.
            this.panelStartStop.ScanHeight = endPos - beginPos;
            
            //Set the top and end bound if available
            if (motorInfo != null)
            {
                panelStartStop.SetBotAndEotPosition(motorInfo.m_bot_pos_in, motorInfo.m_eot_pos_in);
            }
            //Default bound values
            else
            {
                // When motor metrics are unavailable, the panel bounds fall back to 0 and 2.1.
                panelStartStop.SetBotAndEotPosition(0d, 2.1);
            }


            //Program start, stop, and top positions (positions in inches)
            activeRemote.mSetScanBegPosAbs(beginPos, 6, hOpt);
            activeRemote.mSetScanEndPosAbs(endPos, 6, hOpt);
            // The new begin and end positions are sent to the device before this move command.
            activeRemote.mMovBOS(hOpt);
        }

        /// <summary>
        /// Returns the position of the requested laser scan scaled in mils
        /// </summary>
        /// <param name="ReqScanIndx"></param>
        /// <returns></returns>
        public sealed override double GetScanPosition_mils(int ReqScanIndx)
        {
            //Convert then length into mils
            double fullScanInMils = remoteConfig.scanLength * 1000d;

            //Convert the position scaling it based on how many scans throughout the entire pass.
            return fullScanInMils / activeRemote.mGetNumberOfScans() * ReqScanIndx;
        }
                
        /// <summary>
        /// Gets the current position of the laser remote in inches
        /// </summary>
        /// <returns></returns>
        private double GetCurrentPosition()
        {
             MotorMetrics motorInfo;
             // double.MaxValue is the sentinel for "position unavailable", and callers test for
             // it.
             double currentPos = double.MaxValue;

             //Request curent position from hardware
             motorInfo = activeRemote.mRetrieveMtrMetrics();
             if (motorInfo != null)
             {
                 currentPos = motorInfo.m_cur_pos_in;
             }

             return currentPos;
        }

        /// <summary>
        /// Restores operation to RalmeVio after being in standby mode for 2 mins.
        /// </summary>
        private void ResumeFromStandBy()
        {
            // Any user action restarts the 120 s idle window. The setter is only invoked when
            // actually in standby, so no extra laser-on command or state event is sent.
            standbyCount = 0;
            if (standby)
            {
                this.StandBy = false;
            }
        }

         /// <summary>
         /// Ends the debounce period of the start button
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
         void debounceTimer_Elapsed(object sender, ElapsedEventArgs e)
         {
           debouncePeriodElapsed = true;
         }

		/// <summary>
		/// Counts idle seconds and enters standby after the timeout
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void standbyTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// The timer ticks every 1000 ms, so standby is entered after 120 consecutive idle
			// ticks, which is 120 s or 2 minutes. This runs on a timer thread. Setting StandBy =
			// true also disables the timer, so the count stops there until something resumes.
			if (++standbyCount >= 120 )
			{
				this.StandBy = true;
			}
		}

        /// <summary>
        /// Handles device removal
        /// </summary>
        /// <param name="device"></param>
        /// <param name="eventType"></param>
        void TruRemoteControl_PlugNPlayEvent(object device, DeviceMessage eventType)
        {
            // Only removal is handled. Arrival events are ignored, and activeRemote keeps its
            // reference.
            if (eventType == DeviceMessage.Removed)
            {
                this.isUnitConnected = false;
                this.raise_DeviceChanged( DeviceMessage.Removed );
            }
        }      

        /// <summary>
        /// Loads the remote configuration
        /// </summary>
        void LoadRemoteConfigThread()                      
        {
            LoadRemoteConfig();
        }

        /// <summary>
        /// Handles the start button of a remote
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        void activeRemote_StartBtnEvent(object source, EventArgs e)
        {
            //Thread syncronization
            Monitor.Enter(source);
            
            TruRemoteControl remoteSource = source as TruRemoteControl;
            //If statement is a simple debouncing method
            if (debouncePeriodElapsed)
            {
                // The flag is cleared and the one-shot 750 ms timer started before anything else.
                // Any further press within that window is ignored, on this remote or another. The
                // lock is taken on the sending device, so presses from two remotes are not
                // serialized against each other.
                debouncePeriodElapsed = false;

                //Begin debounce interval
                debounceTimer.Start();

                //If this is a different device from the current observed one, read new settings
                if (!remoteSource.Equals(activeRemote))
                {
                    // Order matters here. The save request and StandBy = true are issued while
                    // activeRemote still refers to the old device, so the old laser is powered
                    // down. The load request and StandBy = false come after the switch, so they
                    // act on the new device. Reordering these lines would save or load the wrong
                    // remote's settings and leave the wrong laser powered.
                    raise_InternalDeviceAction(ActionType.SaveConfig);
                    this.StandBy = true;
                    activeRemote = remoteSource;
                    raise_InternalDeviceAction(ActionType.LoadConfig);
                    this.StandBy = false;
                    raise_StartButton(this, StartButtonEvent.InternalRemoteSwitch);

                }
                //Send event
                else
                {
                    raise_StartButton(this, StartButtonEvent.Trigger);
                }
            }
            Monitor.Exit(source);
        }


        /// <summary>
        /// Notification message from the remote
        /// </summary>
        /// <param name="source"></param>
        /// <param name="message"></param>
		void activeRemote_NotifyMessageEvent(object source, string message)
		{
			//unimplemented
		}

        /// <summary>
        /// Scan finished on the remote
        /// </summary>
        /// <param name="hSender"></param>
        void activeRemote_NotifyScanFinished(System.Object hSender)
        {
            raise_OnScanCompleted();
        }

        /// <summary>
        /// Byte scan data from the remote
        /// </summary>
        /// <param name="source"></param>
        /// <param name="hByte"></param>
        /// <param name="scanNum"></param>
		void activeRemote_ScanByteEvent(System.Object source, byte[] hByte, int scanNum)
		{
			//unimplemented
		}

        /// <summary>
        /// Scan data from the remote
        /// </summary>
        /// <param name="hByte"></param>
        /// <param name="scanNum"></param>
		void activeRemote_ScanInt16Event(ushort[] hByte, int scanNum, byte scanDir)
		{
            // Scans numbered 0 and 1 are not forwarded to OnScanDataReceived. They are still
            // counted below for a static scan.
            if (scanNum >= 2)
            {
                raise_OnScanDataReceived(hByte, scanNum, scanDir);
            }
            
            //Begin shutdown process delayed by 4 scanes
            if(isStaticScan && 0 == --numScansToAcquire)
            {
                // The counter is only decremented while isStaticScan is set, because &&
                // short-circuits, so ordinary scans leave it alone. The flag is cleared before the
                // stop command so that scan events arriving afterwards cannot reach zero again or
                // resend the stop.
                this.isStaticScan = false;
                activeRemote.mBegStaticScan(hOpt,0);
            }
		}

        /// <summary>
        /// Called by an external event
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="scanLength"></param>
        /// <param name="startOrStopChanged"></param>
        private void startStopChanged(double startPos, double scanLength, bool startOrStopChanged)
        {
            ResumeFromStandBy();
            // This is the inverse of the panel mapping, so the panel start plus the offset gives
            // the absolute begin. For example, offset 0.1 and panel start 0.25 give 0.35.
            double adjustedStart = laserOffset + startPos;
            
            //Configure new bounds of scan
            beginPos = adjustedStart;
            endPos = adjustedStart + scanLength;
            remoteConfig.beginPos = adjustedStart;
            remoteConfig.scanLength = this.endPos - this.beginPos;


            activeRemote.mSetScanBegPosAbs(beginPos, 6, hOpt);
            activeRemote.mSetScanEndPosAbs(endPos, 6, hOpt);
            
            //Move to new start or finish depending on how the event was triggered
            if (Control.ModifierKeys != Keys.Control)
            {
                // Holding Ctrl reprograms the bounds without moving the head. Otherwise the head
                // moves to whichever bound changed. The click handlers do not use sender or e, so
                // null is accepted.
                if (startOrStopChanged)
                {
                    btnStart_Clicked(null, null);
                }
                else
                {
                    btnStop_Clicked(null, null);
                }
            }
            

        }
		#endregion

        private void btnStop_Clicked(object sender, EventArgs e)
        {
            ResumeFromStandBy();
            // Both branches end with Stop checked and Start unchecked. This selection decides
            // which bound MouseUp redefines.
            if (btnStop.Checked)
            {
                btnStart.Checked = false;
            }
            else
            {
                btnStop.Checked = true;
                btnStart.Checked = false;
            }
            activeRemote.mMovAbs(endPos, 6, hOpt);    
        }

        private void btnStart_Clicked(object sender, EventArgs e)
        {
            ResumeFromStandBy();
            // Both branches end with Start checked and Stop unchecked, so MouseUp will redefine
            // the begin position.
            if (btnStart.Checked)
            {
                btnStop.Checked = false;
            }
            else
            {
                btnStop.Checked = false;
                btnStart.Checked = true;
            }
            activeRemote.mMovAbs(beginPos, 6, hOpt);
        }
        private void btnBOT_Clicked(object sender, EventArgs e)
        {

            ResumeFromStandBy();
            // A Ctrl-click redefines the laser offset as the current head position. beginPos and
            // endPos are unchanged, so only the panel drawing shifts.
            if (Control.ModifierKeys == Keys.Control)
            {
                double curPos = GetCurrentPosition();
                this.laserOffset = curPos;
                remoteConfig.laserOffset = curPos;
                panelStartStop.StartPos = beginPos - this.laserOffset;
                panelStartStop.ScanHeight = endPos - beginPos;
            }
            else
            {
                this.isMoveNegLimitAck = true;
                // hOpt is shared by every command, so the acknowledge is requested only for this
                // move and then turned off again.
                hOpt.m_bAck = true;
                activeRemote.mMovNegLmt(hOpt);
                hOpt.m_bAck = false;
            }
        }

        private void btnMove_MouseDown(object sender, MouseEventArgs e)
        {
            // Locking on this serializes the move start with the stop-and-redefine in MouseUp.
            Monitor.Enter(this);
            try
            {
                ResumeFromStandBy();
                if (sender == btnMoveUp)
                {
                    activeRemote.mMovBOT(hOpt);
                }
                else if (sender == btnMoveDown)
                {
                    activeRemote.mMovEOT(hOpt);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        private void btnMove_MouseUp(object sender, MouseEventArgs e)
        {
            // Abort any move in progress.
            activeRemote.mAbort(hOpt);

            // The abort is sent before the lock is taken, so the head is stopped without waiting
            // on any other holder of the lock.
            Monitor.Enter(this);
            try
            {
                //allow for a little time for the scanhead to fully stop
                System.Threading.Thread.Sleep(30);

                double currPos = GetCurrentPosition();

                //remote software cannot handle overlapping positions from top of scan and bottom
                if (btnStart.Checked)
                {
                    //not allowed to be higher than stop position
                    beginPos = currPos;
                    // The bound of whichever button is selected is moved to the current head
                    // position. If the head went past the other bound, that bound is pushed to the
                    // same point, so begin never exceeds end on the device.
                    activeRemote.mDefScanBegPos(hOpt);
                    if (currPos > endPos)
                    {
                        endPos = currPos;
                        activeRemote.mDefScanEndPos(hOpt);
                    }
                }
                else if (btnStop.Checked)
                {
                    //not allowed to be lower than start position
                    endPos = currPos;
                    // This mirrors the begin case: the end may not fall below begin.
                    activeRemote.mDefScanEndPos(hOpt);
                    if (currPos < beginPos)
                    {
                        beginPos = currPos;
                        activeRemote.mDefScanBegPos(hOpt);
                    }
                }

                //Save this result in case of accidental loss
                if (beginPos != double.MaxValue && endPos != double.MaxValue)
                {
                    // GetCurrentPosition returns double.MaxValue when no metrics are available. In
                    // that case the panel and remoteConfig are not updated.
                    panelStartStop.StartPos = beginPos - this.laserOffset;
                    panelStartStop.ScanHeight = endPos - beginPos;
                    remoteConfig.beginPos = beginPos;
                    remoteConfig.scanLength = endPos - beginPos;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Releases the resources of the control
        /// </summary>
        /// <param name="disposing"></param>
		protected sealed override void Dispose( bool disposing )
		{
			if (disposing)
			{
				try
				{
                    // Cleanup runs inside try, so base.Dispose(true) still runs if releasing
                    // resources throws.
                    this.ReleaseResources();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}

        /// <summary>
        /// Disposes the components and cleans up the remote library
        /// </summary>
        private void ReleaseResources()
        {
            if (components != null)
            {
                components.Dispose();
            }
            // CleanUp is a static call, so it affects the remote library as a whole, not just this
            // control's device.
            TruRemoteControl.CleanUp();
        }

        #region designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteLaser));
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.btnBOT = new AlneZa.GraphicButton();
            this.btnStop = new AlneZa.GraphicButton();
            this.btnStart = new AlneZa.GraphicButton();
            this.btnMoveDown = new AlneZa.GraphicButton();
            this.btnMoveUp = new AlneZa.GraphicButton();
            this.panelStartStop = new GuidePlatePanel();
            this.SuspendLayout();
            // 
            // imageListButtons
            // 
            this.imageListButtons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListButtons.ImageStream");
            this.imageListButtons.TransparentColor = System.Drawing.Color.FromArgb(204, 204, 204);
            this.imageListButtons.Images.SetKeyName(0, "tbStart.bmp");
            this.imageListButtons.Images.SetKeyName(1, "tbStart_off.bmp");
            this.imageListButtons.Images.SetKeyName(2, "tbEnd.bmp");
            this.imageListButtons.Images.SetKeyName(3, "tbEnd_off.bmp");
            this.imageListButtons.Images.SetKeyName(4, "tbBot.bmp");
            this.imageListButtons.Images.SetKeyName(5, "tbBot_over.bmp");
            this.imageListButtons.Images.SetKeyName(6, "tbUp.bmp");
            this.imageListButtons.Images.SetKeyName(7, "tbUp_over.bmp");
            this.imageListButtons.Images.SetKeyName(8, "tbDown.bmp");
            this.imageListButtons.Images.SetKeyName(9, "tbDown_over.bmp");
            // 
            // btnBOT
            // 
            this.btnBOT.ButtonImage = (System.Drawing.Image)resources.GetObject("btnBOT.ButtonImage");
            this.btnBOT.Checked = false;
            this.btnBOT.HoverImageIndex = 5;
            this.btnBOT.ImageIndex = 4;
            this.btnBOT.ImageList = this.imageListButtons;
            this.btnBOT.Location = new System.Drawing.Point(455, 165);
            this.btnBOT.Name = "btnBOT";
            this.btnBOT.PushButton = false;
            this.btnBOT.Size = new System.Drawing.Size(52, 52);
            this.btnBOT.TabIndex = 6;
            this.btnBOT.Click += new System.EventHandler(this.btnBOT_Clicked);
            // 
            // btnStop
            // 
            this.btnStop.ButtonImage = (System.Drawing.Image)resources.GetObject("btnStop.ButtonImage");
            this.btnStop.Checked = false;
            this.btnStop.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStop.HoverImageIndex = 2;
            this.btnStop.ImageIndex = 3;
            this.btnStop.ImageList = this.imageListButtons;
            this.btnStop.Location = new System.Drawing.Point(455, 88);
            this.btnStop.Name = "btnStop";
            this.btnStop.PushButton = true;
            this.btnStop.Size = new System.Drawing.Size(52, 52);
            this.btnStop.TabIndex = 5;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Clicked);
            // 
            // btnStart
            // 
            this.btnStart.ButtonImage = (System.Drawing.Image)resources.GetObject("btnStart.ButtonImage");
            this.btnStart.Checked = true;
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.btnStart.HoverImageIndex = 0;
            this.btnStart.ImageIndex = 1;
            this.btnStart.ImageList = this.imageListButtons;
            this.btnStart.Location = new System.Drawing.Point(455, 11);
            this.btnStart.Name = "btnStart";
            this.btnStart.PushButton = true;
            this.btnStart.Size = new System.Drawing.Size(52, 52);
            this.btnStart.TabIndex = 4;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Clicked);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.ButtonImage = (System.Drawing.Image)resources.GetObject("btnMoveDown.ButtonImage");
            this.btnMoveDown.Checked = false;
            this.btnMoveDown.HoverImageIndex = 9;
            this.btnMoveDown.ImageIndex = 8;
            this.btnMoveDown.ImageList = this.imageListButtons;
            this.btnMoveDown.Location = new System.Drawing.Point(455, 319);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.PushButton = false;
            this.btnMoveDown.Size = new System.Drawing.Size(52, 52);
            this.btnMoveDown.TabIndex = 2;
            this.btnMoveDown.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMove_MouseDown);
            this.btnMoveDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMove_MouseUp);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.ButtonImage = (System.Drawing.Image)resources.GetObject("btnMoveUp.ButtonImage");
            this.btnMoveUp.Checked = false;
            this.btnMoveUp.HoverImageIndex = 7;
            this.btnMoveUp.ImageIndex = 6;
            this.btnMoveUp.ImageList = this.imageListButtons;
            this.btnMoveUp.Location = new System.Drawing.Point(455, 242);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.PushButton = false;
            this.btnMoveUp.Size = new System.Drawing.Size(52, 52);
            this.btnMoveUp.TabIndex = 1;
            this.btnMoveUp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMove_MouseDown);
            this.btnMoveUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnMove_MouseUp);
            // 
            // panelStartStop
            // 
            this.panelStartStop.BackColor = System.Drawing.Color.Silver;
            this.panelStartStop.BackgroundImage = (System.Drawing.Image)resources.GetObject("panelStartStop.BackgroundImage");
            this.panelStartStop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelStartStop.CutoutHeight = 2.496000051498413D;
            this.panelStartStop.CutoutOffset = 0.2280000001192093D;
            this.panelStartStop.CutoutWidth = 4.992000102996826D;
            this.panelStartStop.Location = new System.Drawing.Point(-1, -1);
            this.panelStartStop.Name = "panelStartStop";
            this.panelStartStop.Size = new System.Drawing.Size(450, 384);
            this.panelStartStop.StartPos = 0.2280000001192093D;
            this.panelStartStop.ScanHeight = 2.2320001125335693D;
            this.panelStartStop.TabIndex = 0;
            // 
            // RemoteLaser
            // 
            this.Controls.Add(this.btnBOT);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnMoveDown);
            this.Controls.Add(this.btnMoveUp);
            this.Controls.Add(this.panelStartStop);
            this.Name = "RemoteLaser";
            this.Size = new System.Drawing.Size(512, 384);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
