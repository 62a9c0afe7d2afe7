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

		private TShowZero FShowZero;
		private TShowThousandOptions FShowThousand;
		private readonly string FSuffix;
		private readonly bool FNegativeInBrackets;
		private TDecimalSeparator FDecimalSeparator;
		private int FMinDecimals, FMaxDecimals;
		private bool FChangeSign;

		public TFormatFloat(TShowZero ShowZero, TShowThousandOptions ShowThousand, string Suffix, bool NegativeInBrackets = false, TDecimalSeparator DecimalSeparator = TDecimalSeparator.dsDefault, int MinDecimals = 0, int MaxDecimals = 0, FloatFormatKind Kind = FloatFormatKind.ffNumber)
		{
			FShowZero = ShowZero; FShowThousand = ShowThousand; FSuffix = Suffix ?? ""; FNegativeInBrackets = NegativeInBrackets;
			FDecimalSeparator = DecimalSeparator; FMinDecimals = MinDecimals; FMaxDecimals = MaxDecimals;
		}

		public string Format(double Value)
		{
			return TCyveviaFormatting.FormatNumberExt(FChangeSign ? -Value : Value, true, FShowZero, FDecimalSeparator, FMinDecimals, FMaxDecimals, FShowThousand, FSuffix, FNegativeInBrackets);
		}

		/// <summary>A format with only a suffix (zeros shown, no thousands separator, no decimals), its settings then set one by one.</summary>
		public TFormatFloat(string Suffix) : this(TShowZero.szShowZero, TShowThousandOptions.stoNone, Suffix) { }

		public TShowZero ShowZero { get { return FShowZero; } set { FShowZero = value; } }
		public TShowThousandOptions ShowThousandOptions { get { return FShowThousand; } set { FShowThousand = value; } }
		/// <summary>A thousands separator of the user's own (empty: the one ShowThousandOptions gives).</summary>
		public string ShowThousandCustom { get; set; }
		/// <summary>Prints the value with its sign changed.</summary>
		public bool ChangeSign { get { return FChangeSign; } set { FChangeSign = value; } }
		public TDecimalSeparator DecSeparator { get { return FDecimalSeparator; } set { FDecimalSeparator = value; } }
		public int MinDec { get { return FMinDecimals; } set { FMinDecimals = value; } }
		public int MaxDec { get { return FMaxDecimals; } set { FMaxDecimals = value; } }

		public void Free() { }
	}
}
