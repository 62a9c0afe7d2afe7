// The checksum an audit file keeps of its last imported SIE file (TSieFileReader stores Crc32.Crc, TSieUtils.DoUpdateFromSIE
// imports again only when it differs; a file of the Win32 program holds the signed form, which the conversion turns into
// the same text).
using System;
using System.IO;
using System.Text;
using Cyvevia.Security;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class SieFileChecksumTests : IDisposable
	{
		readonly string FFile = Path.Combine(Path.GetTempPath(), "sie_crc_" + Guid.NewGuid().ToString("N") + ".se");

		public void Dispose() { File.Delete(FFile); }

		[Fact]
		public void AChangedSieFileGetsAnotherChecksumAndTheWin32FormIsTheSame()
		{
			File.WriteAllBytes(FFile, Encoding.ASCII.GetBytes("123456789"));
			Assert.Equal("CBF43926", Crc32.Crc(FFile));
			Assert.Equal("CBF43926", Crc32.Win32CrcConversion("-873187034"));

			File.WriteAllBytes(FFile, Encoding.GetEncoding(437).GetBytes("#FLAGGA 0\r\n#SIETYP 1\r\n#RAR 0 20240101 20241231\r\n#UB 0 1930 25.50\r\n"));
			string Before = Crc32.Crc(FFile);
			Assert.Equal(Before, Crc32.Crc(FFile));
			File.WriteAllBytes(FFile, Encoding.GetEncoding(437).GetBytes("#FLAGGA 0\r\n#SIETYP 1\r\n#RAR 0 20240101 20241231\r\n#UB 0 1930 25.60\r\n"));
			Assert.NotEqual(Before, Crc32.Crc(FFile));
		}
	}
}
