/*
 * An abstract WinForms control that polls a trigger button every 100 ms on a System.Timers.Timer
 * and raises TriggerEvent once for each press. Subclasses provide the hardware side: InitIO,
 * TriggerButtonState, SetLights, SetLaserState and CleanUp. The constructor builds the timer but
 * does not start it, so polling begins only after InitClass is called. The stored lights mask
 * feeds LEDControl. Dispose stops the timer before the subclass CleanUp runs.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TruCheckRemote.TruCheckUSBCamera
{
    public abstract class UsbIO : UserControl
    {
        /// <summary>
        /// True while the button was down at the previous poll. A held button therefore fires only
        /// once, and the flag is re-armed when the button is seen released.
        /// </summary>
        private bool trigerred;
        /// <summary>
        /// Re-entrance guard. System.Timers.Timer raises Elapsed on thread-pool threads, so a slow
        /// TriggerButtonState call could overlap the next tick.
        /// </summary>
        private bool inTimerEvent;
        private System.Timers.Timer triggerTimer;
        protected bool hasMemory;
        protected bool noHardware;
        protected bool showProgress;
        protected short lights;
        protected string errorString;


        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool InitIO();


        public virtual uint VerifyMAC()
        {
            // Value every subclass reports unless it overrides this method.
            return 65535;
        }


        public virtual string GetBoardSerial()
        {
            return "N/A";
        }


        public virtual void WriteFilesToMemory(string workingDir, string[] files)
        {
        }


        public virtual void ReadFilesFromMemory(string workingDir, string[] files)
        {
        }

        public UsbIO()
        {
            bool flag = false;
            try
            {
                lights = 0;
                trigerred = false;
                hasMemory = false;
                noHardware = true;
                inTimerEvent = false;
                // A 100 ms interval with AutoReset set gives a repeating poll, which stays idle
                // until InitClass starts it.
                triggerTimer = new System.Timers.Timer(100.0);
                triggerTimer.AutoReset = true;
                triggerTimer.Elapsed += new ElapsedEventHandler(triggerTimer_Elapsed);
                flag = true;
            }
            finally
            {
                // The flag is still false only if a step above threw, in which case the base
                // control is disposed before the exception propagates.
                if (!flag)
                    base.Dispose(true);
            }
        }//constructor

        public void InitClass()
        {
            triggerTimer.Start();
        }//InitClass

        public bool ShowProgress
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return showProgress; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { showProgress = value; }

        }//ShowProgress

        public bool HasOnBoardMemory
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return hasMemory;
            }
        }//HasOnBoardMemory

        public short Lights
        {
            get { return lights; }
            set
            {
                // Only bits in 0xAF are kept, so bits 0x10 and 0x40 are dropped. For example, 0xFF
                // is stored as 0xAF and -1 as 0xAF, so the stored value always lies between 0 and
                // 0xAF.
                lights = (short)(value & 0x00AF);
            }
        }//Lights

        public string ErrorString
        {
            get { return errorString; }
        }//ErrorString

        public bool OnLed
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value)
                {
                    // These fixed values ignore the stored lights mask: on writes 0xAF and off
                    // writes 0xFF.
                    this.SetLights(0, 0xAF);
                }
                else
                {
                    this.SetLights(0, 0xFF);
                }
            }
        }//OnLed


        public void LEDControl([MarshalAs(UnmanagedType.U1)] bool on)
        {
            if (on)
            {
                // Writes the inverted mask, keeping the low 8 bits. For lights 0x0F this writes
                // 0xF0. With lights at 0 this writes 0xFF, the same value as off.
                SetLights(0, (byte)(~this.lights));
            }
            else
            {
                SetLights(0, 0xFF);
            }
        }//LEDControl

        protected void triggerTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!inTimerEvent)
            {
                inTimerEvent = true;
                // A rising edge fires the event and a falling edge re-arms. Handlers run on the
                // timer's thread, not the UI thread.
                if ((!trigerred) && TriggerButtonState(0))
                {
                    trigerred = true;
                    raise_TriggerEvent(this, new EventArgs());
                }
                else if (trigerred && (!TriggerButtonState(0)))
                {
                    trigerred = false;
                }
                inTimerEvent = false;
            }
        }//triggerTimer_Elapsed


        public event EventHandler TriggerEvent;
        protected void raise_TriggerEvent(object sender, EventArgs e)
        {
            if (TriggerEvent != null)
                TriggerEvent(sender, e);
        }//TriggerEvent

        public event DeviceEventHandler DeviceEvent;
        protected void raise_DeviceEvent(DeviceMessage e)
        {
            if (DeviceEvent != null)
                DeviceEvent(e);
        }//DeviceEvent


        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool TriggerButtonState(short port);


        protected bool HasMemory
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return hasMemory; }
        }//HasMemory

        protected bool NoHardware
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return noHardware; }
        }//NoHardware

        public abstract void SetLaserState([MarshalAs(UnmanagedType.U1)] bool onOrOff);

        protected abstract void SetLights(short port, byte value);

        protected abstract void CleanUp();


        /// <summary>
        /// Stopping the timer first keeps new polls from starting while CleanUp releases the
        /// hardware. The finally block disposes the base control even if CleanUp throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                triggerTimer.Stop();
                triggerTimer.Dispose();
                try
                {
                    CleanUp();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }//Dispose


    }//class UsbIO
}//namespace TruCheckRemote.TruCheckUSBCamera
