using System.Collections.Generic;
using System.IO;
using System.Threading;
using TruCheckRemote.TruCheckUSBLaser;
using Xunit;

namespace ControlWrapperAppVCL.Tests
{
	/// <summary>The laser remote (021): no laser on the bus, its debug unit replaying saved scans; scan assembly; units.</summary>
	public class LaserTests
	{
		[Fact]
		public void NoLaser_DebugUnitReplaysSavedScans()
		{
			MemoryStream saved = new MemoryStream();
			BinaryWriter w = new BinaryWriter(saved);
			w.Write(2);                                   // mSaveDebug's layout: scan count, then length + samples
			w.Write(3); w.Write((ushort)10); w.Write((ushort)20); w.Write((ushort)0xFFFE);
			w.Write(2); w.Write((ushort)30); w.Write((ushort)0xFFFF);
			saved.Position = 0;

			Assert.Equal(1, TruRemoteControl.EnumerateDevices());
			try
			{
				TruRemoteControl unit = TruRemoteControl.GetDevice(0);
				Assert.True(unit.IsDebugDevice);
				string id = null;
				Assert.Equal(0.0, unit.mRetrieveID(ref id));
				Assert.Equal("Unique ID Unavailable", id);

				List<string> scans = new List<string>();
				ManualResetEvent finished = new ManualResetEvent(false);
				unit.ScanDataEvent += (data, num, dir) => scans.Add(num + ":" + data[0] + "/" + dir);
				unit.ScanFinishedEvent += source => finished.Set();
				unit.mSetupPrgrmrDebug(saved);

				Assert.True(unit.mBegScan(null));
				Assert.Equal(new[] { "0:10/0", "1:30/1" }, scans);
				Assert.True(finished.WaitOne(10000));
				Assert.Equal(0, saved.Position);          // rewound for the next scan command
			}
			finally
			{
				TruRemoteControl.CleanUp();
			}
		}

		[Fact]
		public void ScanBuilder_JoinsSamplesAcrossBuffers()
		{
			ScanBuilder sb = new ScanBuilder();
			Assert.Null(sb.ProcessBuffer(new byte[] { 0x34, 0x12, 0x78 }, 3));   // 0x1234, half of 0x5678
			ushort[] scan = sb.ProcessBuffer(new byte[] { 0x56, 0xFF, 0xFF, 0x01 }, 3);
			Assert.Equal(new ushort[] { 0x1234, 0x5678, 0xFFFF }, scan);
			Assert.Equal(1, sb.ScanCount);
			Assert.Equal(1, sb.ScanDirection);
			Assert.Same(scan, sb.GetScan(0));
			sb.NewScan();
			Assert.Equal(0, sb.ScanCount);
		}

		[Fact]
		public void CUnitConvert_ConvertsByUnitCode()
		{
			using (CUnitConvert cu = new CUnitConvert())
			{
				Assert.Equal(25.4, cu.mConvert(1.0, CUnitConvert.UOM_INCH, 2), 9);
				Assert.Equal(1000.0, cu.mConvert(1.0, CUnitConvert.UOM_INCH, 5), 9);
				Assert.Equal(double.MaxValue, cu.mConvert(1.0, 7, CUnitConvert.UOM_INCH));
			}
		}
	}
}
