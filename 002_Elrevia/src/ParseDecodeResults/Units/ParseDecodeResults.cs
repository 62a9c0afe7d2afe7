/*
 * Turns the text fields of a DecodeResults from a TruCheckControl into one TParsedDecodeResults
 * record. GetParsedDecodeResults is the entry point: it prepares the shared FloatFormat, builds a
 * base record from the control, keeps the raw strings in OriginalText, then runs one Parse routine
 * per field, each writing into the same record by ref. The text parsers split their input into
 * lines with a TStringList, match lines against fixed prefixes, and consume numbers piece by
 * piece. When text differs from the expected layout, SanityCheck shows a message and parsing
 * continues. Every StrToFloat call here relies on FloatFormat having been set by
 * GetParsedDecodeResults first.
 */
using ParseDecodeResults.Units;
using TruCheckUSB;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl;
using DecodeResultTypes;
using TruCheckRemote;
using Dialogs = Elrevia.Vcl.Units.Dialogs;
using SysUtils = Elrevia.Vcl.Units.SysUtils;
using DelphiSystem = Elrevia.Delphi.Units.System;

/// Convert TruCheckControl.DecodeResults to our own version of same

namespace ParseDecodeResults.Units
{
	public sealed partial class ParseDecodeResults
	{
		#region assembly

		/// <summary>
		/// Shared by every StrToFloat in this class. At the start of each GetParsedDecodeResults
		/// call it is reloaded from locale settings and given '.' as its decimal separator.
		/// </summary>
		internal static TFormatSettings FloatFormat;

