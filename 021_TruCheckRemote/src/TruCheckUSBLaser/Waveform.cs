/*
 * Holds the settings of one waveform, each numeric value paired with a units string. They cover
 * the m_radio_waveform, m_radio_trigger and m_radio_run_mode selections, amplitude, DC offset,
 * frequency and period, duty cycle, burst counts, sweep range and time, trigger offset and
 * duration. DecipherScaleUnits turns a units string into the multiplier that brings its value to
 * base units. An owned D2A_hardware object supplies the clock rate and memory depth from which the
 * longest duration is derived.
 */
namespace TruCheckRemote.TruCheckUSBLaser
{
    using CyUSB;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class Waveform : IDisposable
    {
        public int m_sync_pos;
        public double m_period;
        public double m_max_duration;
        public double m_amplitude;
        public double m_freq;
        public int m_burst_off_cnt;
        public int m_burst_on_cnt;
        public double m_duty_cyle;
        public double m_offset;
        public double m_sweep_start_freq;
        public double m_sweep_stop_freq;
        public double m_sweep_time;
        public double m_trigger_offset;
        public string m_offset_units;
        public string m_amplitude_units;
        public string m_freq_units;
        public string m_start_freq_units;
        public string m_stop_freq_units;
        public string m_sweep_time_units;
        public string m_trig_ofs_units;
        public int m_radio_waveform;
        public int m_radio_trigger;
        public int m_radio_run_mode;
        public double m_duration;
        public string m_duration_units;
        public double m_duty_cycle;
        public bool m_invert_wvfm;
        private double m_burst_on_flt;
        private double m_burst_off_flt;
        private int m_version;
        public readonly D2A_hardware m_d2a;

        /// <summary>
        /// The defaults are 200 Hz at 1 Vpp on a 1.6 Vdc offset, with 50 % duty and a duration of 5
        /// cycles. m_period, 0.005 s, matches 1/200 Hz.
        /// </summary>
        public Waveform()
        {
            this.m_d2a = new D2A_hardware();
            this.m_version = 0x100;
            this.m_amplitude = 1.0;
            this.m_offset = 1.6;
            this.m_freq = 200.0;
            this.m_burst_off_cnt = 0;
            this.m_burst_on_cnt = 0;
            this.m_sweep_start_freq = 0.0;
            this.m_sweep_stop_freq = 0.0;
            this.m_sweep_time = 0.0;
            this.m_trigger_offset = 0.0;
            this.m_offset_units = "Vdc";
            this.m_amplitude_units = "Vpp";
            string str = "Hz";
            this.m_freq_units = str;
            this.m_start_freq_units = str;
            this.m_stop_freq_units = str;
            this.m_sweep_time_units = "Sec";
            string str2 = "Cycles";
            this.m_trig_ofs_units = str2;
            this.m_radio_waveform = 0;
            this.m_radio_trigger = 3;
            this.m_radio_run_mode = 0;
            this.m_duration = 5.0;
            this.m_duration_units = str2;
            this.m_duty_cycle = 50.0;
            this.m_invert_wvfm = false;
            this.m_sync_pos = 0;
            this.m_period = 0.005;
            // The longest duration is one clock period times the memory depth; for example, a 1
            // MHz clock with a depth of 65536 would give 0.065536 s.
            D2A_hardware local1 = this.m_d2a;
            double num1 = 1.0 / local1.m_clock_freq_hz;
            local1 = this.m_d2a;
            this.m_max_duration = num1 * local1.m_memory_depth;
        }

        /// <summary>
        /// Matches by substring and returns on the first hit, so each prefixed unit is tested
        /// before the plain unit it contains. 'KHz' and 'MHz' come before 'Hz', 'mSec' and 'uSec'
        /// before 'Sec', and each millivolt form before its volt form. For example, 'mVpp' gives
        /// 0.001, 'KHz' gives 1000 and 'Cycles' gives 1. Matching is case-sensitive, which is why
        /// 'SEC' is listed separately. Unknown text shows a message box and returns -1, so a
        /// negative result marks an unknown unit.
        /// </summary>
        public double DecipherScaleUnits(string tst)
        {
            if (tst.Contains("KHz"))
            {
                return 1000.0;
            }
            if (tst.Contains("MHz"))
            {
                return 1000000.0;
            }
            if (tst.Contains("Hz"))
            {
                return 1.0;
            }
            if (tst.Contains("mSec"))
            {
                return 0.001;
            }
            if (tst.Contains("uSec"))
            {
                return 0.000001;
            }
            if (tst.Contains("Sec"))
            {
                return 1.0;
            }
            if (tst.Contains("SEC"))
            {
                return 1.0;
            }
            if (tst.Contains("mVdc"))
            {
                return 0.001;
            }
            if (tst.Contains("Vdc"))
            {
                return 1.0;
            }
            if (tst.Contains("mVpk"))
            {
                return 0.001;
            }
            if (tst.Contains("Vpk"))
            {
                return 1.0;
            }
            if (tst.Contains("mVpp"))
            {
                return 0.001;
            }
            if (tst.Contains("Vpp"))
            {
                return 1.0;
            }
            if (tst.Contains("mVrms"))
            {
                return 0.001;
            }
            if (tst.Contains("Vrms"))
            {
                return 1.0;
            }
            if (tst.Contains("Cycles"))
            {
                return 1.0;
            }
            MessageBox.Show("Unrecognized units -- \"" + tst + " -- encountered \"DecipherScaleUnits\" function");
            return -1.0;
        }

        private void ReleaseResources()
        {
        }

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

        public enum MODE
        {
            REPETITIVE,
            SINGLESHOT,
            BURST
        }

        /// <summary>
        /// Holds three unmanaged pointers: param and units to signed bytes, val to a double.
        /// Nothing in this class allocates or frees them.
        /// </summary>
        public class m_display_info
        {
            public unsafe sbyte* param;
            public unsafe double* val;
            public unsafe sbyte* units;
        }

        public enum STARTPT
        {
            BEGIN,
            ZEROCROSS,
            FIRSTPEAK,
            NONE
        }

        public enum WAVFRMS
        {
            SINE,
            SQUARE,
            PULSE,
            TRIANGLE,
            SAWTOOTH,
            HALF_RECTIFY,
            FULL_RECTIFY,
            PRE_RECORDED
        }
    }
}
