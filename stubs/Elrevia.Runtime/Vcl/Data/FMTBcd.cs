// Replacement of the Delphi units FMTBcd (TBcd: packed decimal of up to 64 digits) and SqlTimSt (TSQLTimeStamp).
using System;
using System.Globalization;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>TBcd: Precision (digits), SignSpecialPlaces (bit 7 sign, bits 0-5 decimals), Fraction (two digits a byte).</summary>
	[TUnitName("Elrevia.Vcl.FMTBcd")]
	public partial struct TBcd
	{
		public byte Precision;
		public byte SignSpecialPlaces;
		public byte[] Fraction;
		public void __Initialize__() { if (Fraction == null) Fraction = new byte[32]; }
		public override string ToString() { return Units.FMTBcd.BcdToDecimal(this).ToString(CultureInfo.InvariantCulture); }
	}

	/// <summary>TSQLTimeStamp: year, month, day, hour, minute, second and fractions (milliseconds), 16 bytes.</summary>
	[TUnitName("Elrevia.Vcl.SqlTimSt")]
	public partial struct TSQLTimeStamp
	{
		public short Year;
		public ushort Month, Day, Hour, Minute, Second;
		public uint Fractions;

		public byte[] ToBytes()
		{
			byte[] B = new byte[16];
			BitConverter.GetBytes(Year).CopyTo(B, 0); BitConverter.GetBytes(Month).CopyTo(B, 2); BitConverter.GetBytes(Day).CopyTo(B, 4);
			BitConverter.GetBytes(Hour).CopyTo(B, 6); BitConverter.GetBytes(Minute).CopyTo(B, 8); BitConverter.GetBytes(Second).CopyTo(B, 10);
			BitConverter.GetBytes(Fractions).CopyTo(B, 12);
			return B;
		}

		public static TSQLTimeStamp FromBytes(byte[] B, int Offset = 0)
		{
			TSQLTimeStamp T;
			T.Year = BitConverter.ToInt16(B, Offset); T.Month = BitConverter.ToUInt16(B, Offset + 2); T.Day = BitConverter.ToUInt16(B, Offset + 4);
			T.Hour = BitConverter.ToUInt16(B, Offset + 6); T.Minute = BitConverter.ToUInt16(B, Offset + 8); T.Second = BitConverter.ToUInt16(B, Offset + 10);
			T.Fractions = BitConverter.ToUInt32(B, Offset + 12);
			return T;
		}
	}
}

namespace Elrevia.Vcl.Units
{
	/// <summary>The FMTBcd unit's conversions.</summary>
	public sealed partial class FMTBcd
	{
		public static TBcd BcdFromBytes(byte[] B)
		{
			TBcd R = default(TBcd);
			R.__Initialize__();
			if (B == null || B.Length < 2) return R;
			R.Precision = B[0];
			R.SignSpecialPlaces = B[1];
			Array.Copy(B, 2, R.Fraction, 0, global::System.Math.Min(32, B.Length - 2));
			return R;
		}

		public static byte[] BcdToBytes(TBcd Bcd)
		{
			byte[] B = new byte[34];
			B[0] = Bcd.Precision;
			B[1] = Bcd.SignSpecialPlaces;
			if (Bcd.Fraction != null) Array.Copy(Bcd.Fraction, 0, B, 2, global::System.Math.Min(32, Bcd.Fraction.Length));
			return B;
		}

		static string Digits(TBcd Bcd)
		{
			StringBuilder S = new StringBuilder();
			for (int I = 0; I < Bcd.Precision && I < 64; I++)
			{
				byte X = Bcd.Fraction == null ? (byte)0 : Bcd.Fraction[I >> 1];
				S.Append((char)('0' + ((I & 1) == 0 ? X >> 4 : X & 15)));
			}
			return S.ToString();
		}

		public static string BcdToStr(TBcd Bcd)
		{
			string D = Digits(Bcd);
			int Places = Bcd.SignSpecialPlaces & 63;
			if (Places > D.Length) D = new string('0', Places - D.Length) + D;
			string Int = D.Substring(0, D.Length - Places).TrimStart('0');
			string Frac = D.Substring(D.Length - Places).TrimEnd('0');
			string R = (Int == "" ? "0" : Int) + (Frac == "" ? "" : "." + Frac);
			if ((Bcd.SignSpecialPlaces & 0x80) != 0 && R != "0") R = "-" + R;
			return R;
		}

