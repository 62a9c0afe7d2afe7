// Replacement of the Delphi-for-.NET System unit value types: TDateTime, Currency, WordBool, LongBool, TDate.
using System;
using System.Globalization;

namespace Elrevia.Delphi
{
	/// <summary>Delphi TDateTime: days since 1899-12-30, the fraction being the time of day (OLE date).</summary>
	[Serializable]
	public partial struct TDateTime : IComparable, IFormattable
	{
		public double Value;
		public TDateTime(double AValue) { Value = AValue; }
		public TDateTime(DateTime AValue) { Value = AValue.ToOADate(); }

		public static readonly TDateTime Zero = new TDateTime(0);
		public static readonly TDateTime MinValue = new TDateTime(DateTime.MinValue);
		public static readonly TDateTime MaxValue = new TDateTime(DateTime.MaxValue);

		public static implicit operator double(TDateTime D) { return D.Value; }
		public static implicit operator TDateTime(double D) { return new TDateTime(D); }
		public static explicit operator DateTime(TDateTime D) { return D.ToDateTime(); }
		public static explicit operator TDateTime(DateTime D) { return new TDateTime(D); }

		public DateTime ToDateTime() { return DateTime.FromOADate(Value); }
		public static TDateTime FromDateTime(DateTime D) { return new TDateTime(D); }
		/// <summary>System.DateTime of the value (the translator's op_Implicit to DateTime).</summary>
		public static DateTime op_Implicit(in TDateTime D) { return D.ToDateTime(); }
		public static double op_Trunc(TDateTime D) { return global::System.Math.Truncate(D.Value); }
		public static TDateTime Now { get { return new TDateTime(DateTime.Now); } }

		public int CompareTo(object obj) { return Value.CompareTo(obj is TDateTime ? ((TDateTime)obj).Value : Convert.ToDouble(obj)); }
		public override string ToString() { return Elrevia.Vcl.Units.SysUtils.DateTimeToStr(this); }
		public string ToString(string format, IFormatProvider provider) { return ToDateTime().ToString(format, provider); }
	}

	/// <summary>Delphi Currency: a fixed-point value with four decimals.</summary>
	[Serializable]
	public partial struct Currency : IComparable, IFormattable, IConvertible
	{
		public decimal Value;
		public Currency(decimal AValue) { Value = decimal.Round(AValue, 4, MidpointRounding.ToEven); }
		public Currency(double AValue) : this((decimal)AValue) { }

		public static implicit operator Currency(int V) { return new Currency((decimal)V); }
		public static implicit operator Currency(long V) { return new Currency((decimal)V); }
		public static implicit operator Currency(double V) { return new Currency(V); }
		public static implicit operator Currency(decimal V) { return new Currency(V); }
		public static implicit operator double(Currency V) { return (double)V.Value; }
		public static implicit operator decimal(Currency V) { return V.Value; }
		public static explicit operator long(Currency V) { return (long)V.Value; }
		public static explicit operator int(Currency V) { return (int)V.Value; }

		public static Currency operator +(Currency A, Currency B) { return new Currency(A.Value + B.Value); }
		public static Currency operator -(Currency A, Currency B) { return new Currency(A.Value - B.Value); }
		public static Currency operator -(Currency A) { return new Currency(-A.Value); }
		public static Currency operator *(Currency A, Currency B) { return new Currency(A.Value * B.Value); }
		public static Currency operator /(Currency A, Currency B) { return new Currency(A.Value / B.Value); }
		public static bool operator ==(Currency A, Currency B) { return A.Value == B.Value; }
		public static bool operator !=(Currency A, Currency B) { return A.Value != B.Value; }
		public static bool operator <(Currency A, Currency B) { return A.Value < B.Value; }
		public static bool operator >(Currency A, Currency B) { return A.Value > B.Value; }
		public static bool operator <=(Currency A, Currency B) { return A.Value <= B.Value; }
		public static bool operator >=(Currency A, Currency B) { return A.Value >= B.Value; }

		/// <summary>Round to an integer, banker's rounding as Delphi's Round.</summary>
		public static long op_Round(Currency V) { return (long)decimal.Round(V.Value, 0, MidpointRounding.ToEven); }
		public static long op_Trunc(Currency V) { return (long)decimal.Truncate(V.Value); }
		public static Currency FromOACurrency(long V) { return new Currency(decimal.FromOACurrency(V)); }
		public static long ToOACurrency(Currency V) { return decimal.ToOACurrency(V.Value); }

