// Replacement of the Delphi VCL-for-.NET Math, StrUtils and DateUtils units (the routines the parts call).
using System;
using System.Globalization;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
	public static partial class Math
	{
		/// <summary>The least / greatest of the values (Delphi's MinIntValue / MaxIntValue functions).</summary>
		public static int MinIntValue(int[] Data) { int R = Data[0]; foreach (int V in Data) if (V < R) R = V; return R; }
		public static int MaxIntValue(int[] Data) { int R = Data[0]; foreach (int V in Data) if (V > R) R = V; return R; }
		public static int IfThen(bool AValue, int ATrue, int AFalse = 0) { return AValue ? ATrue : AFalse; }
		public static long IfThen(bool AValue, long ATrue, long AFalse = 0) { return AValue ? ATrue : AFalse; }
		public static double IfThen(bool AValue, double ATrue, double AFalse = 0) { return AValue ? ATrue : AFalse; }
		public static Currency IfThen(bool AValue, Currency ATrue, Currency AFalse) { return AValue ? ATrue : AFalse; }
		public static int Max(int A, int B) { return A > B ? A : B; }
		public static long Max(long A, long B) { return A > B ? A : B; }
		public static double Max(double A, double B) { return A > B ? A : B; }
		public static int Min(int A, int B) { return A < B ? A : B; }
		public static long Min(long A, long B) { return A < B ? A : B; }
		public static double Min(double A, double B) { return A < B ? A : B; }
		public static bool InRange(int AValue, int AMin, int AMax) { return AValue >= AMin && AValue <= AMax; }
		public static bool InRange(double AValue, double AMin, double AMax) { return AValue >= AMin && AValue <= AMax; }
		public static int EnsureRange(int AValue, int AMin, int AMax) { return AValue < AMin ? AMin : AValue > AMax ? AMax : AValue; }
		public static int Ceil(double X) { return (int)global::System.Math.Ceiling(X); }
		public static int Floor(double X) { return (int)global::System.Math.Floor(X); }
		public static double Power(double Base, double Exponent) { return global::System.Math.Pow(Base, Exponent); }
		public static int Sign(double AValue) { return global::System.Math.Sign(AValue); }
		public static double RoundTo(double AValue, int ADigit)
		{
			double F = global::System.Math.Pow(10, ADigit);
			return global::System.Math.Round(AValue / F, MidpointRounding.AwayFromZero) * F;
		}
		public static double SimpleRoundTo(double AValue, int ADigit = -2) { return RoundTo(AValue, ADigit); }
		public static void __initializer() { }
	}

	public static partial class StrUtils
	{
		public static string IfThen(bool AValue, string ATrue, string AFalse = "") { return AValue ? ATrue : AFalse; }
		public static string LeftStr(string AText, int ACount) { return Elrevia.Delphi.Units.System.Copy(AText, 1, ACount); }
		public static string RightStr(string AText, int ACount)
		{
			if (AText == null || ACount <= 0) return "";
			return ACount >= AText.Length ? AText : AText.Substring(AText.Length - ACount);
		}
		public static string MidStr(string AText, int AStart, int ACount) { return Elrevia.Delphi.Units.System.Copy(AText, AStart, ACount); }
		public static bool AnsiContainsStr(string AText, string ASubText) { return (AText ?? "").IndexOf(ASubText ?? "", StringComparison.CurrentCulture) >= 0; }
		public static bool AnsiContainsText(string AText, string ASubText) { return (AText ?? "").IndexOf(ASubText ?? "", StringComparison.CurrentCultureIgnoreCase) >= 0; }
		public static bool ContainsStr(string AText, string ASubText) { return (AText ?? "").IndexOf(ASubText ?? "", StringComparison.Ordinal) >= 0; }
		public static bool ContainsText(string AText, string ASubText) { return (AText ?? "").IndexOf(ASubText ?? "", StringComparison.OrdinalIgnoreCase) >= 0; }
		public static bool AnsiStartsStr(string ASubText, string AText) { return (AText ?? "").StartsWith(ASubText ?? "", StringComparison.CurrentCulture); }
		public static bool AnsiStartsText(string ASubText, string AText) { return (AText ?? "").StartsWith(ASubText ?? "", StringComparison.CurrentCultureIgnoreCase); }
		public static bool AnsiEndsStr(string ASubText, string AText) { return (AText ?? "").EndsWith(ASubText ?? "", StringComparison.CurrentCulture); }
		public static bool AnsiEndsText(string ASubText, string AText) { return (AText ?? "").EndsWith(ASubText ?? "", StringComparison.CurrentCultureIgnoreCase); }
		public static bool StartsText(string ASubText, string AText) { return (AText ?? "").StartsWith(ASubText ?? "", StringComparison.OrdinalIgnoreCase); }
		public static string ReplaceStr(string AText, string AFromText, string AToText) { return SysUtils.StringReplace(AText, AFromText, AToText, Elrevia.Vcl.TReplaceFlags.rfReplaceAll); }
		public static string AnsiReplaceStr(string AText, string AFromText, string AToText) { return ReplaceStr(AText, AFromText, AToText); }
		public static string ReplaceText(string AText, string AFromText, string AToText) { return SysUtils.StringReplace(AText, AFromText, AToText, Elrevia.Vcl.TReplaceFlags.rfReplaceAll | Elrevia.Vcl.TReplaceFlags.rfIgnoreCase); }
		public static string AnsiReplaceText(string AText, string AFromText, string AToText) { return ReplaceText(AText, AFromText, AToText); }
		public static int IndexText(string AText, params string[] AValues)
		{
			for (int I = 0; I < AValues.Length; I++) if (SysUtils.SameText(AText, AValues[I])) return I;
			return -1;
		}
		public static int AnsiIndexText(string AText, params string[] AValues)
		{
			for (int I = 0; I < AValues.Length; I++) if (SysUtils.AnsiSameText(AText, AValues[I])) return I;
			return -1;
		}
		public static int IndexStr(string AText, params string[] AValues) { return Array.IndexOf(AValues, AText); }
		public static bool MatchText(string AText, params string[] AValues) { return IndexText(AText, AValues) >= 0; }
		/// <summary>1-based position of SubStr in S from Offset, 0 when absent.</summary>
		public static int PosEx(string SubStr, string S, int Offset = 1)
		{
			if (string.IsNullOrEmpty(SubStr) || S == null || Offset < 1 || Offset > S.Length) return 0;
			return S.IndexOf(SubStr, Offset - 1, StringComparison.Ordinal) + 1;
		}
		public static string DupeString(string AText, int ACount) { var R = new global::System.Text.StringBuilder(); for (int I = 0; I < ACount; I++) R.Append(AText); return R.ToString(); }
		public static string ReverseString(string AText) { char[] C = (AText ?? "").ToCharArray(); Array.Reverse(C); return new string(C); }
		public static void __initializer() { }
	}

	public static partial class DateUtils
	{
		public static TDateTime Today() { return new TDateTime(DateTime.Today); }
		public static TDateTime Yesterday() { return new TDateTime(DateTime.Today.AddDays(-1)); }
		public static TDateTime Tomorrow() { return new TDateTime(DateTime.Today.AddDays(1)); }
		public static int YearOf(TDateTime AValue) { return AValue.ToDateTime().Year; }
		public static int MonthOf(TDateTime AValue) { return AValue.ToDateTime().Month; }
		public static int DayOf(TDateTime AValue) { return AValue.ToDateTime().Day; }
		public static TDateTime IncYear(TDateTime AValue, int ANumberOfYears = 1) { return SysUtils.IncMonth(AValue, ANumberOfYears * 12); }
		public static TDateTime IncDay(TDateTime AValue, double ANumberOfDays = 1) { return new TDateTime(AValue.Value + ANumberOfDays); }
		public static TDateTime IncHour(TDateTime AValue, long ANumberOfHours = 1) { return new TDateTime(AValue.Value + ANumberOfHours / 24.0); }
		public static TDateTime IncMinute(TDateTime AValue, long ANumberOfMinutes = 1) { return new TDateTime(AValue.Value + ANumberOfMinutes / 1440.0); }
		public static TDateTime IncSecond(TDateTime AValue, long ANumberOfSeconds = 1) { return new TDateTime(AValue.Value + ANumberOfSeconds / 86400.0); }
		public static long DaysBetween(TDateTime ANow, TDateTime AThen) { return (long)global::System.Math.Truncate(global::System.Math.Abs(ANow.ToDateTime().Ticks - AThen.ToDateTime().Ticks) / (double)TimeSpan.TicksPerDay); }
		public static long MinutesBetween(TDateTime ANow, TDateTime AThen) { return (long)global::System.Math.Truncate(global::System.Math.Abs(ANow.ToDateTime().Ticks - AThen.ToDateTime().Ticks) / (double)TimeSpan.TicksPerMinute); }
		public static long SecondsBetween(TDateTime ANow, TDateTime AThen) { return (long)global::System.Math.Truncate(global::System.Math.Abs(ANow.ToDateTime().Ticks - AThen.ToDateTime().Ticks) / (double)TimeSpan.TicksPerSecond); }
		public static TDateTime StartOfTheYear(TDateTime AValue) { return new TDateTime(new DateTime(YearOf(AValue), 1, 1)); }
		public static TDateTime EndOfTheMonth(TDateTime AValue) { DateTime D = AValue.ToDateTime(); return new TDateTime(new DateTime(D.Year, D.Month, DateTime.DaysInMonth(D.Year, D.Month), 23, 59, 59, 999)); }
		public static int DaysInMonth(TDateTime AValue) { DateTime D = AValue.ToDateTime(); return DateTime.DaysInMonth(D.Year, D.Month); }
		public static void __initializer() { }
	}
}
