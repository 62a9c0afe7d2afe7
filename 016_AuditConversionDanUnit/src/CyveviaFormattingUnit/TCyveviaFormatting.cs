// CyveviaFormattingUnit (not in the tree): how the report engine formats a number: zeros shown or left blank, the
// thousands separator, the decimal separator and the number of decimals. The translator spelled the values differently
// in each printout; those spellings are aliases of the values here.
using System;
using System.Globalization;
using System.Text;

namespace CyveviaFormattingUnit
{
	public enum TShowZero : byte
	{
		szShowZero, szBlank,
		szVisAlleNuller = szShowZero, SZ_SHOW_ZERO = szShowZero, taYes = szShowZero, szDefault = szShowZero, szAuto = szShowZero, szFloat = szShowZero,
		fsNoShowZero = szBlank, sz_Blank = szBlank, taNo = szBlank, szNotShow = szBlank, szNo = szBlank, NoZero = szBlank, No = szBlank,
		ShowValuesNotEqualZero = szBlank
	}

	public enum TShowThousandOptions : byte
	{
		stoNone, stoThousands, stoThousandsSpace,
		stNo = stoNone,
		fsShowThousand = stoThousands, tsVisNoentusenSkilletegn2 = stoThousands, taAlwaysShow = stoThousands, Always = stoThousands,
		UseThousandAlways = stoThousands, on = stoThousands, stAuto = stoThousands, STO_SHOW_FULL_SEPARATORS = stoThousands,
		sth_Thousands_Sep_Blank = stoThousandsSpace, stoFillWithSpaces = stoThousandsSpace, tsoSpace = stoThousandsSpace
	}

	public enum TDecimalSeparator : byte
	{
		dsDefault, dsComma, dsPeriod,
		Default = dsDefault, DS_PERCENT = dsDefault,
		fsComma = dsComma, Comma = dsComma, dsDotAndComma = dsComma,
		ds_Period = dsPeriod, dsPunktum = dsPeriod, dsPoint = dsPeriod, dspAlwaysDotSeparator = dsPeriod, Space = dsPeriod
	}

	[Elrevia.Delphi.TUnitName("CyveviaFormattingUnit")]
	public static partial class TCyveviaFormatting
	{
		/// <summary>FormatNumberExt with the system's decimal separator: zero shown or left blank, thousands grouped or not.</summary>
		public static string FormatNumber(double Value, bool ShowZero, int MinDecimals, int MaxDecimals, bool ShowThousand, bool NegativeInBrackets)
		{
			return FormatNumberExt(Value, true, ShowZero ? TShowZero.szShowZero : TShowZero.szBlank, TDecimalSeparator.dsDefault, MinDecimals, MaxDecimals,
				ShowThousand ? TShowThousandOptions.stoThousands : TShowThousandOptions.stoNone, "", NegativeInBrackets);
		}

		/// <summary>
		/// Value with MinDecimals..MaxDecimals decimals, the decimal separator (dsDefault: the system's), thousands grouped
		/// (with '.' or ',', the other of the decimal separator, or a space), Suffix appended. A zero gives "" when the
		/// zero is not to be shown; ShowNegative false prints the absolute value; NegativeInBrackets gives "(1.234,00)".
		/// </summary>
		public static string FormatNumberExt(double Value, bool ShowNegative, TShowZero ShowZero, TDecimalSeparator DecimalSeparator, int MinDecimals, int MaxDecimals, TShowThousandOptions ShowThousand, string Suffix, bool NegativeInBrackets)
		{
			if (MaxDecimals < MinDecimals) MaxDecimals = MinDecimals;
			double Rounded = Math.Round(Value, MaxDecimals, MidpointRounding.AwayFromZero);
			if (Rounded == 0 && ShowZero == TShowZero.szBlank) return "";
			bool Negative = Rounded < 0;
			if (!ShowNegative) Negative = false;
			string Dec = DecimalSeparator == TDecimalSeparator.dsComma ? "," : DecimalSeparator == TDecimalSeparator.dsPeriod ? "." : CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			string Digits = Math.Abs(Rounded).ToString("0." + new string('0', MinDecimals) + new string('#', MaxDecimals - MinDecimals), CultureInfo.InvariantCulture);
			string IntPart = Digits, FracPart = "";
			int p = Digits.IndexOf('.');
			if (p >= 0) { IntPart = Digits.Substring(0, p); FracPart = Digits.Substring(p + 1); }
			if (ShowThousand != TShowThousandOptions.stoNone)
			{
				string Sep = ShowThousand == TShowThousandOptions.stoThousandsSpace ? " " : Dec == "," ? "." : ",";
				StringBuilder B = new StringBuilder();
				for (int i = 0; i < IntPart.Length; i++)
				{
					if (i > 0 && (IntPart.Length - i) % 3 == 0) B.Append(Sep);
					B.Append(IntPart[i]);
				}
				IntPart = B.ToString();
			}
			string Result = FracPart.Length > 0 ? IntPart + Dec + FracPart : IntPart;
			if (Negative) Result = NegativeInBrackets ? "(" + Result + ")" : "-" + Result;
			return Result + Suffix;
		}
	}
}
