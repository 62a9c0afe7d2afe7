// Replacement of the Delphi VCL-for-.NET SysUtils unit: string, number, date and file routines, Format, TSearchRec.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	/// <summary>EAbort: the silent exception (SysUtils.Abort).</summary>
	public partial class EAbort : Exception
	{
		public EAbort() : base("Operation aborted") { }
		public EAbort(string Msg) : base(Msg) { }
	}
	public partial class EConvertError : Exception { public EConvertError(string Msg) : base(Msg) { } }

	[Flags]
	public enum TReplaceFlags { rfReplaceAll = 1, rfIgnoreCase = 2 }
	public enum TFloatFormat { ffGeneral, ffExponent, ffFixed, ffNumber, ffCurrency }

	/// <summary>Date and time as day count and milliseconds of the day (Delphi TTimeStamp).</summary>
	public partial struct TTimeStamp
	{
		public int Time;
		public int Date;
	}

	/// <summary>Locale formats (Delphi TFormatSettings).</summary>
	public partial struct TFormatSettings
	{
		public string CurrencyString;
		public byte CurrencyFormat;
		public byte CurrencyDecimals;
		public string DateSeparator;
		public string TimeSeparator;
		public string ListSeparator;
		public string ShortDateFormat;
		public string LongDateFormat;
		public string TimeAMString;
		public string TimePMString;
		public string ShortTimeFormat;
		public string LongTimeFormat;
		public string[] ShortMonthNames;
		public string[] LongMonthNames;
		public string[] ShortDayNames;
		public string[] LongDayNames;
		public string ThousandSeparator;
		public string DecimalSeparator;
		public ushort TwoDigitYearCenturyWindow;
		public byte NegCurrFormat;
	}

	/// <summary>One file found by FindFirst/FindNext.</summary>
	public partial struct TSearchRec
	{
		public int Time;
		public long Size;
		public int Attr;
		public string Name;
		public int ExcludeAttr;
		public FileSystemInfo FindData;
		internal IEnumerator<FileSystemInfo> FEnum;
		internal string FPattern;
	}
}

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		public const string EmptyStr = "";
		public const string HexDisplayPrefix = "$";
		public const string PathDelim = "\\";
		public const string DriveDelim = ":";
		public const string PathSep = ";";
		public const double MaxDateTime = 2958465.99999;
		public const double MinDateTime = -657434.0;
		public const int faReadOnly = 1, faHidden = 2, faSysFile = 4, faVolumeID = 8, faDirectory = 16, faArchive = 32, faAnyFile = 63;
		public const int fmOpenRead = 0, fmOpenWrite = 1, fmOpenReadWrite = 2, fmShareCompat = 0, fmShareExclusive = 16, fmShareDenyWrite = 32, fmShareDenyRead = 48, fmShareDenyNone = 64;
		public const ushort fmCreate = 0xFFFF;

		public static string DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		public static string ThousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
		public static string DateSeparator = CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
		public static string TimeSeparator = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;
		public static string ShortDateFormat = ToDelphiDateFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
		public static string LongDateFormat = ToDelphiDateFormat(CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern);
		public static string ShortTimeFormat = ToDelphiDateFormat(CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern);
		public static string LongTimeFormat = ToDelphiDateFormat(CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
		public static string[] LongMonthNames = Sub(CultureInfo.CurrentCulture.DateTimeFormat.MonthNames, 12);
		public static string[] ShortMonthNames = Sub(CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames, 12);
		public static string[] LongDayNames = CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
		public static string[] ShortDayNames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;

		static string[] Sub(string[] A, int N) { var R = new string[N]; Array.Copy(A, R, N); return R; }

		static string ToDelphiDateFormat(string NetFormat)
		{
			return NetFormat.Replace("mm", "nn").Replace("MM", "mm").Replace("M", "m").Replace("tt", "ampm").Replace("HH", "hh").Replace("H", "h");
		}

		// ---- strings ----

		public static string Trim(string S) { return S == null ? "" : S.Trim(TrimChars()); }
		public static string TrimLeft(string S) { return S == null ? "" : S.TrimStart(TrimChars()); }
		public static string TrimRight(string S) { return S == null ? "" : S.TrimEnd(TrimChars()); }
		static char[] FTrim;
		/// <summary>Delphi trims spaces and control characters (#0..#32).</summary>
		static char[] TrimChars() { if (FTrim == null) { FTrim = new char[33]; for (int I = 0; I <= 32; I++) FTrim[I] = (char)I; } return FTrim; }

		public static string UpperCase(string S) { return S == null ? "" : S.ToUpperInvariant(); }
		public static string LowerCase(string S) { return S == null ? "" : S.ToLowerInvariant(); }
		public static string AnsiUpperCase(string S) { return S == null ? "" : S.ToUpper(CultureInfo.CurrentCulture); }
		public static string AnsiLowerCase(string S) { return S == null ? "" : S.ToLower(CultureInfo.CurrentCulture); }
		public static string WideUpperCase(string S) { return AnsiUpperCase(S); }
		public static string WideLowerCase(string S) { return AnsiLowerCase(S); }

		public static int CompareStr(string S1, string S2) { return string.CompareOrdinal(S1 ?? "", S2 ?? ""); }
		public static int CompareText(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.OrdinalIgnoreCase); }
		public static bool SameText(string S1, string S2) { return CompareText(S1, S2) == 0; }
		public static bool SameStr(string S1, string S2) { return CompareStr(S1, S2) == 0; }
		public static int AnsiCompareStr(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCulture); }
		public static int AnsiCompareText(string S1, string S2) { return string.Compare(S1 ?? "", S2 ?? "", StringComparison.CurrentCultureIgnoreCase); }
		public static bool AnsiSameText(string S1, string S2) { return AnsiCompareText(S1, S2) == 0; }
		public static bool AnsiSameStr(string S1, string S2) { return AnsiCompareStr(S1, S2) == 0; }
		public static int WideCompareText(string S1, string S2) { return AnsiCompareText(S1, S2); }
		public static int WideCompareStr(string S1, string S2) { return AnsiCompareStr(S1, S2); }
		public static int AnsiPos(string SubStr, string S) { return Elrevia.Delphi.Units.System.Pos(SubStr, S); }

		public static string QuotedStr(string S) { return "'" + (S ?? "").Replace("'", "''") + "'"; }
		public static string AnsiQuotedStr(string S, char Quote) { string Q = Quote.ToString(); return Q + (S ?? "").Replace(Q, Q + Q) + Q; }

		public static string StringReplace(string S, string OldPattern, string NewPattern, TReplaceFlags Flags)
		{
			if (string.IsNullOrEmpty(S) || string.IsNullOrEmpty(OldPattern)) return S ?? "";
			StringComparison Cmp = (Flags & TReplaceFlags.rfIgnoreCase) != 0 ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
			var R = new StringBuilder();
			int Start = 0;
			while (true)
			{
				int I = S.IndexOf(OldPattern, Start, Cmp);
				if (I < 0) break;
				R.Append(S, Start, I - Start).Append(NewPattern);
				Start = I + OldPattern.Length;
				if ((Flags & TReplaceFlags.rfReplaceAll) == 0) break;
			}
			return R.Append(S, Start, S.Length - Start).ToString();
		}

		// ---- numbers ----

		public static string IntToStr(int Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string IntToStr(long Value) { return Value.ToString(CultureInfo.InvariantCulture); }
		public static string IntToHex(long Value, int Digits) { return Value.ToString("X" + Digits); }
		public static string IntToHex(int Value, int Digits) { return ((uint)Value).ToString("X" + Digits); }

		static bool TryParseInt(string S, out long V)
		{
			V = 0;
			if (S == null) return false;
			string T = S.Trim();
			bool Neg = false;
			if (T.StartsWith("-")) { Neg = true; T = T.Substring(1); }
			else if (T.StartsWith("+")) T = T.Substring(1);
			bool Ok;
			if (T.StartsWith("$")) Ok = long.TryParse(T.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out V);
			else if (T.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) Ok = long.TryParse(T.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out V);
			else Ok = T.Length > 0 && char.IsDigit(T[0]) && long.TryParse(T, NumberStyles.None, CultureInfo.InvariantCulture, out V);
			if (Neg) V = -V;
			return Ok;
		}

		public static int StrToInt(string S)
		{
			long V;
			if (!TryParseInt(S, out V) || V < int.MinValue || V > int.MaxValue) throw new EConvertError(string.Format("'{0}' is not a valid integer value", S));
			return (int)V;
		}
		public static long StrToInt64(string S)
		{
			long V;
			if (!TryParseInt(S, out V)) throw new EConvertError(string.Format("'{0}' is not a valid integer value", S));
			return V;
		}
		public static int StrToIntDef(string S, int Default)
		{
			long V;
			return TryParseInt(S, out V) && V >= int.MinValue && V <= int.MaxValue ? (int)V : Default;
		}
		public static long StrToInt64Def(string S, long Default) { long V; return TryParseInt(S, out V) ? V : Default; }
		public static bool TryStrToInt(string S, out int Value) { long V; bool Ok = TryParseInt(S, out V) && V >= int.MinValue && V <= int.MaxValue; Value = Ok ? (int)V : 0; return Ok; }

		static NumberFormatInfo FloatFormat()
		{
			var N = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
			N.NumberDecimalSeparator = DecimalSeparator;
			N.CurrencyDecimalSeparator = DecimalSeparator;
			N.NumberGroupSeparator = ThousandSeparator;
			N.CurrencyGroupSeparator = ThousandSeparator;
			return N;
		}

		public static bool TryStrToFloat(string S, out double Value)
		{
			return double.TryParse((S ?? "").Trim(), NumberStyles.Float, FloatFormat(), out Value);
		}
		public static double StrToFloat(string S)
		{
			double V;
			if (!TryStrToFloat(S, out V)) throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
			return V;
		}
		public static double StrToFloatDef(string S, double Default) { double V; return TryStrToFloat(S, out V) ? V : Default; }
		public static string FloatToStr(double Value) { return Value.ToString("0.###############", FloatFormat()); }

		public static bool TryStrToCurr(string S, out Currency Value)
		{
			decimal D;
			bool Ok = decimal.TryParse((S ?? "").Trim(), NumberStyles.Number, FloatFormat(), out D);
			Value = Ok ? new Currency(D) : default(Currency);
			return Ok;
		}
		public static Currency StrToCurr(string S)
		{
			Currency V;
			if (!TryStrToCurr(S, out V)) throw new EConvertError(string.Format("'{0}' is not a valid floating point value", S));
			return V;
		}
		public static string CurrToStr(Currency Value) { return Value.Value.ToString("0.####", FloatFormat()); }

		/// <summary>FloatToStrF: general, exponent, fixed, number (thousands) or currency format.</summary>
		public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
		{
			NumberFormatInfo N = FloatFormat();
			switch (Format)
			{
				case TFloatFormat.ffExponent: return Value.ToString((Precision > 1 ? "0." + new string('0', Precision - 1) : "0") + "E+" + new string('0', global::System.Math.Max(Digits, 1)), N);
				case TFloatFormat.ffFixed: return Value.ToString("F" + Digits, N);
				case TFloatFormat.ffNumber: return Value.ToString("N" + Digits, N);
				case TFloatFormat.ffCurrency: N.CurrencyDecimalDigits = Digits; return Value.ToString("C" + Digits, N);
				default: return Value.ToString("G" + Precision, N);
			}
		}

		/// <summary>Delphi Format: %[index:][-][width][.prec]type, types d u e f g n m p s x.</summary>
		public static string Format(string Fmt, params object[] Args)
		{
			if (Fmt == null) return "";
			if (Args == null) Args = new object[0];
			var R = new StringBuilder();
			int ArgIndex = 0, I = 0;
			while (I < Fmt.Length)
			{
				char C = Fmt[I];
				if (C != '%') { R.Append(C); I++; continue; }
				I++;
				if (I < Fmt.Length && Fmt[I] == '%') { R.Append('%'); I++; continue; }
				int Start = I;
				int? Num = ReadNum(Fmt, ref I, Args, ref ArgIndex);
				if (I < Fmt.Length && Fmt[I] == ':') { ArgIndex = Num ?? 0; I++; Num = null; }
				bool Left = false;
				if (Num == null && I < Fmt.Length && Fmt[I] == '-') { Left = true; I++; }
				int? Width = Num ?? ReadNum(Fmt, ref I, Args, ref ArgIndex);
				int? Prec = null;
				if (I < Fmt.Length && Fmt[I] == '.') { I++; Prec = ReadNum(Fmt, ref I, Args, ref ArgIndex) ?? 0; }
				if (I >= Fmt.Length) throw new FormatException("Format '" + Fmt + "' invalid or incompatible with argument");
				char T = char.ToLowerInvariant(Fmt[I++]);
				if (ArgIndex >= Args.Length) throw new FormatException("Format '" + Fmt + "' invalid or incompatible with argument");
				string S = FormatArg(T, Args[ArgIndex++], Prec, Fmt);
				if (Width.HasValue && S.Length < Width.Value) S = Left ? S.PadRight(Width.Value) : S.PadLeft(Width.Value);
				R.Append(S);
			}
			return R.ToString();
		}

		static int? ReadNum(string Fmt, ref int I, object[] Args, ref int ArgIndex)
		{
			if (I < Fmt.Length && Fmt[I] == '*') { I++; return Convert.ToInt32(Args[ArgIndex++]); }
			int Start = I;
			while (I < Fmt.Length && char.IsDigit(Fmt[I])) I++;
			return I > Start ? int.Parse(Fmt.Substring(Start, I - Start), CultureInfo.InvariantCulture) : null;
		}

		static string FormatArg(char T, object A, int? Prec, string Fmt)
		{
			NumberFormatInfo N = FloatFormat();
			switch (T)
			{
				case 'd':
				case 'u':
					{
						if (!(A is int || A is long || A is short || A is byte || A is sbyte || A is ushort || A is uint || A is ulong || A is Enum))
							throw new FormatException("Format '" + Fmt + "' invalid or incompatible with argument");
						string S = T == 'u' && !(A is ulong) ? ((ulong)(uint)Convert.ToInt64(A)).ToString(CultureInfo.InvariantCulture) : Convert.ToInt64(A).ToString(CultureInfo.InvariantCulture);
						if (Prec.HasValue)
						{
							bool Neg = S.StartsWith("-");
							string D = Neg ? S.Substring(1) : S;
							S = (Neg ? "-" : "") + D.PadLeft(Prec.Value, '0');
						}
						return S;
					}
				case 'x':
					{
						string S = A is long || A is ulong ? Convert.ToInt64(A).ToString("X") : ((uint)Convert.ToInt64(A)).ToString("X");
						return Prec.HasValue ? S.PadLeft(Prec.Value, '0') : S;
					}
				case 'e': return ToDouble(A, Fmt).ToString("0." + new string('0', global::System.Math.Max((Prec ?? 15) - 1, 0)) + "E+000", N);
				case 'f': return ToDouble(A, Fmt).ToString("F" + (Prec ?? 2), N);
				case 'g': return ToDouble(A, Fmt).ToString("G" + (Prec ?? 15), N);
				case 'n': return ToDouble(A, Fmt).ToString("N" + (Prec ?? 2), N);
				case 'm': return ToDouble(A, Fmt).ToString("C" + (Prec ?? 2), N);
				case 'p': return A == null ? "00000000" : A.GetHashCode().ToString("X8");
				case 's':
					{
						string S = A == null ? "" : A is TDateTime ? A.ToString() : Convert.ToString(A, CultureInfo.CurrentCulture);
						return Prec.HasValue && S.Length > Prec.Value ? S.Substring(0, Prec.Value) : S;
					}
				default: throw new FormatException("Format '" + Fmt + "' invalid or incompatible with argument");
			}
		}

		static double ToDouble(object A, string Fmt)
		{
			if (A is double || A is float || A is decimal || A is Currency || A is TDateTime) return Convert.ToDouble(A is TDateTime ? ((TDateTime)A).Value : A is Currency ? ((Currency)A).Value : A);
			throw new FormatException("Format '" + Fmt + "' invalid or incompatible with argument");
		}

		public static string WideFormat(string Fmt, params object[] Args) { return Format(Fmt, Args); }

		// ---- dates ----

		public static TDateTime Now() { return new TDateTime(DateTime.Now); }
		public static TDateTime Date() { return new TDateTime(DateTime.Today); }
		public static TDateTime Time() { return new TDateTime(DateTime.Now.TimeOfDay.TotalDays); }
		public static int CurrentYear() { return DateTime.Now.Year; }

		public static TDateTime EncodeDate(int Year, int Month, int Day)
		{
			try { return new TDateTime(new DateTime(Year, Month, Day)); }
			catch (ArgumentOutOfRangeException) { throw new EConvertError("Invalid argument to date encode"); }
		}
		public static TDateTime EncodeTime(int Hour, int Min, int Sec, int MSec)
		{
			if (Hour >= 24 || Min >= 60 || Sec >= 60 || MSec >= 1000 || Hour < 0 || Min < 0 || Sec < 0 || MSec < 0) throw new EConvertError("Invalid argument to time encode");
			return new TDateTime((((Hour * 60 + Min) * 60 + Sec) * 1000 + MSec) / 86400000.0);
		}
		public static void DecodeDate(TDateTime D, ref ushort Year, ref ushort Month, ref ushort Day)
		{
			DateTime T = D.ToDateTime();
			Year = (ushort)T.Year; Month = (ushort)T.Month; Day = (ushort)T.Day;
		}
		public static void DecodeTime(TDateTime D, ref ushort Hour, ref ushort Min, ref ushort Sec, ref ushort MSec)
		{
			long Ms = (long)global::System.Math.Round(global::System.Math.Abs(D.Value - global::System.Math.Truncate(D.Value)) * 86400000.0);
			if (Ms >= 86400000) Ms = 86399999;
			Hour = (ushort)(Ms / 3600000); Min = (ushort)(Ms / 60000 % 60); Sec = (ushort)(Ms / 1000 % 60); MSec = (ushort)(Ms % 1000);
		}
		public static TDateTime IncMonth(TDateTime D, int NumberOfMonths = 1)
		{
			double Frac = D.Value - global::System.Math.Truncate(D.Value);
			return new TDateTime(global::System.Math.Truncate(new TDateTime(D.ToDateTime().Date.AddMonths(NumberOfMonths)).Value) + Frac);
		}

		public static TTimeStamp DateTimeToTimeStamp(TDateTime D)
		{
			long Ms = (long)global::System.Math.Round(D.Value * 86400000.0);
			TTimeStamp R;
			R.Date = (int)(Ms / 86400000) + 693594;
			R.Time = (int)global::System.Math.Abs(Ms % 86400000);
			return R;
		}
		public static TDateTime TimeStampToDateTime(TTimeStamp TS)
		{
			double Days = TS.Date - 693594;
			double T = TS.Time / 86400000.0;
			return new TDateTime(Days < 0 ? Days - T : Days + T);
		}
		public static double TimeStampToMSecs(TTimeStamp TS) { return TS.Date * 86400000.0 + TS.Time; }
		public static TTimeStamp MSecsToTimeStamp(double MSecs) { TTimeStamp R; R.Date = (int)(MSecs / 86400000.0); R.Time = (int)(MSecs - R.Date * 86400000.0); return R; }

		public static string DateToStr(TDateTime D) { return FormatDateTime(ShortDateFormat, D); }
		public static string TimeToStr(TDateTime D) { return FormatDateTime(LongTimeFormat, D); }
		public static string DateTimeToStr(TDateTime D)
		{
			return D.Value - global::System.Math.Truncate(D.Value) == 0 ? DateToStr(D) : FormatDateTime(ShortDateFormat + " " + LongTimeFormat, D);
		}
		public static void DateTimeToString(ref string Result, string Format, TDateTime D) { Result = FormatDateTime(Format, D); }
		public static void DateTimeToString(ref string Result, string Format, TDateTime D, TFormatSettings Settings) { Result = FormatDateTime(Format, D, Settings); }

		public static TDateTime StrToDate(string S)
		{
			DateTime D;
			if (!DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out D)) throw new EConvertError(string.Format("'{0}' is not a valid date", S));
			return new TDateTime(D.Date);
		}
		public static TDateTime StrToDateTime(string S)
		{
			DateTime D;
			if (!DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out D)) throw new EConvertError(string.Format("'{0}' is not a valid date and time", S));
			return new TDateTime(D);
		}

		public static TFormatSettings CurrentFormatSettings()
		{
			TFormatSettings F = new TFormatSettings();
			F.DecimalSeparator = DecimalSeparator; F.ThousandSeparator = ThousandSeparator;
			F.DateSeparator = DateSeparator; F.TimeSeparator = TimeSeparator;
			F.ShortDateFormat = ShortDateFormat; F.LongDateFormat = LongDateFormat;
			F.ShortTimeFormat = ShortTimeFormat; F.LongTimeFormat = LongTimeFormat;
			F.LongMonthNames = LongMonthNames; F.ShortMonthNames = ShortMonthNames;
			F.LongDayNames = LongDayNames; F.ShortDayNames = ShortDayNames;
			F.CurrencyString = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
			F.CurrencyDecimals = (byte)CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalDigits;
			F.TimeAMString = "AM"; F.TimePMString = "PM";
			return F;
		}
		/// <summary>The locale's formats (this runtime knows the current culture's).</summary>
		public static void GetLocaleFormatSettings(int LCID, ref TFormatSettings Settings)
		{
			CultureInfo C;
			try { C = LCID > 0 ? new CultureInfo(LCID) : CultureInfo.CurrentCulture; } catch (ArgumentException) { C = CultureInfo.CurrentCulture; }
			Settings = CurrentFormatSettings();
			Settings.DecimalSeparator = C.NumberFormat.NumberDecimalSeparator;
			Settings.ThousandSeparator = C.NumberFormat.NumberGroupSeparator;
			Settings.DateSeparator = C.DateTimeFormat.DateSeparator;
			Settings.TimeSeparator = C.DateTimeFormat.TimeSeparator;
			Settings.ShortDateFormat = ToDelphiDateFormat(C.DateTimeFormat.ShortDatePattern);
			Settings.LongDateFormat = ToDelphiDateFormat(C.DateTimeFormat.LongDatePattern);
		}

		public static string FormatDateTime(string Format, TDateTime D) { return FormatDateTime(Format, D, CurrentFormatSettings()); }

		/// <summary>Delphi FormatDateTime: y yy yyyy, m mm mmm mmmm, d dd ddd dddd ddddd dddddd, h hh, n nn,
		/// s ss, z zzz, t tt, c, am/pm, a/p, ampm, / :, "quoted" and 'quoted' text; m right after h (letters only count) is minutes.</summary>
		public static string FormatDateTime(string Format, TDateTime D, TFormatSettings F)
		{
			if (string.IsNullOrEmpty(Format)) Format = "c";
			DateTime T = D.ToDateTime();
			var R = new StringBuilder();
			bool AmPm = Format.IndexOf("am/pm", StringComparison.OrdinalIgnoreCase) >= 0 || Format.IndexOf("a/p", StringComparison.OrdinalIgnoreCase) >= 0 || Format.IndexOf("ampm", StringComparison.OrdinalIgnoreCase) >= 0;
			bool LastWasHour = false;
			int I = 0;
			while (I < Format.Length)
			{
				char C = Format[I];
				char L = char.ToLowerInvariant(C);
				int N = 1;
				while (I + N < Format.Length && char.ToLowerInvariant(Format[I + N]) == L && "ymdhnszt".IndexOf(L) >= 0) N++;
				switch (L)
				{
					case '"':
					case '\'':
						{
							int E = Format.IndexOf(C, I + 1);
							if (E < 0) E = Format.Length;
							R.Append(Format, I + 1, E - I - 1);
							I = E + 1;
							continue;
						}
					case 'y': R.Append(N <= 2 ? (T.Year % 100).ToString("00") : T.Year.ToString("0000")); break;
					case 'm':
						if (LastWasHour && N <= 2) R.Append(N == 1 ? T.Minute.ToString() : T.Minute.ToString("00"));
						else if (N == 1) R.Append(T.Month);
						else if (N == 2) R.Append(T.Month.ToString("00"));
						else if (N == 3) R.Append(F.ShortMonthNames[T.Month - 1]);
						else R.Append(F.LongMonthNames[T.Month - 1]);
						break;
					case 'd':
						if (N == 1) R.Append(T.Day);
						else if (N == 2) R.Append(T.Day.ToString("00"));
						else if (N == 3) R.Append(F.ShortDayNames[(int)T.DayOfWeek]);
						else if (N == 4) R.Append(F.LongDayNames[(int)T.DayOfWeek]);
						else if (N == 5) R.Append(FormatDateTime(F.ShortDateFormat, D, F));
						else R.Append(FormatDateTime(F.LongDateFormat, D, F));
						break;
					case 'h':
						{
							int H = T.Hour;
							if (AmPm) { H %= 12; if (H == 0) H = 12; }
							R.Append(N == 1 ? H.ToString() : H.ToString("00"));
							LastWasHour = true; I += N; continue;
						}
					case 'n': R.Append(N == 1 ? T.Minute.ToString() : T.Minute.ToString("00")); break;
					case 's': R.Append(N == 1 ? T.Second.ToString() : T.Second.ToString("00")); break;
					case 'z': R.Append(N == 1 ? T.Millisecond.ToString() : T.Millisecond.ToString("000")); break;
					case 't': R.Append(FormatDateTime(N == 1 ? F.ShortTimeFormat : F.LongTimeFormat, D, F)); break;
					case 'c':
						R.Append(FormatDateTime(F.ShortDateFormat, D, F));
						if (T.TimeOfDay.Ticks != 0) R.Append(' ').Append(FormatDateTime(F.LongTimeFormat, D, F));
						break;
					case 'a':
						if (string.Compare(Format, I, "am/pm", 0, 5, StringComparison.OrdinalIgnoreCase) == 0) { R.Append(T.Hour < 12 ? Format.Substring(I, 2) : Format.Substring(I + 3, 2)); I += 5; continue; }
						if (string.Compare(Format, I, "a/p", 0, 3, StringComparison.OrdinalIgnoreCase) == 0) { R.Append(T.Hour < 12 ? Format[I] : Format[I + 2]); I += 3; continue; }
						if (string.Compare(Format, I, "ampm", 0, 4, StringComparison.OrdinalIgnoreCase) == 0) { R.Append(T.Hour < 12 ? F.TimeAMString : F.TimePMString); I += 4; continue; }
						R.Append(C); break;
					case '/': R.Append(F.DateSeparator); break;
					case ':': R.Append(F.TimeSeparator); break;
					default: R.Append(C, N); break;
				}
				if (char.IsLetter(C)) LastWasHour = false;
				I += N;
			}
			return R.ToString();
		}

		// ---- files ----

		public static bool FileExists(string FileName) { return !string.IsNullOrEmpty(FileName) && File.Exists(FileName); }
		public static bool DirectoryExists(string Directory) { return !string.IsNullOrEmpty(Directory) && global::System.IO.Directory.Exists(Directory); }
		public static bool DeleteFile(string FileName) { try { if (!File.Exists(FileName)) return false; File.Delete(FileName); return true; } catch (Exception) { return false; } }
		public static bool RenameFile(string OldName, string NewName) { try { File.Move(OldName, NewName); return true; } catch (Exception) { return false; } }
		public static bool ForceDirectories(string Dir) { try { global::System.IO.Directory.CreateDirectory(Dir); return true; } catch (Exception) { return false; } }
		public static bool CreateDir(string Dir) { try { global::System.IO.Directory.CreateDirectory(Dir); return true; } catch (Exception) { return false; } }
		public static bool RemoveDir(string Dir) { try { global::System.IO.Directory.Delete(Dir); return true; } catch (Exception) { return false; } }
		public static string GetCurrentDir() { return Environment.CurrentDirectory; }

		static bool IsDelim(char C) { return C == '\\' || C == '/'; }
		static int LastDelimiter(string S, bool WithDrive)
		{
			for (int I = (S ?? "").Length - 1; I >= 0; I--) if (IsDelim(S[I]) || (WithDrive && S[I] == ':')) return I;
			return -1;
		}
		public static string ExtractFilePath(string FileName) { int I = LastDelimiter(FileName, true); return I < 0 ? "" : FileName.Substring(0, I + 1); }
		public static string ExtractFileDir(string FileName)
		{
			int I = LastDelimiter(FileName, true);
			if (I < 0) return "";
			if (I > 0 && IsDelim(FileName[I]) && FileName[I - 1] != ':' && !IsDelim(FileName[I - 1])) return FileName.Substring(0, I);
			return FileName.Substring(0, I + 1);
		}
		public static string ExtractFileName(string FileName) { int I = LastDelimiter(FileName, true); return (FileName ?? "").Substring(I + 1); }
		public static string ExtractFileExt(string FileName)
		{
			string N = ExtractFileName(FileName);
			int I = N.LastIndexOf('.');
			return I < 0 ? "" : N.Substring(I);
		}
		public static string ExtractFileDrive(string FileName)
		{
			if (FileName != null && FileName.Length >= 2 && FileName[1] == ':') return FileName.Substring(0, 2);
			return "";
		}
		public static string ChangeFileExt(string FileName, string Extension)
		{
			string N = ExtractFileName(FileName);
			int I = N.LastIndexOf('.');
			string Base = I < 0 ? FileName : FileName.Substring(0, FileName.Length - N.Length + I);
			return Base + Extension;
		}
		public static string IncludeTrailingPathDelimiter(string S) { S = S ?? ""; return S.Length > 0 && IsDelim(S[S.Length - 1]) ? S : S + PathDelim; }
		public static string IncludeTrailingBackslash(string S) { return IncludeTrailingPathDelimiter(S); }
		public static string ExcludeTrailingPathDelimiter(string S) { S = S ?? ""; return S.Length > 0 && IsDelim(S[S.Length - 1]) ? S.Substring(0, S.Length - 1) : S; }
		public static string ExcludeTrailingBackslash(string S) { return ExcludeTrailingPathDelimiter(S); }
		public static string ExpandFileName(string FileName) { return Path.GetFullPath(FileName); }

		/// <summary>DOS date-time of a file time (as FileAge/TSearchRec.Time hold).</summary>
		public static int DateTimeToFileDate(DateTime T)
		{
			if (T.Year < 1980) return 0;
			return ((T.Year - 1980) << 25) | (T.Month << 21) | (T.Day << 16) | (T.Hour << 11) | (T.Minute << 5) | (T.Second >> 1);
		}
		public static TDateTime FileDateToDateTime(int FileDate)
		{
			int Date = (int)((uint)FileDate >> 16), Time = FileDate & 0xFFFF;
			return new TDateTime(new DateTime((Date >> 9) + 1980, (Date >> 5) & 15, Date & 31, Time >> 11, (Time >> 5) & 63, (Time & 31) * 2));
		}
		public static int FileAge(string FileName) { return File.Exists(FileName) ? DateTimeToFileDate(File.GetLastWriteTime(FileName)) : -1; }
		public static int FileGetAttr(string FileName)
		{
			if (!File.Exists(FileName) && !global::System.IO.Directory.Exists(FileName)) return -1;
			return AttrOf(File.GetAttributes(FileName));
		}
		static int AttrOf(FileAttributes A)
		{
			int R = 0;
			if ((A & FileAttributes.ReadOnly) != 0) R |= faReadOnly;
			if ((A & FileAttributes.Hidden) != 0) R |= faHidden;
			if ((A & FileAttributes.System) != 0) R |= faSysFile;
			if ((A & FileAttributes.Directory) != 0) R |= faDirectory;
			if ((A & FileAttributes.Archive) != 0 || R == 0) R |= faArchive;
			return R;
		}

		/// <summary>A new file (a stream; nil when it cannot be created).</summary>
		public static FileStream FileCreate(string FileName) { try { return new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read); } catch (Exception) { return null; } }
		/// <summary>An existing file opened with fmOpen*/fmShare* Mode (nil when it cannot be opened).</summary>
		public static FileStream FileOpen(string FileName, int Mode)
		{
			FileAccess A = (Mode & 3) == fmOpenWrite ? FileAccess.Write : (Mode & 3) == fmOpenReadWrite ? FileAccess.ReadWrite : FileAccess.Read;
			try { return new FileStream(FileName, FileMode.Open, A, FileShare.ReadWrite); } catch (Exception) { return null; }
		}
		public static void FileClose(FileStream Handle) { if (Handle != null) Handle.Dispose(); }

		/// <summary>FindFirst: 0 and the first match in F, else an error code (18 = no more files).</summary>
		public static int FindFirst(string Path, int Attr, ref Elrevia.Vcl.TSearchRec F)
		{
			string Dir = ExtractFilePath(Path);
			string Pattern = ExtractFileName(Path);
			if (Dir == "") Dir = ".";
			if (!global::System.IO.Directory.Exists(Dir)) return 3;
			var Infos = new List<FileSystemInfo>();
			foreach (var Info in new DirectoryInfo(Dir).GetFileSystemInfos(Pattern == "" ? "*" : Pattern))
			{
				bool IsDir = (Info.Attributes & FileAttributes.Directory) != 0;
				if (IsDir && (Attr & faDirectory) == 0) continue;
				Infos.Add(Info);
			}
			F.ExcludeAttr = ~Attr & (faHidden | faSysFile | faDirectory);
			F.FEnum = Infos.GetEnumerator();
			F.FPattern = Path;
			return FindNext(ref F);
		}
		public static int FindNext(ref Elrevia.Vcl.TSearchRec F)
		{
			if (F.FEnum == null || !F.FEnum.MoveNext()) return 18;
			FileSystemInfo I = F.FEnum.Current;
			F.FindData = I;
			F.Name = I.Name;
			F.Attr = AttrOf(I.Attributes);
			F.Size = I is FileInfo ? ((FileInfo)I).Length : 0;
			F.Time = DateTimeToFileDate(I.LastWriteTime);
			return 0;
		}
		public static void FindClose(ref Elrevia.Vcl.TSearchRec F) { F.FEnum = null; }

		// ---- misc ----

		/// <summary>Frees the object (Dispose) and sets the variable to nil.</summary>
		public static void FreeAndNil<T>(ref T Obj) where T : class
		{
			T O = Obj;
			Obj = null;
			Elrevia.Delphi.TObjectHelper.Free(O);
		}

		public static void Abort() { throw new Elrevia.Vcl.EAbort(); }
		public static void Sleep(int Milliseconds) { global::System.Threading.Thread.Sleep(Milliseconds); }
		public static void Beep() { }

		/// <summary>Whether the object implements the interface (given by type handle), giving it.</summary>
		public static bool Supports(object Instance, RuntimeTypeHandle IID, out object Intf)
		{
			Type T = Type.GetTypeFromHandle(IID);
			Intf = Instance != null && T.IsInstanceOfType(Instance) ? Instance : null;
			return Intf != null;
		}
		public static bool Supports(object Instance, RuntimeTypeHandle IID) { object I; return Supports(Instance, IID, out I); }
		public static bool Supports(object Instance, Type IID) { return Instance != null && IID.IsInstanceOfType(Instance); }

		public static string GUIDToString(Guid G) { return G.ToString("B").ToUpperInvariant(); }
		public static Guid StringToGUID(string S) { return new Guid(S); }
		public static Guid CreateGUID() { return Guid.NewGuid(); }
		public static int CreateGUID(out Guid G) { G = Guid.NewGuid(); return 0; }
		public static string GetEnvironmentVariable(string Name) { return Environment.GetEnvironmentVariable(Name) ?? ""; }
		public static string SysErrorMessage(int ErrorCode) { return new global::System.ComponentModel.Win32Exception(ErrorCode).Message; }
		public static void __initializer() { }
	}
}

