// FormatListUnit.TFormatFloat (not in the tree): the number format a printout hands to the report engine with a value
// (zeros shown or not, thousands separator, decimals); Format gives the text the engine prints.
using CyveviaFormattingUnit;

namespace FormatListUnit
{
	[Elrevia.Delphi.TUnitName("FormatListUnit")]
	public partial class TFormatFloat
	{
		/// <summary>The kind of number (printed alike).</summary>
		public enum FloatFormatKind { ffNumber, ffZero = ffNumber, Standard = ffNumber }

		private readonly TShowZero FShowZero;
		private readonly TShowThousandOptions FShowThousand;
		private readonly string FSuffix;
		private readonly bool FNegativeInBrackets;
		private readonly TDecimalSeparator FDecimalSeparator;
		private readonly int FMinDecimals, FMaxDecimals;

		public TFormatFloat(TShowZero ShowZero, TShowThousandOptions ShowThousand, string Suffix, bool NegativeInBrackets = false, TDecimalSeparator DecimalSeparator = TDecimalSeparator.dsDefault, int MinDecimals = 0, int MaxDecimals = 0, FloatFormatKind Kind = FloatFormatKind.ffNumber)
		{
			FShowZero = ShowZero; FShowThousand = ShowThousand; FSuffix = Suffix ?? ""; FNegativeInBrackets = NegativeInBrackets;
			FDecimalSeparator = DecimalSeparator; FMinDecimals = MinDecimals; FMaxDecimals = MaxDecimals;
		}

		public string Format(double Value)
		{
			return TCyveviaFormatting.FormatNumberExt(Value, true, FShowZero, FDecimalSeparator, FMinDecimals, FMaxDecimals, FShowThousand, FSuffix, FNegativeInBrackets);
		}

		public void Free() { }
	}
}
