/*
 * Solves motion from rest under constant acceleration, in inches and seconds, using d = a·t²/2, v
 * = a·t and v² = 2·a·d. Each method takes two of distance, time, target velocity and acceleration
 * and writes the other two through pointers, which must be valid. A method returns false when the
 * divisor it needs is zero.
 */
namespace TruCheckRemote.TruCheckUSBLaser
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    public class Physics : IDisposable
    {
        public Physics()
        {
        }

        private void ReleaseResources()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool mCalcVA(double dist_in, double time_Sec, double* tgt_vel_inpsec, double* accel_inpsecpsec)
        {
            double num;
            bool flag = false;
            if (time_Sec != 0.0)
            {
                num = (dist_in * 2.0) / (time_Sec * time_Sec);
                *accel_inpsecpsec = num;
                *tgt_vel_inpsec = num * time_Sec;
                flag = true;
            }
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool mCalcTV(double dist_in, double* time_Sec, double* tgt_vel_inpsec, double accel_inpsecpsec)
        {
            double num;
            bool flag = false;
            num = Math.Pow(accel_inpsecpsec * 2.0 * dist_in, 0.5);
            *tgt_vel_inpsec = num;
            if (accel_inpsecpsec != 0.0)
            {
                *time_Sec = num / accel_inpsecpsec;
                flag = true;
            }
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool mCalcDV(double* dist_in, double time_Sec, double* tgt_vel_inpsec, double accel_inpsecpsec)
        {
            *tgt_vel_inpsec = time_Sec * accel_inpsecpsec;
            *dist_in = ((accel_inpsecpsec * 0.5) * time_Sec) * time_Sec;
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool mCalcTA(double dist_in, double* time_Sec, double tgt_vel_inpsec, double* accel_inpsecpsec)
        {
            double num;
            bool flag = false;
            if (dist_in != 0.0)
            {
                num = (tgt_vel_inpsec * tgt_vel_inpsec) / (dist_in * 2.0);
                *accel_inpsecpsec = num;
                if (num != 0.0)
                {
                    *time_Sec = tgt_vel_inpsec / num;
                    flag = true;
                }
            }
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool mCalcDA(double* dist_in, double time_Sec, double tgt_vel_inpsec, double* accel_inpsecpsec)
        {
            double num;
            bool flag = false;
            if (time_Sec != 0.0)
            {
                num = tgt_vel_inpsec / time_Sec;
                *accel_inpsecpsec = num;
                *dist_in = ((num * 0.5) * time_Sec) * time_Sec;
                flag = true;
            }
            return flag;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool mCalcDT(double* dist_in, double* time_Sec, double tgt_vel_inpsec, double accel_inpsecpsec)
        {
            double num;
            bool flag = false;
            if (accel_inpsecpsec != 0.0)
            {
                num = tgt_vel_inpsec / accel_inpsecpsec;
                *time_Sec = num;
                *dist_in = ((accel_inpsecpsec * 0.5) * num) * num;
                flag = true;
            }
            return flag;
        }
        /// <summary>
        /// ReleaseResources holds nothing, so disposal has no effect beyond suppressing
        /// finalization.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
