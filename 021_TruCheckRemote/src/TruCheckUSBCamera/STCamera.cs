/*
 * Wraps a camera driven through native calls on Module1, with an integer handle where 0 means
 * closed and an unmanaged image buffer that UsbCamera.ProcessImage reads through GetImageMem.
 * ExitCamera closes the handle, frees the buffer and resets both, so IsCameraOpen then reports
 * false.
 */
namespace TruCheckRemote.TruCheckUSBCamera {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    public partial class STCamera : UsbCamera {
        
        private int cameraHandle;
        
        private unsafe byte* imgBuffer;
        
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            // Messages with code 45058 are dropped and never reach the base window procedure.
            if ((m.Msg != 45058)) {
                base.WndProc(ref m);
            }
        }
        
        public STCamera() {
            bool constructed = false;
            try {
                this.InitClass();
                this.cameraHandle = 0;
                constructed = true;
            }
            finally {
                if ((constructed == false)) {
                    this.Dispose(true);
                }
            }
        }
        
        public override unsafe void ExitCamera() {
            int handle = this.cameraHandle;
            if ((handle != 0)) {
                Module1.Close(handle);
                // The pointer is nulled after freeing, so GetImageMem returns a zero pointer
                // rather than the freed address.
                Module1.delete(this.imgBuffer);
                this.cameraHandle = 0;
                this.imgBuffer = null;
            }
        }
        
        public override void SetDPMClockAndFrameRate(int clock, double frameRate) {
        }
        
        public override int SetBrightness(int brightness) {
            int handle = this.cameraHandle;
            if (((handle != 0) 
                        && !Module1.SetTargetBrightness(handle, ((byte)(brightness)), 5, 32))) {
                // On failure the native last-error code is returned in place of 0.
                return ((int)(Module1.GetLastError(this.cameraHandle)));
            }
            return 0;
        }
        
        public override int SetContrast(int contrast) {
            return 0;
        }
        
        public override unsafe System.IntPtr GetImageMem() {
            // There is no handle check; whatever imgBuffer holds is returned, and a null buffer
            // gives IntPtr.Zero.
            return new System.IntPtr(this.imgBuffer);
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsCameraOpen() {
            return (this.cameraHandle != 0);
        }
    }
}
