namespace TruCheckUtils.Units
{
	/// <summary>
	/// Character sets (TAnsiCharSet: 256 bits in 32 bytes, bit (Ch and 7) of byte (Ch shr 3)) that the
	/// report parsers pass to ParseStringItem.
	/// </summary>
	public sealed class TruCheckUtils
	{
		public static readonly byte[] Digits = MakeCharSet("0123456789");
		public static readonly byte[] FloatChars = MakeCharSet("0123456789.-+");

		public static byte[] MakeCharSet(string Chars)
		{
			byte[] Result = new byte[32];
			foreach (char Ch in Chars)
				Result[(byte)Ch >> 3] |= (byte)(1 << ((byte)Ch & 7));
			return Result;
		}
	}
}