namespace Elrevia.Vcl
{
	/// <summary>Delphi's Exception constructors (CreateFmt, CreateHelp...) for a given exception class (class reference or Type).</summary>
	public static partial class ExceptionHelper
	{
		static Exception Create(object AClass, string Msg)
		{
			Type T = AClass as Type ?? (AClass is Elrevia.Delphi.ObjectClassRef ? ((Elrevia.Delphi.ObjectClassRef)AClass).InstanceType : null) ?? typeof(Exception);
			return (Exception)Activator.CreateInstance(T, Msg);
		}
		public static Exception CreateFmt(object AClass, string Msg, params object[] Args) { return Create(AClass, Elrevia.Vcl.Units.SysUtils.Format(Msg, Args)); }
		public static Exception CreateHelp(object AClass, string Msg, int AHelpContext) { Exception E = Create(AClass, Msg); E.Data["HelpContext"] = AHelpContext; return E; }
		public static Exception CreateFmtHelp(object AClass, string Msg, object[] Args, int AHelpContext) { return CreateHelp(AClass, Elrevia.Vcl.Units.SysUtils.Format(Msg, Args), AHelpContext); }
		public static Exception CreateRes(object AClass, string Msg) { return Create(AClass, Msg); }
		public static Exception CreateResFmt(object AClass, string Msg, params object[] Args) { return CreateFmt(AClass, Msg, Args); }
	}
}
