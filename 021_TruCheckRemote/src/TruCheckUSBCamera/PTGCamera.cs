/*
 * Drives the first camera found on a FlyCapture2 bus through the managed FlyCapture2 API, with
 * isCameraOpen gating every operation. InitCamera connects, sets gain, enables software triggering
 * when the camera reports support, sets grab mode, starts capture and retrieves one frame, so that
 * imgBuffer, imageWidth and imageHeight are filled for the base class. CaptureImage then fires the
 * trigger if there is one, retrieves a frame into camImg, points imgBuffer at its data and calls
 * ProcessImage in UsbCamera, which reads the buffer back through GetImageMem. ExitCamera stops
 * capture, switches the trigger off and disconnects.
 */
namespace TruCheckRemote.TruCheckUSBCamera {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using FlyCapture2Managed;
    
    
    public partial class PTGCamera : UsbCamera {
        
        private int flyCapContext;
        
        /// <summary>
        /// Set true right after connecting in InitCamera and reset to false if any later init step
        /// throws.
        /// </summary>
        private bool isCameraOpen;
        
        /// <summary>
        /// True only when the trigger register reports software trigger support; it decides whether
        /// each capture fires the trigger first and whether ExitCamera switches triggering off.
        /// </summary>
        private bool triggerPresent;
        
        /// <summary>
        /// Taken from camImg.data after each retrieve and handed out by GetImageMem.
        /// </summary>
        private unsafe byte* imgBuffer;
        
        /// <summary>
        /// Stays None unless InitCamera recognises the model name.
        /// </summary>
        private PTGCameraType cameraType;
        
        private CameraInfo camInfo;
        
        /// <summary>
        /// Trigger settings written to the camera in InitCamera and kept so ExitCamera can write
        /// them back with onOff set to false.
        /// </summary>
        private TriggerMode trigMode;
        
        private ManagedImage camImg;
        
        private ManagedCamera pgrCam;
        
        public PTGCamera() {
            bool constructed = false;
            try {
                this.InitClass();
                this.cameraType = PTGCameraType.None;
                this.isCameraOpen = false;
                constructed = true;
            }
            finally {
                if ((constructed == false)) {
                    this.Dispose(true);
                }
            }
        }
        
        public override void ExitCamera() {
            if ((this.isCameraOpen == true)) {
                this.pgrCam.StopCapture();
                if ((this.triggerPresent == true)) {
                    this.trigMode.onOff = false;
                    this.pgrCam.SetTriggerMode(this.trigMode);
                }
                this.pgrCam.Disconnect();
            }
        }
        
        /// <summary>
        /// Returns 0 once a first frame has been retrieved; any exception from the driver is caught
        /// and turned into -1.
        /// </summary>
        public override unsafe int InitCamera(int camHandle) {
            FlyCapture2Managed.CameraProperty propGain;
            FlyCapture2Managed.FC2Config config;
            byte isSftTrigger = 0;
            FlyCapture2Managed.TriggerMode currentTrigMode;
            FlyCapture2Managed.ManagedBusManager busManager;
            int result = -1;
            busManager = new ManagedBusManager();
            this.triggerPresent = false;
            if ((busManager.GetNumOfCameras() >= 1)) {
                try {
                    this.pgrCam = new ManagedCamera();
                    // Only the camera at bus index 0 is used, even when several are connected.
                    this.pgrCam.Connect(busManager.GetCameraFromIndex(0));
                    this.camImg = new ManagedImage();
                    this.camInfo = this.pgrCam.GetCameraInfo();
                    this.isCameraOpen = true;
                    // Gain is put under absolute, manual control with a value of 1.
                    propGain = new FlyCapture2Managed.CameraProperty();
                    propGain.type = PropertyType.Gain;
                    propGain.onOff = true;
                    propGain.onePush = false;
                    propGain.absControl = true;
                    propGain.autoManualMode = false;
                    propGain.absValue = 1;
                    this.pgrCam.SetProperty(propGain);
                    isSftTrigger = ((byte)((IsSoftwareTriggerSupported(this.pgrCam) == true ? 1 : 0)));
                    this.triggerPresent = (isSftTrigger == 1);
                    if ((isSftTrigger == 1)) {
                        // trigMode starts as the camera's current trigger mode; its mode, source
                        // and parameter are overwritten before it is written back.
                        currentTrigMode = this.pgrCam.GetTriggerMode();
                        this.trigMode = currentTrigMode;
                        currentTrigMode.onOff = true;
                        this.trigMode.mode = 0;
                        this.trigMode.source = 7;
                        this.trigMode.parameter = 0;
                        this.pgrCam.SetTriggerMode(this.trigMode);
                    }
                    // DropFrames mode with a grab timeout of 1000 is applied for every model.
                    config = this.pgrCam.GetConfiguration();
                    config.grabMode = GrabMode.DropFrames;
                    config.grabTimeout = 1000;
                    this.pgrCam.SetConfiguration(config);
                    // A model name containing "Flea" gives Firewire and one containing "Chameleon"
                    // gives USB; any other name leaves cameraType at None.
                    if ((this.camInfo.modelName.Contains("Flea") == true)) {
                        this.cameraType = PTGCameraType.Firewire;
                    }
                    else {
                        if ((this.camInfo.modelName.Contains("Chameleon") == true)) {
                            this.cameraType = PTGCameraType.USB;
                            // Only Chameleon models get a video mode and start streaming here;
                            // other models are started below.
                            this.pgrCam.SetVideoModeAndFrameRate(VideoMode.VideoMode1280x960Y8, FrameRate.FrameRate7_5);
                            this.pgrCam.StartCapture();
                        }
                    }
                    // USB models already started capture above, so this starts Firewire and
                    // unrecognised models only, and capture is never started twice.
                    if ((this.cameraType != PTGCameraType.USB)) {
                        this.pgrCam.StartCapture();
                    }
                    // With a trigger present, one frame is triggered first so the retrieve below
                    // has an image to return.
                    if ((this.triggerPresent == true)) {
                        PollForTriggerReady(this.pgrCam);
                        FireSoftwareTrigger(this.pgrCam);
                    }
                    // This first retrieve fills camImg, so the finally block can read the image
                    // size.
                    this.pgrCam.RetrieveBuffer(this.camImg);
                    result = 0;
                }
                catch (Exception) {
                    // A failure after connecting leaves the camera connected but marked closed.
                    result = -1;
                    this.isCameraOpen = false;
                }
                finally {
                    // The finally block runs after failures as well; camImg is non-null if it was
                    // created in this call or an earlier one, and its data and size are copied
                    // then too.
                    if ((this.camImg != null)) {
                        this.imgBuffer = this.camImg.data;
                        this.imageWidth = ((int)(this.camImg.cols));
                        this.imageHeight = ((int)(this.camImg.rows));
                    }
                }
            }
            // -1 when no camera is on the bus or initialization fails.
            return result;
        }
        