		static ParseDecodeResults()
		{
			RuntimeHelpers.RunClassConstructor(typeof (ParseDecodeResults).TypeHandle);
			FloatFormat.__Initialize__();
			RuntimeHelpers.RunClassConstructor(typeof(DelphiSystem).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(DecodeResultTypes.Units.DecodeResultTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
			Initialization();
		}

		/// <summary>
		/// Ordinal, case-sensitive comparison that treats null as "", so null and "" are equal.
		/// </summary>
		private static bool StrEquals(string A, string B)
		{
			return string.Equals(A ?? "", B ?? "", StringComparison.Ordinal);
		}

		/// <summary>
		/// 1-based substring in the style of Delphi's Copy. An Index below 1 is raised to 1, an
		/// Index past the end or a Count of zero or less gives "", and Count is clipped to the rest
		/// of the string, so int.MaxValue means "to the end". Example: CopyStr("16x16", 3,
		/// int.MaxValue) clips Count to 3 and returns "x16".
		/// </summary>
		private static string CopyStr(string S, int Index, int Count)
		{
			if (S == null)
			{
				return "";
			}
			if (Index < 1)
			{
				Index = 1;
			}
			if (Index > S.Length || Count <= 0)
			{
				return "";
			}
			if (Count > S.Length - Index + 1)
			{
				Count = S.Length - Index + 1;
			}
			return S.Substring(Index - 1, Count);
		}

		/// <summary>
		/// CharSet is a 256-bit bitmap. Ch &gt;&gt; 3 selects the byte and Ch &amp; 7 the bit
		/// within it, so '0' (48) is bit 0 of byte 6. The array must cover every byte value that
		/// can be looked up.
		/// </summary>
		private static bool InCharSet(byte[] CharSet, byte Ch)
		{
			return (CharSet[Ch >> 3] & (1 << (Ch & 7))) != 0;
		}

		private static TGenCharacteristicLine MakeGenCharacteristicLine(string PrefixString, TGenCharacteristicType GCType)
		{
			TGenCharacteristicLine @Line = new TGenCharacteristicLine();
			@Line.PrefixString = PrefixString;
			@Line.GCType = GCType;
			return @Line;
		}

		/// <summary>
		/// Returns whether Actual equals Expected exactly. A mismatch only shows a message and
		/// returns false, so callers keep going whether or not they use the result.
		/// </summary>
		internal static bool SanityCheck(string Func, string Actual, string Expected)
		{
			bool Result = StrEquals(Expected, Actual);
			if (!Result)
			{
				Dialogs.ShowMessageFmt(@"%s: parser expected ""%s"", found ""%s""", new object[] { Func, Expected, Actual });
			}
			return Result;
		}

		/// <summary>
		/// Skips leading characters outside ValidChars, collects the first run of valid ones, and
		/// stops at the next invalid character. S is left holding the text from that character on.
		/// Example with digits valid: " 12ab" returns "12" and leaves "ab". If no valid character
		/// occurs, the result is "" and S becomes "".
		/// </summary>
		internal static string ParseStringItem(ref string S, byte[] ValidChars)
		{
			string Result = @"";
			int @Len = S == null ? 0 : S.Length;
			int @i = 1;
			while (@i <= @Len)
			{
				char @Ch = S[(@i-1)];
				if (InCharSet(ValidChars, (byte) @Ch))
				{
					Result = Result + @Ch;
				}
				else
				{
					if (!StrEquals(Result, @""))
					{
						break;
					}
				}
				@i = @i + 1;
			}
			S = CopyStr(S, @i, int.MaxValue);
			return Result;
		}

		/// <summary>
		/// Only the first character decides the grade: A to D map to 4 down to 1, and anything else
		/// gives 0. A value other than exactly "F" also shows a mismatch message. Null or empty
		/// gives 0 silently.
		/// </summary>
		internal static double StrToISO16022Grade(string S)
		{
			double Result = 0;
			if (!string.IsNullOrEmpty(S))
			{
				switch (S[0])
				{
					case 'A':
						Result = 4;
						break;
					case 'B':
						Result = 3;
						break;
					case 'C':
						Result = 2;
						break;
					case 'D':
						Result = 1;
						break;
					default:
						SanityCheck(@"StrToISO16022Grade", S, @"F");
						break;
				}
			}
			return Result;
		}

		internal static void ParseAS9132Grade(ref TParsedDecodeResults P, string as9132Grade)
		{
			// True only for exactly "PASS" in that case. Null and any other text give false.
			P.AS9132Grade = StrEquals(as9132Grade, "PASS");
		}

		/// <summary>
		/// FindGenCharacteristicItem takes the first entry whose prefix starts the line, so the
		/// order matters if one prefix begins another. Some prefixes end with a colon, others with
		/// "is" or "=".
		/// </summary>
		internal static readonly TGenCharacteristicLine[] GenCharacteristicItems = {
			MakeGenCharacteristicLine(@"Matrix Size:", TGenCharacteristicType.MatrixSize),
			MakeGenCharacteristicLine(@"Horizontal BWG:", TGenCharacteristicType.HorizontalBWG),
			MakeGenCharacteristicLine(@"Vertical BWG:", TGenCharacteristicType.VerticalBWG),
			MakeGenCharacteristicLine(@"Encoded characters:", TGenCharacteristicType.EncodedCharacters),
			MakeGenCharacteristicLine(@"Total Codewords:", TGenCharacteristicType.TotalCodewords),
			MakeGenCharacteristicLine(@"Data Codewords:", TGenCharacteristicType.DataCodewords),
			MakeGenCharacteristicLine(@"Error Correction Budget:", TGenCharacteristicType.ErrorCorrectionBudget),
			MakeGenCharacteristicLine(@"Errors Corrected:", TGenCharacteristicType.ErrorsCorrected),
			MakeGenCharacteristicLine(@"Error Capacity Used:", TGenCharacteristicType.ErrorCapacityUsed),
			MakeGenCharacteristicLine(@"Error Correction Type:", TGenCharacteristicType.ErrorCorrectionType),
			MakeGenCharacteristicLine(@"Image is", TGenCharacteristicType.ImageIs),
			MakeGenCharacteristicLine(@"Nominal X Dim =", TGenCharacteristicType.NominalXDim),
			MakeGenCharacteristicLine(@"Contrast Uniformity:", TGenCharacteristicType.ContrastUniformity),
			MakeGenCharacteristicLine(@"MRD:", TGenCharacteristicType.MinReflectanceDiff)
		};

		/// <summary>
		/// Returned when no prefix matches, which makes ParseGenCharacteristic take its default
		/// branch.
		/// </summary>
		internal static TGenCharacteristicLine GenCharacteristicNoItem = MakeGenCharacteristicLine(@"", TGenCharacteristicType.NoItem);
		#endregion
		internal static void ParseGS1Items(TStringList L, ref int I, ref TParsedDecodeResults P)
		{
			SanityCheck(@"ParseGS1Items", L.get_Strings(I), @" ");
			I++;

			while (I < L.Count && !StrEquals(SysUtils.Trim(L.get_Strings(I)), @""))
			{
				I++;
			}
		}

		/// <summary>
		/// The handlers share the index i with this loop: each recognised header is consumed here,
		/// and its handler or the branch itself consumes the lines that follow. Input with fewer
		/// than 4 lines only sets ASCIIValues to an empty array, and nothing else is parsed.
		/// </summary>
		internal static void ParseDataDetail(ref TParsedDecodeResults P, string dataDetail)
		{
			TStringList @L = new TStringList();
			@L.Text = dataDetail;
			int @i = 0;
			if (@L.Count < 4)
			{
				P.ASCIIValues = new char[0];
				@L.Free();
			}
			else
			{
				while (!(@i >= @L.Count))
				{
					string @S = @L.get_Strings(@i);
					@i++;
					if (StrEquals(@S, "Data:"))
					{
						// The line after "Data:" is the decoded data and is skipped by the
						// increment that follows.
						P.Code = @L.get_Strings(@i);
						@i++;
					}
					else
					if (DelphiSystem.Pos(@"GS1 Data Format:", @S) == 1)
					{
						ParseGS1Items(@L, ref @i, ref P);
					}
					else
					if (StrEquals(@S, "ASCII Values:"))
					{
						ParseASCIIValues(@L, ref @i, ref P);
					}
					else
					if (StrEquals(@S, "Data Matrix Codewords:"))
					{
						ParseCodewords(ref @i, ref P, @L);
					}
					else
					if (StrEquals(@S, "Data Matrix Uncorrected Codewords:"))
					{
						ParseCodewords(ref @i, ref P, @L);
					}
					else
					if (StrEquals(@S, "<F1> Required at beginning of data"))
					{
						// This note and the three below each skip the header and one following
						// line.
						@i++;
					}
					else
					if (StrEquals(@S, "Warning: <GS> encoded instead of <F1>"))
					{
						@i++;
					}
					else
					if (StrEquals(@S, "Note: Symbol NOT decoded per ISO15415"))
					{
						@i++;
					}
					else
					if (StrEquals(@S, "Note: Symbol FAILED on ECC"))
					{
						@i++;
					}
					else
					{
						// Any unrecognised line must be blank after trimming; otherwise a mismatch
						// message is shown.
						SanityCheck(@"ParseDataDetail", SysUtils.Trim(@S), @"");
					}
				}
				@L.Free();
			}
		}

		/// <summary>
		/// AnsiPos returning 1 means the prefix starts the line. Value gets everything after the
		/// prefix, including any leading space: "Matrix Size: 16x16 (Data: 14x14)" gives the
		/// 12-character prefix and Value " 16x16 (Data: 14x14)". With no match, Value stays "".
		/// </summary>
		internal static TGenCharacteristicLine FindGenCharacteristicItem(string S, ref string Value)
		{
			TGenCharacteristicLine Result = GenCharacteristicNoItem;
			Value = "";
			for (int @i = 0; @i < GenCharacteristicItems.Length; @i++)
			{
				int @P = SysUtils.AnsiPos(GenCharacteristicItems[(@i)].PrefixString, S);
				if (@P == 1)
				{
					Result = GenCharacteristicItems[(@i)];
					Value = CopyStr(S, (GenCharacteristicItems[(@i)].PrefixString.Length + 1), int.MaxValue);
					break;
				}
			}
			return Result;
		}

		internal static void ParseGenCharacteristic(ref TParsedDecodeResults P, string genCharacteristic)
		{
			string @Value = null;
			TStringList @L = new TStringList();
			@L.Text = genCharacteristic;
			int @Count = @L.Count;
			// Lines are trimmed before matching, so indentation does not matter, and blank lines
			// are skipped.
			for (int @i = 0; @i < @Count; @i++)
			{
				string @S = SysUtils.Trim(@L.get_Strings(@i));
				if (!StrEquals(@S, ""))
				{
					TGenCharacteristicLine @GCItem = FindGenCharacteristicItem(@S, ref @Value);
					switch (@GCItem.GCType)
					{
						case TGenCharacteristicType.MatrixSize:
							// The checks expect Value to read "x16 (Data: 14x14)" after the first
							// number, " (Data: 14x14)" after the second and ")" at the end. Each
							// CopyStr drops the separator just checked: 1 character for "x" and 7
							// for " (Data:".
							P.GeneralCharacteristics.MatrixSize[0] = ParseInteger(ref @Value);
							SanityCheck(@"ParseGenCharacteristic (1)", @Value[0].ToString(), "x");
							@Value = CopyStr(@Value, 2, int.MaxValue);
							P.GeneralCharacteristics.MatrixSize[1] = ParseInteger(ref @Value);
							SanityCheck(@"ParseGenCharacteristic (2)", CopyStr(@Value, 1, 7), " (Data:");
							@Value = CopyStr(@Value, 8, int.MaxValue);
							P.GeneralCharacteristics.DataSize[0] = ParseInteger(ref @Value);
							SanityCheck(@"ParseGenCharacteristic (3)", @Value[0].ToString(), "x");
							@Value = CopyStr(@Value, 2, int.MaxValue);
							P.GeneralCharacteristics.DataSize[1] = ParseInteger(ref @Value);
							SanityCheck(@"ParseGenCharacteristic (4)", @Value, ")");
							break;
						case TGenCharacteristicType.HorizontalBWG:
							// The reading is a percentage stored as a fraction, so 12 becomes
							// 0.12. The same applies to VerticalBWG.
							P.GeneralCharacteristics.HorizontalBWG = SysUtils.StrToFloat(ParseFloat(@Value), FloatFormat) / 100;
							break;
						case TGenCharacteristicType.VerticalBWG:
							P.GeneralCharacteristics.VerticalBWG = SysUtils.StrToFloat(ParseFloat(@Value), FloatFormat) / 100;
							break;
						case TGenCharacteristicType.EncodedCharacters:
							P.GeneralCharacteristics.EncodedCharacters = ParseInteger(ref @Value);
							break;
						case TGenCharacteristicType.TotalCodewords:
							P.GeneralCharacteristics.TotalCodewords = ParseInteger(ref @Value);
							break;
						case TGenCharacteristicType.DataCodewords:
							P.GeneralCharacteristics.DataCodewords = ParseInteger(ref @Value);
							break;
						case TGenCharacteristicType.ErrorCorrectionBudget:
							P.GeneralCharacteristics.ErrorCorrectionBudget = ParseInteger(ref @Value);
							break;
						case TGenCharacteristicType.ErrorsCorrected:
							P.GeneralCharacteristics.ErrorsCorrected = ParseInteger(ref @Value);
							break;
						case TGenCharacteristicType.ErrorCapacityUsed:
							P.GeneralCharacteristics.ErrorCapacityUsed = ParseInteger(ref @Value);
							break;
						case TGenCharacteristicType.ErrorCorrectionType:
							P.GeneralCharacteristics.ErrorCorrectionType = @Value;
							break;
						case TGenCharacteristicType.ImageIs:
							// True when "Black on white" appears anywhere in the value; any other
							// wording gives false.
							P.GeneralCharacteristics.ImageIsBlackOnWhite = DelphiSystem.Pos("Black on white", @Value) > 0;
							break;
						case TGenCharacteristicType.NominalXDim:
							P.GeneralCharacteristics.NominalXDim = SysUtils.StrToFloat(ParseFloat(@Value), FloatFormat);
							break;
						case TGenCharacteristicType.ContrastUniformity:
							// The expected layout is "N at module(x,y)". N is stored as N / 100,
							// and x and y are the module position. CopyStr(Value, 12, ...) drops
							// the 11 characters of " at module(".
							P.GeneralCharacteristics.ContrastUniformityVal = ParseInteger(ref @Value) / 100.0;
							SanityCheck(@"ParseGenCharacteristic (5)", CopyStr(@Value, 1, 11), " at module(");
							@Value = CopyStr(@Value, 12, int.MaxValue);
							P.GeneralCharacteristics.ContrastUniformityPos[0] = ParseInteger(ref @Value);
							SanityCheck(@"ParseGenCharacteristic (6)", @Value[0].ToString(), ",");
							@Value = CopyStr(@Value, 2, int.MaxValue);
							P.GeneralCharacteristics.ContrastUniformityPos[1] = ParseInteger(ref @Value);
							SanityCheck(@"ParseGenCharacteristic (7)", @Value, ")");
							break;
						case TGenCharacteristicType.MinReflectanceDiff:
							// The expected layout is "N% (U% - L%)". Each percentage is divided by
							// 100, and the CopyStr offsets skip the 3, 4 and 2 characters of "%
							// (", "% - " and "%)".
							P.GeneralCharacteristics.MinReflectanceDiffVal = ParseInteger(ref @Value) / 100.0;
							SanityCheck(@"ParseGenCharacteristic (8)", CopyStr(@Value, 1, 3), "% (");
							@Value = CopyStr(@Value, 4, int.MaxValue);
							P.GeneralCharacteristics.MinReflectanceDiffUpper = ParseInteger(ref @Value) / 100.0;
							SanityCheck(@"ParseGenCharacteristic (9)", CopyStr(@Value, 1, 4), "% - ");
							@Value = CopyStr(@Value, 5, int.MaxValue);
							P.GeneralCharacteristics.MinReflectanceDiffLower = ParseInteger(ref @Value) / 100.0;
							SanityCheck(@"ParseGenCharacteristic (10)", CopyStr(@Value, 1, 2), "%)");
							break;
						default:
							// Reached for lines that matched no prefix, so Value is "" here and
							// GCType is NoItem.
							Dialogs.ShowMessageFmt("Unknown GenCharacteristic type %d in line %d (%s, %s)", new object[] { (sbyte) (byte)@GCItem.GCType, @i, @S, @Value });
							break;
					}
				}
			}
			@L.Free();
		}

		internal static void ParseISO15415Grade(ref TParsedDecodeResults P, string iso15415Grade)
		{
			// The three characters after the first "(" are read as the grade, so "B (3.0)" gives
			// 3.0. Text without "(" gives 0.
			int @Idx = DelphiSystem.Pos("(", iso15415Grade);
			if (@Idx > 0)
			{
				P.Grade = SysUtils.StrToFloat(CopyStr(iso15415Grade, @Idx + 1, 3), FloatFormat);
			}
			else
				P.Grade = 0;
		}

		internal static void ParseISO16022Grade(ref TParsedDecodeResults P, string iso16022Grade)
		{
			P.ISO16022Grade = StrToISO16022Grade(iso16022Grade);
		}

		/// <summary>
		/// This routine and ParseMil130QualityGrade leave P unchanged. Those grades are kept only
		/// as text in OriginalText.
		/// </summary>
		internal static void ParseMil130FormatGrade(ref TParsedDecodeResults P, string mil130FormatGrade)
		{
		}

		internal static void ParseMil130QualityGrade(ref TParsedDecodeResults P, string mil130QualityGrade)
		{
		}

		/// <summary>
		/// Fills the fields that come from the control rather than from the decode text. Lighting
		/// codes 0 to 3 give a 45 illumination angle and 8 or 9 give 0; any other code leaves
		/// IllumAngle at its initialised value.
		/// </summary>
		public static TParsedDecodeResults GetBlankDecodeResults([In] TruCheckControl TCC)
		{
			TParsedDecodeResults Result = new TParsedDecodeResults();
			Result.__Initialize__();
			Result.ReaderInfo.SerialNum = TCC.ImagerSerialNumber;
			Result.ReaderInfo.LastCal = "";
			Result.VersionInfo.ComponentVersion = TCC.ProductVersion;
			Result.VersionInfo.WrapperVersion = Application.ProductVersion;

			switch ((int) TCC.GetLighting())
			{
				case 0:
				case 1:
				case 2:
				case 3:
					Result.ReaderInfo.IllumAngle = 45;
					break;
				case 8:
				case 9:
					Result.ReaderInfo.IllumAngle = 0;
					break;
			}

			Result.ReaderInfo.Wavelength = TCC.GetSystemSettings().wavelength;
			// The aperture setting is an integer string scaled by 2.5 and rounded, so "4" gives
			// 10.
			Result.Aperture = (int) Convert.ToDouble(Math.Round(SysUtils.StrToInt(TCC.GetSystemSettings().txtImgAper) * 2.5));

			return Result;
		}

		public static TParsedDecodeResults GetParsedDecodeResults([In] DecodeResults R, [In] TruCheckControl TCC)
		{
			TParsedDecodeResults Result = new TParsedDecodeResults();
			// This runs before any parser because their StrToFloat calls read FloatFormat. Forcing
			// '.' lets a reading such as "12.5" parse whatever the locale's decimal separator is.
			SysUtils.GetLocaleFormatSettings(0, ref FloatFormat);
			FloatFormat.DecimalSeparator = @".";
			// Replaces the record created above with one already holding the reader and version
			// details. The Parse calls below then add to it in place.
			Result = GetBlankDecodeResults(TCC);
			Result.OriginalText.genCharacteristic = R.genCharacteristic;
			Result.OriginalText.advancedDetail = R.advancedDetail;
			Result.OriginalText.as9132Grade = R.as9132Grade;
			Result.OriginalText.dataDetail = R.dataDetail;
			Result.OriginalText.iso15415Grade = R.iso15415Grade;
			Result.OriginalText.iso16022Grade = R.iso16022Grade;
			Result.OriginalText.mil130FormatGrade = R.mil130FormatGrade;
			Result.OriginalText.mil130QualityGrade = R.mil130QualityGrade;
			Result.OriginalText.printQualityParam = R.printQualityParam;
			ParseGenCharacteristic(ref Result, R.genCharacteristic);
			ParseAdvancedDetail(ref Result, R.advancedDetail);
			ParseAS9132Grade(ref Result, R.as9132Grade);
			ParseDataDetail(ref Result, R.dataDetail);
			ParseISO15415Grade(ref Result, R.iso15415Grade);
			ParseISO16022Grade(ref Result, R.iso16022Grade);
			ParseMil130FormatGrade(ref Result, R.mil130FormatGrade);
			ParseMil130QualityGrade(ref Result, R.mil130QualityGrade);
			ParsePrintQualityParam(ref Result, R.printQualityParam);

			// When the aperture setting produced 0, it is derived from NominalXDim instead: 10 ×
			// 0.8 rounds to 8.
			if (Result.Aperture == 0) {
				Result.Aperture = (int)Convert.ToDouble(Math.Round(Result.GeneralCharacteristics.NominalXDim * 0.8));
			}

			return Result;
		}

		public static void Initialization()
		{
		}
	}
}