		public override bool Equals(object obj) { return obj is Currency && ((Currency)obj).Value == Value; }
		public override int GetHashCode() { return Value.GetHashCode(); }
		public int CompareTo(object obj) { return Value.CompareTo(obj is Currency ? ((Currency)obj).Value : Convert.ToDecimal(obj)); }
		public override string ToString() { return Value.ToString(CultureInfo.CurrentCulture); }
		public string ToString(string format, IFormatProvider provider) { return Value.ToString(format, provider); }

		TypeCode IConvertible.GetTypeCode() { return TypeCode.Decimal; }
		bool IConvertible.ToBoolean(IFormatProvider p) { return Value != 0; }
		byte IConvertible.ToByte(IFormatProvider p) { return (byte)Value; }
		char IConvertible.ToChar(IFormatProvider p) { return (char)Value; }
		DateTime IConvertible.ToDateTime(IFormatProvider p) { return DateTime.FromOADate((double)Value); }
		decimal IConvertible.ToDecimal(IFormatProvider p) { return Value; }
		double IConvertible.ToDouble(IFormatProvider p) { return (double)Value; }
		short IConvertible.ToInt16(IFormatProvider p) { return (short)Value; }
		int IConvertible.ToInt32(IFormatProvider p) { return (int)Value; }
		long IConvertible.ToInt64(IFormatProvider p) { return (long)Value; }
		sbyte IConvertible.ToSByte(IFormatProvider p) { return (sbyte)Value; }
		float IConvertible.ToSingle(IFormatProvider p) { return (float)Value; }
		string IConvertible.ToString(IFormatProvider p) { return Value.ToString(p); }
		object IConvertible.ToType(Type t, IFormatProvider p) { return Convert.ChangeType(Value, t, p); }
		ushort IConvertible.ToUInt16(IFormatProvider p) { return (ushort)Value; }
		uint IConvertible.ToUInt32(IFormatProvider p) { return (uint)Value; }
		ulong IConvertible.ToUInt64(IFormatProvider p) { return (ulong)Value; }
	}

	/// <summary>Delphi WordBool: 16-bit boolean, -1 true, 0 false; any nonzero value is true.</summary>
	[Serializable]
	public partial struct WordBool
	{
		public short Value;
		public WordBool(bool B) { Value = (short)(B ? -1 : 0); }
		public static implicit operator bool(WordBool B) { return B.Value != 0; }
		public static implicit operator WordBool(bool B) { return new WordBool(B); }
		public static explicit operator WordBool(int V) { return new WordBool { Value = (short)V }; }
		public static explicit operator int(WordBool B) { return B.Value; }
		public override string ToString() { return ((bool)this).ToString(); }
	}

	/// <summary>Delphi LongBool: 32-bit boolean, -1 true, 0 false; any nonzero value is true.</summary>
	[Serializable]
	public partial struct LongBool
	{
		public int Value;
		public LongBool(bool B) { Value = B ? -1 : 0; }
		public static implicit operator bool(LongBool B) { return B.Value != 0; }
		public static implicit operator LongBool(bool B) { return new LongBool(B); }
		public static explicit operator int(LongBool B) { return B.Value; }
		public override string ToString() { return ((bool)this).ToString(); }
	}

	/// <summary>Delphi ShortString: Data[0] is the length, then up to 255 ANSI characters.</summary>
	[Serializable]
	public partial struct ShortString
	{
		public byte[] Data;
		public ShortString(string S) { Data = Elrevia.Delphi.Units.System.StringToShortStringData(S, 255); }
		public override string ToString() { return Elrevia.Delphi.Units.System.ShortStringToString(Data); }
	}

	/// <summary>Delphi AnsiString: the ANSI bytes of the string.</summary>
	[Serializable]
	public partial struct AnsiString
	{
		public byte[] Data;
		public override string ToString() { return Elrevia.Delphi.Units.System.AnsiToString(Data); }
	}

	/// <summary>Declared size of a ShortString field.</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TShortStringAttribute : Attribute
	{
		public readonly int Size;
		public TShortStringAttribute(int Size) { this.Size = Size; }
	}

	/// <summary>Delphi IInterface (IUnknown) marker.</summary>
	public partial interface IInterface { }
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class IInterfaceAttribute : Attribute { }

	/// <summary>Marks a TDateTime parameter as holding a date only (Delphi TDate).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TDateAttribute : Attribute { }
	/// <summary>Marks a TDateTime parameter as holding a time only (Delphi TTime).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public partial class TTimeAttribute : Attribute { }
}
