// Cyvevia.Security.Crc32 (the program's own .NET library, not in the tree): the checksum the audit file keeps of the
// last imported file (CRC-32 of its bytes, 8 hex digits), by which a changed SIE file is noticed.
using System;
using System.Globalization;
using System.IO;

namespace Cyvevia.Security
{
	public static partial class Crc32
	{
		static readonly uint[] FTable = MakeTable();

		static uint[] MakeTable()
		{
			var Table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				Table[n] = c;
			}
			return Table;
		}

		/// <summary>The CRC-32 of the file's bytes as 8 hex digits.</summary>
		public static string Crc(string AFileName)
		{
			uint c = 0xFFFFFFFFu;
			foreach (byte b in File.ReadAllBytes(AFileName))
				c = FTable[(c ^ b) & 0xFF] ^ (c >> 8);
			return (c ^ 0xFFFFFFFFu).ToString("X8", CultureInfo.InvariantCulture);
		}

		/// <summary>A checksum the Win32 program stored (the CRC as a signed 32-bit number) in the form of Crc; a value
		/// of another form is returned as it is.</summary>
		public static string Win32CrcConversion(string ACheckSum)
		{
			int Value;
			return int.TryParse(ACheckSum, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out Value)
				? unchecked((uint)Value).ToString("X8", CultureInfo.InvariantCulture) : ACheckSum;
		}
	}
}
