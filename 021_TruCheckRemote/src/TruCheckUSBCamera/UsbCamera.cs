/*
 * Acts as the abstract PictureBox base for every camera type: subclasses drive the hardware and
 * fill an 8-bit greyscale buffer, and ProcessImage turns that buffer into the displayed image and
 * an event frame. Subclass constructors must call InitClass first, since it sets the defaults, the
 * grey palette and the completion event. A frame runs from a subclass capture through ProcessImage
 * and GetImageMem, through optional in-place flipping and shading correction, and is then wrapped
 * as a bitmap, shown and sent to handlers before imageProcessingComplete is signalled.
 * Dispose(true) ends in ExitCamera.
 */
namespace TruCheckRemote.TruCheckUSBCamera {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    
    
    public abstract partial class UsbCamera : PictureBox {
        
        /// <summary>
        /// Holds the most recent wrapped frame; it starts as a 1x1 bitmap so ProcessImage always
        /// has a previous bitmap to compare and dispose.
        /// </summary>
        private System.Drawing.Bitmap tmpBitmap;
        
        /// <summary>
        /// Filled with grey entries by CreateGreyScalePalette and assigned to every new frame.
        /// </summary>
        private System.Drawing.Imaging.ColorPalette pal;
        
        private bool isScaled;
        
        /// <summary>
        /// When false, frames are still processed and completion is still signalled, but nothing is
        /// shown or sent to handlers.
        /// </summary>
        private bool updateImage;
        
        /// <summary>
        /// Shading correction runs only when this and useShadingCorrection are both true; turning
        /// correction off clears it.
        /// </summary>
        private bool shadingDataLoaded;
        
        private bool enableVerticalFlip;
        
        private bool useShadingCorrection;
        
        private float scaleFactorX;
        
        private float scaleFactorY;
        
        private ushort blackLevel;
        
        /// <summary>
        /// Result of check_sse2, passed along to correct_sse2.
        /// </summary>
        private ushort hasSSE2;
        
        /// <summary>
        /// ProcessImage builds event frames only while this is above zero; it rises only through
        /// AddImagerFrameEvent and is never lowered here.
        /// </summary>
        private ushort numHandlers;
        
        protected int imageWidth;
        
        protected int imageHeight;
        
        protected bool calledCaptureImage;
        
        /// <summary>
        /// Set at the end of every ProcessImage; as an AutoResetEvent it releases one waiter per
        /// frame and then resets.
        /// </summary>
        protected AutoResetEvent imageProcessingComplete;

        private ImagerFrameHandler imagerFrameHandlers;

        public event ImagerFrameHandler ImagerFrameEvent {
            // Synchronized accessors lock on the instance, so concurrent add and remove calls
            // cannot lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.imagerFrameHandlers = ((ImagerFrameHandler)(System.Delegate.Combine(this.imagerFrameHandlers, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.imagerFrameHandlers = ((ImagerFrameHandler)(System.Delegate.Remove(this.imagerFrameHandlers, value)));
            }
        }
        
        protected static System.Object threadSyncObject = new System.Object();
        
        public UsbCamera() {
        }
        
        public abstract void SetDPMClockAndFrameRate(int clock, double frameRate);
        
        public abstract void ExitCamera();
        
        public abstract int InitCamera(int camHandle);
        
        public abstract unsafe int SetExposureTime(double time, double* newTime);
        
        public abstract int CaptureImage(int wait);
        
        public abstract int SetBrightness(int brightness);
        
        public abstract int SetContrast(int contrast);
        
        public abstract int WriteEEPROM(string strToWrite);
        
        public abstract string ReadEEPROM();
        
        public abstract string ReadSerialNumber();
        
        public abstract System.IntPtr GetImageMem();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool IsCameraOpen();
        
        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_ImagerFrameEvent(Bitmap frame) {
            // The delegate is copied to a local so a concurrent remove cannot null it between the
            // check and the call.
            ImagerFrameHandler evnt = this.imagerFrameHandlers;
            if ((evnt != null)) {
                evnt(frame);
            }
        }
        
        /// <summary>
        /// This must run before any frame is processed; InitializeComponent at the end sets the
        /// control name, stretch mode and a 512x384 size.
        /// </summary>
        public void InitClass() {
            this.imageWidth = 0;
            this.imageHeight = 0;
            this.isScaled = false;
            this.updateImage = true;
            this.shadingDataLoaded = false;
            this.calledCaptureImage = false;
            this.enableVerticalFlip = false;
            this.useShadingCorrection = false;
            this.hasSSE2 = Module1.check_sse2();
            this.tmpBitmap = new Bitmap(1, 1);
            this.CreateGreyScalePalette();
            this.imageProcessingComplete = new AutoResetEvent(false);
            InitializeComponent();
        }
        
        public void AddImagerFrameEvent(ImagerFrameHandler handler) {
            this.ImagerFrameEvent += handler;
            this.numHandlers = ((ushort)((this.numHandlers + 1)));
        }
        
        public int ImageWidth {
            get {
                return this.imageWidth;
            }
            set {
                this.imageWidth = value;
            }
        }

        public int ImageHeight {
            get {
                return this.imageHeight;
            }
            set {
                this.imageHeight = value;
            }
        }