        /// <summary>
        /// No-op for this camera, so EnableVerticalFlipping changes only the flip flag here.
        /// </summary>
        public override void SetDPMClockAndFrameRate(int clock, double frameRate) {
        }
        
        /// <summary>
        /// The pointer is written whatever happens, so it must be valid; -1 is reported when the
        /// camera is closed.
        /// </summary>
        public override unsafe int SetExposureTime(double timeInMs, double* newTimeInMs) {
            int result = -1;
            *newTimeInMs = -1;
            if ((this.isCameraOpen == true)) {
                FlyCapture2Managed.CameraProperty propShutter = new FlyCapture2Managed.CameraProperty();
                propShutter.type = FlyCapture2Managed.PropertyType.Shutter;
                propShutter.onOff = true;
                propShutter.onePush = false;
                propShutter.absControl = true;
                propShutter.autoManualMode = false;
                // The request is applied as an absolute shutter value in manual mode.
                propShutter.absValue = ((float)(timeInMs));
                this.pgrCam.SetProperty(propShutter);
                FlyCapture2Managed.CameraProperty tmpProp = this.pgrCam.GetProperty(FlyCapture2Managed.PropertyType.Shutter);
                result = 0;
                *newTimeInMs = tmpProp.absValue;
            }
            return result;
        }
        
        public override unsafe int CaptureImage(int wait) {
            int result = -1;
            if ((this.isCameraOpen == true)) {
                // Waits for the trigger to be ready and fires it, so the retrieve below gets a new
                // frame.
                if ((this.triggerPresent == true)) {
                    PollForTriggerReady(this.pgrCam);
                    FireSoftwareTrigger(this.pgrCam);
                }
                this.pgrCam.RetrieveBuffer(this.camImg);
                // The pointer is refreshed after every retrieve, before ProcessImage reads it
                // through GetImageMem.
                this.imgBuffer = this.camImg.data;
                this.ProcessImage();
                result = 0;
            }
            return result;
        }
        
        /// <summary>
        /// Returns 0 without touching the camera; SetContrast and WriteEEPROM below do the same.
        /// </summary>
        public override int SetBrightness(int brightness) {
            return 0;
        }
        
        public override int SetContrast(int contrast) {
            return 0;
        }
        
        public override int WriteEEPROM(string strToWrite) {
            return 0;
        }
        
        public override string ReadSerialNumber() {
            string strSerial = "N/A";
            if ((this.isCameraOpen == true)) {
                strSerial = Convert.ToString(this.camInfo.serialNumber);
                // Pads to 10 characters with leading zeros, so serial 1234567 becomes
                // "0001234567"; longer numbers are left as they are.
                strSerial = strSerial.PadLeft(10, '0');
            }
            return strSerial;
        }
        
        public override unsafe System.IntPtr GetImageMem() {
            System.IntPtr result = System.IntPtr.Zero;
            // IntPtr.Zero is returned while the camera is closed.
            if ((this.isCameraOpen == true)) {
                result = new System.IntPtr(this.imgBuffer);
            }
            return result;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsCameraOpen() {
            return this.isCameraOpen;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool IsSoftwareTriggerSupported(ManagedCamera cam) {
            // True only when bit mask 65536 is set in the value read from register 1328.
            uint triggerInq = cam.ReadRegister(1328);
            if (((triggerInq & 65536) 
                        == 65536)) {
                return true;
            }
            return false;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool PollForTriggerReady(ManagedCamera cam) {
            // Re-reads register 1580 for as long as the masked bit is set, with no delay between
            // reads; the result is always true.
            for (
            ; ((cam.ReadRegister(1580) & 2147483648) != 0); 
            ) {
            }
            return true;
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        private static bool FireSoftwareTrigger(ManagedCamera cam) {
            // Writes that same mask to register 1580; callers poll first, so the write happens
            // only after the bit reads clear.
            cam.WriteRegister(1580, 2147483648);
            return true;
        }
        
        /// <summary>
        /// On the finalizer path only the base runs; otherwise ReleaseResources runs, and the
        /// finally block makes sure base disposal still happens if it throws, which in turn calls
        /// ExitCamera.
        /// </summary>
        protected override void Dispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
            if ((disposing == false)) {
                base.Dispose(false);
                return;
            }
            try {
                this.ReleaseResources();
            }
            finally {
                base.Dispose(true);
            }
        }
        
        private void ReleaseResources() {
        }
    }
}
