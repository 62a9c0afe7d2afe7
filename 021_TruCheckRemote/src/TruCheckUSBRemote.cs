/*
 * Maps type names found in binary-serialized settings files onto this assembly's types, and
 * defines an abstract control base for remote devices. The base class owns the shared
 * configuration, a SystemSettings object plus two CalibrationSettings entries. It reads and writes
 * that configuration as a binary file in the working directory, named from the device serial.
 * While the file is deserialized, the binder records the writer's version. The reader then uses
 * that version to choose between the old and new layouts and to reset fields that older versions
 * stored differently. Subclasses supply all device work and call the raise_ helpers to fire the
 * events.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace TruCheckRemote
{
    public sealed class CrossVersionDeserializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        private int majorRev;
        private int minorRev;
        private int build;
        private bool needsUpdating;


        /// <summary>
        /// Both assembly names are parsed on every call, so the version fields reflect the last
        /// type bound from the file.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            string str;
            string str2 = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            int num4 = 0; int num5 = 0; int num6 = 0;
            int num = str2.IndexOf(","); int num7 = 0;
            int index = str2.IndexOf(",", num + 1);
            string str4 = str2.Substring(num + 10, index - (num + 10));
            num6 = assemblyName.IndexOf(",");
            int num8 = assemblyName.IndexOf(",", num6 + 1);
            str = assemblyName.Substring(num6 + 10, num8 - (num6 + 10));
            // Set whenever the file's version string differs from the running assembly's, whether
            // older or newer.
            if (str.Equals(str4))
                this.needsUpdating = false;
            else
                this.needsUpdating = true;
            num7 = str.IndexOf(".");
            this.majorRev = Convert.ToInt16(str.Substring(0, num7), SystemSettings.NFI);
            num5 = num7 + 1;
            int num3 = str.IndexOf(".", num5);
            this.minorRev = Convert.ToInt16(str.Substring(num5, num3 - num5), SystemSettings.NFI);
            num4 = num3 + 1;
            int num2 = str.IndexOf(".", num4);
            this.build = Convert.ToInt16(str.Substring(num4, num2 - num4), SystemSettings.NFI);
            // Settings written by version 2.2.3 or earlier have an older layout and are read into
            // OldSystemSettings instead. The fields are compared in order, so 1.9.0 also
            // matches.
            if (typeName.Equals("TruCheckUSB.SystemSettings") && ((this.majorRev < 2) || ((this.majorRev == 2) && ((this.minorRev < 2) || ((this.minorRev == 2) && (this.build <= 3))))))
            {
                typeName = "TruCheckRemote.OldSystemSettings";
            }
            else if (typeName.Equals("TruCheckUSB.DpmCalibrationSettings"))
                typeName = "TruCheckRemote.CalibrationSettings";
            else if (typeName.IndexOf("TruCheckUSB") != -1)
                typeName = typeName.Replace("TruCheckUSB", "TruCheckRemote");
            // The name is resolved against the running assembly's full name. The check below turns
            // both an unknown type and a type from another assembly into a SerializationException.
            Type boundType = Type.GetType(string.Format("{0}, {1}", typeName, str2));
            if ((boundType == null) || (boundType.Assembly != System.Reflection.Assembly.GetExecutingAssembly()))
                throw new System.Runtime.Serialization.SerializationException(
                    string.Format("Type {0} cannot be read from a settings file.", typeName));
            return boundType;
        }

        public int MajorRev
        {
            get { return this.majorRev; }
        }


        public int MinorRev
        {
            get { return this.minorRev; }
        }


        public int Build
        {
            get { return this.build; }
        }


        /// <summary>
        /// True when the file came from a different version, as decided by the last BindToType
        /// call.
        /// </summary>
        public bool ObjectVersionUpdated
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.needsUpdating; }
        }
    }

    public abstract class TruCheckUSBRemote : UserControl
    {
        private System.ComponentModel.Container components = null;
        private string serialFilename;

        protected bool standby, filesUpdated, memoryPresent, imageCorrection,
            formatFileSystem;
        protected ushort blackLevel;
        protected string workingDir, currentDir, deviceSerial, secondaryDeviceSerial;
        protected RemoteType typeOfRemote;
        protected IDMetrics idMetrics;
        protected FrmStatus frmStatus;
        protected SystemSettings remoteConfig;
        protected CalibrationSettings[] calibrationSettings;
        public bool bShowProgress;


        /// <summary>
        /// Both calibration slots are always filled, so RemoteCalibration never starts with null
        /// entries. The flag disposes the control if construction throws.
        /// </summary>
        public TruCheckUSBRemote()
        {
            bool flag = false;
            try
            {
                filesUpdated = false;
                bShowProgress = false;
                formatFileSystem = false;
                frmStatus = new FrmStatus("");
                remoteConfig = new SystemSettings();
                CalibrationSettings[] setArray1 = new CalibrationSettings[2];
                setArray1[0] = new CalibrationSettings();
                setArray1[1] = new CalibrationSettings();
                calibrationSettings = setArray1;
                this.InitializeComponent();
                flag = true;
            }
            finally
            {
                if (!flag)
                    base.Dispose(true);
            }
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe abstract bool InitDevice(uint* val,
                                                 [MarshalAs(UnmanagedType.U1)] bool formatFS);


        /// <summary>
        /// Adds a trailing backslash because every file path below is built by plain concatenation;
        /// for example, "C:\data" becomes "C:\data\". A null value throws at EndsWith.
        /// </summary>
        public string WorkingDirectory
        {
            set
            {
                workingDir = value;
                if (!workingDir.EndsWith("\\"))
                    workingDir = workingDir + "\\";
            }
            get { return workingDir; }

        }//WorkingDirectory


        public RemoteType TypeOfRemote
        {
            get { return typeOfRemote; }
        }//TypeOfRemote

        public SystemSettings RemoteConfig
        {
            get { return remoteConfig; }
        }//RemoteConfig


        public CalibrationSettings[] RemoteCalibration
        {
            get { return calibrationSettings; }
            set { calibrationSettings = value; }
        }//RemoteCalibration


        /// <summary>
        /// The worker receives a string array holding the version and the file name as its object
        /// parameter. The thread is started first, then the status form is shown. Maximum is 15
        /// &lt;&lt; 3 = 120, which is eight steps of 15.
        /// </summary>
        public void SaveDebugData(string softwareVer, string debugFileName)
        {
            System.Threading.Thread thread1 = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(this.SaveDebugDataThreadStart));
            frmStatus.Message = "Creating debug file";
            frmStatus.StepSize = 15;
            frmStatus.Maximum = frmStatus.StepSize << 3;
            string[] parameters = new string[] { softwareVer, debugFileName };
            thread1.Start(parameters);
            frmStatus.ShowAsDialog();
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool LoadRemoteConfig();


        public abstract void SaveRemoteConfig();


        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool LoadDefaultConfig();


        public abstract void SaveDefaultConfig();


        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool LoadAdvancedCal();


        public abstract void SaveAdvancedCal();


        protected abstract void SaveDebugDataThreadStart(object parameters);



        public abstract void BeginScan();


        public abstract void RefreshContent();


        /// <summary>
        /// The default setter ignores the value; only subclasses that override it react.
        /// </summary>
        public virtual bool LiveMode
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set { }
        }//LiveMode


        public virtual bool FilesUpdated
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return filesUpdated; }
        }//FilesUpdated


        public virtual void SetLighting(SelectedLighting light)
        {
        }//SetLighting


        public virtual double SetExposureTime(double time)
        {
            return 0;
        }//SetExposureTime


        public virtual object GetEEPROMData()
        {
            return null;
        }//GetEEPROMData


        public virtual void SetEEPROMData(object data,
                                [MarshalAs(UnmanagedType.U1)] bool advWrite)
        {
        }//SetEEPROMData


        public virtual void SetScanImage(Bitmap image) { }



        public virtual Bitmap GetScanImage()
        {
            return null;
        }//GetScanImage


        public virtual void SetCodeCoords(int codeTop, int codeBottom,
                                        int codeLeft, int codeRight) { }


        public unsafe virtual void GetCodeCoords(int* codeTop, int* codeBottom,
                                                 int* codeLeft, int* codeRight) { }


        public unsafe virtual byte* GetImageMem() { return null; }


        public abstract Graphics GetDrawingPanel();  //return the Graphics object 


        public abstract Rectangle GetDrawingPanelBounds();


        public abstract void Abort();





        /// <summary>
        /// Each raise_ helper calls the handlers on the caller's thread and does nothing when no
        /// handler is attached.
        /// </summary>
        public event StartButtonHandler StartButton;
        protected void raise_StartButton(object sender, StartButtonEvent e)
        {
            if (StartButton != null)
                StartButton(sender, e);
        }//StartButton 


        public event DoubleClickHandler DoubleClicked;
        protected void raise_DoubleClicked(int dRowClicked)
        {
            if (DoubleClicked != null)
                DoubleClicked(dRowClicked);
        }//DoubleClickHandler


        public event DeviceEventHandler DeviceChanged;
        protected void raise_DeviceChanged(DeviceMessage e)
        {
            if (DeviceChanged != null)
                DeviceChanged(e);
        }//DeviceChanged


        public event ScanReceivedHandler ScanRecieved;
        protected void raise_ScanRecieved(short[] scanVals, int numOfVals,
            int scanWidth)
        {
            if (ScanRecieved != null)
                ScanRecieved(scanVals, numOfVals, scanWidth);
        }//ScanRecieved


        /// <summary>
        /// Double.MaxValue is what callers get when a subclass does not override this.
        /// </summary>
        public unsafe virtual double GetScanPosition_mils(int ReqScanIndx) { return Double.MaxValue; }


        public event ScanCompletedHandler ScanCompleted;
        protected void raise_ScanCompleted()
        {
            if (ScanCompleted != null)
                ScanCompleted();
        }//ScanCompleted


        public event ImageReceivedHandler ImageReceived;
        protected unsafe void raise_ImageReceived(byte* imageBits)
        {
            if (ImageReceived != null)
                ImageReceived(imageBits);
        }//ImageRecieved      

        public event StandbyStateHandler StandbyStateChanged;
        protected void raise_StandbyStateChanged([MarshalAs(UnmanagedType.U1)] bool state)
        {
            if (StandbyStateChanged != null)
                StandbyStateChanged(state);
        }

        public event InternalDeviceActionHandler InternalDeviceAction;
        protected void raise_InternalDeviceAction(ActionType action)
        {
            if (InternalDeviceAction != null)
                InternalDeviceAction(action);
        }


        /// <summary>
        /// Accepts only 16-character serials; any other length returns null. In string
        /// concatenation null acts as empty, so callers would then build the path workingDir +
        /// "_s.dat". Each digit pair is summed mod 10, giving eight digits, and the middle six are
        /// returned. For example, "1234567890123456" gives pairs 3, 7, 1, 5, 9, 3, 7, 1, so the
        /// field holds "37159371" and the method returns "159371".
        /// </summary>
        public string CreateFileNameFromSerial(string serial)
        {
            if (serial.Length != 16)
                return null;
            this.serialFilename = "";
            for (int i = 0; i < (serial.Length / 2); i++)
            {
                int idx = i * 2;
                int checksum = ((serial[idx] - '0') + (serial[idx + 1] - '0')) % 10;
                this.serialFilename = this.serialFilename + checksum.ToString();
            }
            return this.serialFilename.Substring(2, 6);
        }//CreateFileNameFromSerial


        public virtual void SetScanImage(byte[] image)
        {
        }//SetScanImage


        [return: MarshalAs(UnmanagedType.U1)]
        protected bool ReadRemoteConfigFromLocalFile()
        {
            CrossVersionDeserializationBinder binder1 = new CrossVersionDeserializationBinder();
            // This per-device file is the only source for Laser remotes and the last choice for
            // the others.
            string path = this.workingDir + CreateFileNameFromSerial(this.DeviceSerial) + "_s.dat";
            System.IO.FileStream serializationStream = null;
            bool flag2 = false;
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            binaryFormatter.Binder = binder1;
            if (typeOfRemote != TruCheckRemote.RemoteType.Laser)
            {
                // Non-Laser remotes prefer the shared usbset.dat, then usbsetv2.dat. Both shared
                // files are deleted in the finally block below, so later reads fall back to the
                // serial-named file.
                if (System.IO.File.Exists(this.workingDir + "usbset.dat"))
                {
                    serializationStream = new System.IO.FileStream(this.workingDir + "usbset.dat", System.IO.FileMode.Open);
                }
                else if (System.IO.File.Exists(this.workingDir + "usbsetv2.dat"))
                {
                    serializationStream = new System.IO.FileStream(this.workingDir + "usbsetv2.dat", System.IO.FileMode.Open);
                }
                else if (System.IO.File.Exists(path))
                    serializationStream = new System.IO.FileStream(path, System.IO.FileMode.Open);
            }
            else if (System.IO.File.Exists(path))
                serializationStream = new System.IO.FileStream(path, System.IO.FileMode.Open);
            if (serializationStream != null)
            {
                try
                {
                    flag2 = true;
                    // Deserialize calls the binder, which is what fills MajorRev, MinorRev and
                    // Build. The version tests that follow depend on it having run first.
                    object obj2 = binaryFormatter.Deserialize(serializationStream);
                    serializationStream.Close();
                    // Uses the same cutoff as BindToType, so a settings object read here was bound
                    // to OldSystemSettings.
                    if ((binder1.MajorRev < 2) || ((binder1.MajorRev == 2) && ((binder1.MinorRev < 2) || ((binder1.MinorRev == 2) && (binder1.Build <= 3)))))
                        remoteConfig.CopyFrom(obj2 as OldSystemSettings);
                    else
                    {
                        SystemSettings settings1 = obj2 as SystemSettings;
                        if (settings1 != null)
                        {
                            // Validate runs only on a non-null cast. A null result is still passed
                            // to CopyFrom.
                            settings1.Validate();
                        }
                        remoteConfig.CopyFrom(settings1);
                        SystemSettings settings2 = settings1;
                        if (settings2 is IDisposable)
                            ((IDisposable)settings2).Dispose();

                        // For files up to 2.3.5, cutoutOffset is copied into laserOffset and all
                        // three cutout fields are reset to -1.
                        if ((binder1.MajorRev < 2) || ((binder1.MajorRev == 2) && ((binder1.MinorRev < 3) || ((binder1.MinorRev == 3) && (binder1.Build <= 5)))))
                        {
                            remoteConfig.laserOffset = remoteConfig.cutoutOffset;
                            remoteConfig.cutoutWidth = -1.0;
                            remoteConfig.cutoutHeight = -1.0;
                            remoteConfig.cutoutOffset = -1.0;

                        }
                        else if ((binder1.MajorRev <= 2) && ((binder1.MinorRev <= 3) && (binder1.Build <= 16)))
                        {
                            remoteConfig.wavelength = -1;
                        }
                    }
                }
                catch (Exception exception1)
                {
                    // Any failure during reading, casting or copying makes the method return
                    // false, and the exception is swallowed.
                    flag2 = false;
                    if (exception1 is IDisposable)
                        ((IDisposable)exception1).Dispose();
                }
                finally
                {
                    if (serializationStream != null)
                        serializationStream.Dispose();
                    // The shared files are deleted once a stream was opened, whether or not the
                    // read succeeded.
                    if (System.IO.File.Exists(this.workingDir + "usbset.dat"))
                        System.IO.File.Delete(this.workingDir + "usbset.dat");
                    if (System.IO.File.Exists(this.workingDir + "usbsetv2.dat"))
                        System.IO.File.Delete(this.workingDir + "usbsetv2.dat");

                }
            }
            else
                flag2 = false;
            
            // Runs even after a failed or missing read, so the current remoteConfig values are
            // pushed into the subclass setters. use_mod_centers is always cleared.
            BlackLevel = (ushort)RemoteConfig.v0;
            ImageCorrection = RemoteConfig.useAdvancedCorrection;
            remoteConfig.use_mod_centers = 0;
            return flag2;
        }//ReadRemoteConfigFromLocalFile



        /// <summary>
        /// Always writes the serial-named file and never the shared usbset files. FileMode.Create
        /// overwrites an existing file. Any exception makes the method return false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool WriteRemoteConfigToLocalFile()
        {
            System.IO.FileStream stream1;
            bool flag2 = true;
            // Cleared before serializing, matching the reset done after every read.
            remoteConfig.use_mod_centers = 0;
            string path = this.workingDir + CreateFileNameFromSerial(DeviceSerial) + "_s.dat";
            try
            {
                stream1 = new System.IO.FileStream(path, System.IO.FileMode.Create);
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream1, remoteConfig);
                stream1.Close();
                stream1.Dispose();
            }
            catch (Exception exception1)
            {
                flag2 = false;
                if (exception1 is IDisposable)
                    ((IDisposable)exception1).Dispose();
            }
            return flag2;
        }//WriteRemoteConfigToLocalFile






        protected void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }//InitializeComponent



        public abstract string DeviceSerial { get; }



        public abstract string SecondaryDeviceSerial { get; }





        public abstract bool ImageCorrection
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }



        public abstract ushort BlackLevel { set; }









        public abstract int ImageWidth { get; }


        public abstract int ImageHeight { get; }


        public abstract bool StandBy { [param: MarshalAs(UnmanagedType.U1)] set; }

        /// <summary>
        /// The container from InitializeComponent is disposed first. The finally block still
        /// disposes the base control if that step throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (this.components != null)
                        this.components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }//Dispose

    }//class TruCheckUSBRemote

}//namespace TruCheckRemote
