// The laser remote's scan assembler (ScanBuilder), missing from the tree: EP2 bytes in, whole scans out.
using System.Collections;
using System.Collections.Generic;

namespace TruCheckRemote.TruCheckUSBLaser
{
	/// <summary>
	/// Joins the EP2 transfer bytes into scans of UInt16 samples (little endian; a sample may straddle two
	/// buffers). A scan ends with the word 0xFFFE | direction, which stays its last sample, so bit 0 of a
	/// scan's last sample is its direction, as mEmulateEP2Rcpt_IOSTREAM reads it from saved scans.
	/// </summary>
	public class ScanBuilder
	{
		private readonly ArrayList scans = ArrayList.Synchronized(new ArrayList());
		private readonly List<ushort> current = new List<ushort>();
		private int pendingByte = -1;
		private byte scanDirection;

		public int ScanCount { get { return scans.Count; } }

		/// <summary>Direction (bit 0 of the end word) of the last finished scan.</summary>
		public byte ScanDirection { get { return scanDirection; } }

		public void NewScan()
		{
			scans.Clear();
			current.Clear();
			pendingByte = -1;
		}

		public ushort[] GetScan(int index)
		{
			return (ushort[])scans[index];
		}

		/// <summary>Adds len bytes; returns the last scan finished in them, or null.</summary>
		public ushort[] ProcessBuffer(byte[] data, int len)
		{
			ushort[] finished = null;
			for (int i = 0; i < len; i++)
			{
				if (pendingByte < 0)
				{
					pendingByte = data[i];
					continue;
				}
				ushort sample = (ushort)(pendingByte | (data[i] << 8));
				pendingByte = -1;
				current.Add(sample);
				if ((sample | 1) == 0xFFFF)
				{
					scanDirection = (byte)(sample & 1);
					finished = current.ToArray();
					scans.Add(finished);
					current.Clear();
				}
			}
			return finished;
		}
	}
}