        public bool ShadingDataLoaded {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return this.shadingDataLoaded;
            }
        }

        public ushort BlackLevel {
            set {
                this.blackLevel = value;
            }
        }

        public bool UseShadingCorrection {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                return this.useShadingCorrection;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                this.useShadingCorrection = value;
                if ((value == false)) {
                    this.shadingDataLoaded = false;
                }
            }
        }
        
        public bool EnableVerticalFlipping {
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                this.enableVerticalFlip = value;
                if ((value == true)) {
                    // Flipping on requests clock 30 and frame rate 6, and off requests 20 and 4;
                    // subclasses with an empty override just record the flag.
                    this.SetDPMClockAndFrameRate(30, 6);
                }
                else {
                    this.SetDPMClockAndFrameRate(20, 4);
                }
            }
        }

        public bool UpdateImage {
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                this.updateImage = value;
            }
        }
        
        public float GetScaleFactorX() {
            // Control width over image width, for example a 512 control on a 1280 image gives 0.4;
            // with imageWidth 0, float division gives Infinity, or NaN if Width is also 0.
            float scaleX = ((float)((this.Width / ((float)(this.imageWidth)))));
            this.scaleFactorX = scaleX;
            return scaleX;
        }
        
        public float GetScaleFactorY() {
            float scaleY = ((float)((this.Height / ((float)(this.imageHeight)))));
            this.scaleFactorY = scaleY;
            return scaleY;
        }

        protected float ScaleFactorX {
            set {
                this.isScaled = false;
                this.scaleFactorX = value;
            }
        }

        protected float ScaleFactorY {
            set {
                this.isScaled = false;
                this.scaleFactorY = value;
            }
        }
        
        /// <summary>
        /// Each entry i becomes RGB (i, i, i), so pixel value 0 shows black and 255 shows white.
        /// </summary>
        protected void CreateGreyScalePalette() {
            int i = 0;
            System.Drawing.Imaging.ColorPalette palette = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format8bppIndexed).Palette;
            this.pal = palette;
            i = 0;
            if ((i < palette.Entries.Length)) {
                do {
                    System.Drawing.Color grey = System.Drawing.Color.FromArgb(i, i, i);
                    ref System.Drawing.Color palColors = ref palette.Entries[i];
                    palColors = grey;
                    i = i + 1;
                } while ((i < palette.Entries.Length));
            }
        }
        
        protected unsafe void ProcessImage() {
            System.IntPtr imageMem = default(IntPtr);
            byte* pSrc = null;
            MemoryStream ms = null;
            imageMem = this.GetImageMem();
            pSrc = ((byte*)(imageMem.ToPointer()));
            // Flipping and correction change the camera buffer in place before it is wrapped.
            if ((this.enableVerticalFlip == true)) {
                Module1.flipImage(pSrc, ((uint)(this.imageHeight)), ((uint)(this.imageWidth)));
            }
            if (((this.useShadingCorrection == true) 
                        && (this.shadingDataLoaded == true))) {
                Module1.correct_sse2(pSrc, ((uint)(this.imageHeight)), ((uint)(this.imageWidth)), this.blackLevel, this.hasSSE2);
            }
            // The bitmap wraps the buffer instead of copying it, with a stride equal to the width,
            // so rows must be packed with no padding.
            Bitmap bitmap = new Bitmap(this.imageWidth, this.imageHeight, this.imageWidth, System.Drawing.Imaging.PixelFormat.Format8bppIndexed, imageMem);
            Bitmap previous = this.tmpBitmap;
            this.tmpBitmap = bitmap;
            // Without this, the 8-bit values would index the bitmap's default palette rather than
            // grey levels.
            bitmap.Palette = this.pal;
            if ((this.updateImage == true)) {
                if ((this.numHandlers > 0)) {
                    ms = new MemoryStream();
                    // Encoding to JPEG and decoding again gives handlers a separate bitmap that
                    // does not depend on the camera buffer.
                    this.tmpBitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                    this.raise_ImagerFrameEvent(new Bitmap(ms));
                }
                System.Drawing.Image oldImage = this.Image;
                this.Image = this.tmpBitmap;
                // The old image is disposed unless it is the previous frame, which is dealt with
                // just below.
                if (((oldImage != null) && (oldImage != previous))) {
                    oldImage.Dispose();
                }
            }
            // The previous frame is kept while it is still displayed, as happens when updateImage
            // is false and it was the last frame shown.
            if (((previous != null) && (previous != this.Image))) {
                previous.Dispose();
            }
            this.imageProcessingComplete.Set();
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        protected bool IsShadeCorrectionEnabled() {
            return this.useShadingCorrection;
        }
        
        private void InitializeComponent() {
            this.Name = "TruCheckUSBCamera";
            this.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            System.Drawing.Size size = new System.Drawing.Size(512, 384);
            this.Size = size;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if ((disposing == false)) {
                base.Dispose(false);
                return;
            }
            try {
                // Running ExitCamera before base disposal releases the camera before the control
                // goes away; the finalizer path skips the camera.
                this.ReleaseCamera();
            }
            finally {
                base.Dispose(true);
            }
        }
        
        private void ReleaseCamera() {
            this.ExitCamera();
        }
    }
}