		public static TBcd StrToBcd(string S)
		{
			S = (S ?? "0").Trim();
			bool Neg = S.StartsWith("-");
			if (Neg || S.StartsWith("+")) S = S.Substring(1);
			int Dot = S.IndexOfAny(new[] { '.', ',' });
			string Int = Dot < 0 ? S : S.Substring(0, Dot), Frac = Dot < 0 ? "" : S.Substring(Dot + 1);
			Int = Int.TrimStart('0');
			if (Int == "") Int = "0";
			if (Int.Length + Frac.Length > 64) Frac = Frac.Substring(0, global::System.Math.Max(0, 64 - Int.Length));
			string D = Int + Frac;
			TBcd R = default(TBcd);
			R.__Initialize__();
			R.Precision = (byte)D.Length;
			R.SignSpecialPlaces = (byte)((Neg ? 0x80 : 0) | (Frac.Length & 63));
			for (int I = 0; I < D.Length; I++)
			{
				int V = D[I] - '0';
				if ((I & 1) == 0) R.Fraction[I >> 1] = (byte)(V << 4); else R.Fraction[I >> 1] |= (byte)V;
			}
			return R;
		}

		public static decimal BcdToDecimal(TBcd Bcd)
		{
			return decimal.Parse(BcdToStr(Bcd), NumberStyles.Number, CultureInfo.InvariantCulture);
		}

		public static TBcd DecimalToBcd(decimal D) { return StrToBcd(D.ToString(CultureInfo.InvariantCulture)); }
		public static TBcd DoubleToBcd(double D) { return DecimalToBcd((decimal)D); }
		public static double BcdToDouble(TBcd Bcd) { return (double)BcdToDecimal(Bcd); }
		public static int BcdPrecision(TBcd Bcd) { return Bcd.Precision - (Bcd.SignSpecialPlaces & 63); }
		public static int BcdScale(TBcd Bcd) { return Bcd.SignSpecialPlaces & 63; }

		public static bool BCDToCurr(TBcd Bcd, ref Currency Curr)
		{
			try { Curr = new Currency(decimal.Round(BcdToDecimal(Bcd), 4)); return true; }
			catch (OverflowException) { return false; }
		}

		public static bool CurrToBCD(Currency Curr, out TBcd Bcd, int Precision = 32, int Decimals = 4)
		{
			Bcd = DecimalToBcd(Curr.Value);
			return NormalizeBcd(Bcd, ref Bcd, Precision, Decimals);
		}

		/// <summary>Rounds In to Places decimals in at most Precision digits; false when the integer part does not fit.</summary>
		public static bool NormalizeBcd(TBcd InBcd, ref TBcd OutBcd, int Precision, int Places)
		{
			Places &= 63;
			decimal D = BcdToDecimal(InBcd);
			D = decimal.Round(D, global::System.Math.Min(Places, 28), MidpointRounding.AwayFromZero);
			string S = global::System.Math.Abs(D).ToString("F" + global::System.Math.Min(Places, 28), CultureInfo.InvariantCulture);
			int IntDigits = S.IndexOf('.') < 0 ? S.TrimStart('0').Length : S.Substring(0, S.IndexOf('.')).TrimStart('0').Length;
			TBcd R = StrToBcd((D < 0 ? "-" : "") + S);
			OutBcd = R;
			return IntDigits <= global::System.Math.Max(0, Precision - Places);
		}
	}

	/// <summary>The SqlTimSt unit's conversions.</summary>
	public sealed partial class SqlTimSt
	{
		public static TSQLTimeStamp DateTimeToSQLTimeStamp(TDateTime D)
		{
			DateTime T = D.ToDateTime();
			TSQLTimeStamp R;
			R.Year = (short)T.Year; R.Month = (ushort)T.Month; R.Day = (ushort)T.Day;
			R.Hour = (ushort)T.Hour; R.Minute = (ushort)T.Minute; R.Second = (ushort)T.Second; R.Fractions = (uint)T.Millisecond;
			return R;
		}

		public static TDateTime SQLTimeStampToDateTime(TSQLTimeStamp T)
		{
			if (T.Year == 0 && T.Month == 0 && T.Day == 0) return new TDateTime(new DateTime(1, 1, 1, T.Hour, T.Minute, T.Second, (int)global::System.Math.Min(T.Fractions, 999u)).TimeOfDay.TotalDays);
			return new TDateTime(new DateTime(T.Year, T.Month, T.Day, T.Hour, T.Minute, T.Second, (int)global::System.Math.Min(T.Fractions, 999u)));
		}

		public static string SQLTimeStampToStr(string Format, TSQLTimeStamp T) { return Units.SysUtils.DateTimeToStr(SQLTimeStampToDateTime(T)); }
	}
}
