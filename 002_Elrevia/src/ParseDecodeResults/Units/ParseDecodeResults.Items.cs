using System;
using DecodeResultTypes;
using Elrevia.Vcl;
using TruCheckUtils.Units;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

namespace ParseDecodeResults.Units
{
	public sealed partial class ParseDecodeResults
	{
		/// <summary>
		/// Takes the first run of digits from S and leaves S holding the rest: " 16x16" gives 16 and
		/// S becomes "x16".
		/// </summary>
		internal static int ParseInteger(ref string S)
		{
			return SysUtils.StrToInt(ParseStringItem(ref S, TruCheckUtils.Units.TruCheckUtils.Digits));
		}

		/// <summary>
		/// The first number in S as text, sign and "." included: " -3.5%" gives "-3.5".
		/// </summary>
		internal static string ParseFloat(string S)
		{
			return ParseStringItem(ref S, TruCheckUtils.Units.TruCheckUtils.FloatChars);
		}

		/// <summary>
		/// Whitespace or comma separated integers on the lines from I up to the next blank line (or
		/// the end); I is left on that blank line.
		/// </summary>
		private static int[] ParseNumberLines(TStringList L, ref int I)
		{
			System.Collections.Generic.List<int> Values = new System.Collections.Generic.List<int>();
			while (I < L.Count && !StrEquals(SysUtils.Trim(L.get_Strings(I)), ""))
			{
				foreach (string Item in L.get_Strings(I).Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
					Values.Add(SysUtils.StrToInt(Item));
				I++;
			}
			return Values.ToArray();
		}

		/// <summary>
		/// The character codes listed after "ASCII Values:", e.g. "72 105" gives "Hi".
		/// </summary>
		internal static void ParseASCIIValues(TStringList L, ref int I, ref TParsedDecodeResults P)
		{
			int[] Values = ParseNumberLines(L, ref I);
			P.ASCIIValues = new char[Values.Length];
			for (int J = 0; J < Values.Length; J++)
				P.ASCIIValues[J] = (char)Values[J];
		}

		/// <summary>
		/// The codewords listed after "Data Matrix Codewords:", each 0..255.
		/// </summary>
		internal static void ParseCodewords(ref int I, ref TParsedDecodeResults P, TStringList L)
		{
			int[] Values = ParseNumberLines(L, ref I);
			P.CodeWords = new byte[Values.Length];
			for (int J = 0; J < Values.Length; J++)
				P.CodeWords[J] = (byte)Values[J];
		}

		/// <summary>
		/// The codeword modulation listed after "Codeword Modulation:", in percent: "80 75" gives
		/// 0.80 and 0.75.
		/// </summary>
		internal static void ParseAdvancedDetail(ref TParsedDecodeResults P, string advancedDetail)
		{
			TStringList @L = new TStringList();
			@L.Text = advancedDetail;
			P.Modulation = new double[0];
			for (int @i = 0; @i < @L.Count; @i++)
			{
				if (StrEquals(SysUtils.Trim(@L.get_Strings(@i)), "Codeword Modulation:"))
				{
					@i++;
					int[] Values = ParseNumberLines(@L, ref @i);
					P.Modulation = new double[Values.Length];
					for (int J = 0; J < Values.Length; J++)
						P.Modulation[J] = Values[J] / 100.0;
				}
			}
			@L.Free();
		}

		/// <summary>
		/// One line per parameter of the DecodeResultTypes.Parameters table: "Name: value% (grade)",
		/// the value where the parameter HasPercent, the grade where it HasGrade, e.g. "SC: 78% (A)",
		/// "MOD: (B)", "RMin: 6%". QZ, TR and CT may stand on several lines, filling their arrays in
		/// order. A name outside the table only warns.
		/// </summary>
		internal static void ParsePrintQualityParam(ref TParsedDecodeResults P, string printQualityParam)
		{
			TStringList @L = new TStringList();
			@L.Text = printQualityParam;
			for (int @i = 0; @i < @L.Count; @i++)
			{
				string @S = SysUtils.Trim(@L.get_Strings(@i));
				int @Colon = Elrevia.Delphi.Units.System.Pos(":", @S);
				if (@Colon == 0)
				{
					SanityCheck(@"ParsePrintQualityParam", @S, @"");
					continue;
				}
				string @Name = CopyStr(@S, 1, @Colon - 1);
				string @Value = CopyStr(@S, @Colon + 1, int.MaxValue);
				TParameters @Param = Array.Find(DecodeResultTypes.Units.DecodeResultTypes.Parameters, X => StrEquals(X.Name, @Name));
				if (@Param.Name == null)
				{
					SanityCheck(@"ParsePrintQualityParam", @Name, @"");
					continue;
				}
				TISO16022ValueAndGrade @VG = new TISO16022ValueAndGrade();
				if (@Param.HasPercent)
					@VG.Value = SysUtils.StrToFloat(ParseFloat(@Value), FloatFormat) / 100;
				if (@Param.HasGrade)
				{
					int @Open = Elrevia.Delphi.Units.System.Pos("(", @Value);
					@VG.Grade = StrToISO16022Grade(@Open > 0 ? CopyStr(@Value, @Open + 1, 1) : "");
				}
				switch (@Name)
				{
					case "UEC": P.ISO16022Parameters.UEC = @VG; break;
					case "SC": P.ISO16022Parameters.SC = @VG; break;
					case "MOD": P.ISO16022Parameters.MOD_ = @VG.Grade; break;
					case "RM": P.ISO16022Parameters.RM = @VG.Grade; break;
					case "ANU": P.ISO16022Parameters.ANU = @VG; break;
					case "GNU": P.ISO16022Parameters.GNU = @VG; break;
					case "FPD": P.ISO16022Parameters.FPD = @VG.Grade; break;
					case "LLS": P.ISO16022Parameters.LLS = @VG.Grade; break;
					case "BLS": P.ISO16022Parameters.BLS = @VG.Grade; break;
					case "QZ": P.ISO16022Parameters.QZ[P.ISO16022Parameters.QZCount++] = @VG.Grade; break;
					case "TR": P.ISO16022Parameters.TR[P.ISO16022Parameters.TRCount++] = @VG; break;
					case "CT": P.ISO16022Parameters.CT[P.ISO16022Parameters.CTCount++] = @VG.Grade; break;
					case "AG": P.ISO16022Parameters.AG = @VG; break;
					case "DC": P.ISO16022Parameters.DC = @VG.Grade; break;
					case "RMin": P.ISO16022Parameters.RMin = @VG.Value; break;
					case "RMax": P.ISO16022Parameters.RMax = @VG.Value; break;
					case "CU": P.GeneralCharacteristics.ContrastUniformityVal = @VG.Value; break;
				}
			}
			@L.Free();
		}
	}
}

namespace DecodeResultTypes
{
	public partial struct TParsedDecodeResults
	{
		/// <summary>
		/// Fills Code, ASCIIValues and CodeWords from the data detail of the original report text.
		/// </summary>
		public void Parse()
		{
			global::ParseDecodeResults.Units.ParseDecodeResults.ParseDataDetail(ref this, OriginalText.dataDetail);
		}
	}
}
