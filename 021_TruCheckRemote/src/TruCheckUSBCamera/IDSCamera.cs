/*
 * Wraps a camera driven through native calls on Module1, keyed by an integer handle where 0 means
 * no camera. The constructor sets up the shared base state through InitClass, then registers the
 * control's window with the native side for two message codes. Each setter returns 1 without any
 * native call while the handle is 0; otherwise it passes back the native result. ExitCamera clears
 * the handle only when the native exit reports 0.
 */
namespace TruCheckRemote.TruCheckUSBCamera {
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    
    
    public partial class IDSCamera : UsbCamera {
        
        private int cameraHandle;
        
        /// <summary>
        /// Messages with code 1280 are dropped here and never reach the base window procedure;
        /// every other message is passed on.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m) {
            if ((m.Msg != 1280)) {
                base.WndProc(ref m);
            }
        }
        
        /// <summary>
        /// If InitClass or a native call throws, constructed stays false and the finally block runs
        /// Dispose(true), which reaches ExitCamera through the base class.
        /// </summary>
        public unsafe IDSCamera() {
            bool constructed = false;
            try {
                this.InitClass();
                this.cameraHandle = 0;
                System.IntPtr windowHandle;
                // Reading Handle creates the window if it does not exist yet, so the native side
                // is given a real window for its messages.
                windowHandle = this.Handle;
                // The handle is still 0 at this point, so both registrations are made with handle
                // 0.
                Module1.is_EnableMessage(((uint)(this.cameraHandle)), 4098, ((HWND__*)(windowHandle.ToPointer())));
                windowHandle = this.Handle;
                Module1.is_EnableMessage(((uint)(this.cameraHandle)), 4097, ((HWND__*)(windowHandle.ToPointer())));
                constructed = true;
            }
            finally {
                if ((constructed == false)) {
                    this.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// A failing native exit leaves the handle as it is, so IsCameraOpen keeps returning true
        /// and a later call runs the exit again.
        /// </summary>
        public override void ExitCamera() {
            int handle = this.cameraHandle;
            if (((handle != 0) 
                        && (0 == Module1.is_ExitCamera(((uint)(handle)))))) {
                this.cameraHandle = 0;
            }
        }
        
        /// <summary>
        /// newTime goes straight to the native call; with handle 0 it is not written and the method
        /// returns 1.
        /// </summary>
        public override unsafe int SetExposureTime(double time, double* newTime) {
            int handle = this.cameraHandle;
            if ((handle == 0)) {
                return 1;
            }
            return Module1.is_SetExposureTime(((uint)(handle)), time, newTime);
        }
        
        public override int SetBrightness(int brightness) {
            int handle = this.cameraHandle;
            if ((handle == 0)) {
                return 1;
            }
            return Module1.is_SetBrightness(((uint)(handle)), brightness);
        }
        
        public override int SetContrast(int contrast) {
            int handle = this.cameraHandle;
            if ((handle == 0)) {
                return 1;
            }
            return Module1.is_SetContrast(((uint)(handle)), contrast);
        }
        
        public override unsafe string ReadEEPROM() {
            // A marker string is returned in place of EEPROM text when there is no handle, so
            // callers always get a string.
            if ((this.cameraHandle == 0)) {
                return "INVALID_CAMERA_HANDLE";
            }
            // 64-byte buffer matching the read length; the string is built from it as
            // null-terminated text, read no further than the buffer length.
            sbyte* eepromBuffer = ((sbyte*)(Module1.@new(64)));
            // Reads 64 bytes starting at offset 0 into the buffer.
            Module1.is_ReadEEPROM(((uint)(this.cameraHandle)), 0, eepromBuffer, 64);
            int length = 0;
            while (((length < 64) && (eepromBuffer[length] != 0))) {
                length++;
            }
            return new string(eepromBuffer, 0, length);
        }
        
        /// <summary>
        /// This camera type never reports a serial number.
        /// </summary>
        public override string ReadSerialNumber() {
            return "N/A";
        }
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsCameraOpen() {
            if ((this.cameraHandle != 0)) {
                return true;
            }
            else {
                return false;
            }
        }
    }
}
