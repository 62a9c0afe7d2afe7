// The CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) that the laser file system's FAT records use.
namespace TruCheckRemote.TruCheckUSBLaser
{
	public class CRC32
	{
		private readonly uint[] table = new uint[256];

		public CRC32()
		{
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
		}

		public int ComputeInt32Hash(byte[] bytes, int offset, int count)
		{
			uint crc = 0xFFFFFFFF;
			for (int i = offset; i < offset + count; i++)
				crc = table[(crc ^ bytes[i]) & 0xFF] ^ (crc >> 8);
			return unchecked((int)~crc);
		}
	}
}
