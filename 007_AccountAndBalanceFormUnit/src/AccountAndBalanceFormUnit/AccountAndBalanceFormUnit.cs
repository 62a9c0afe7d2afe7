// Unit-level routines of AccountAndBalanceFormUnit.
using System.Globalization;
using Elrevia.Delphi;

namespace AccountAndBalanceFormUnit.Units
{
	public static partial class AccountAndBalanceFormUnit
	{
		/// <summary>The amount of a balance field as the user typed or the dialog formatted it; 0 when it is no number.</summary>
		public static Currency StringToCurrency(string AText)
		{
			NumberFormatInfo Format = CultureInfo.CurrentCulture.NumberFormat;
			string Text = (AText ?? "").Replace(Format.NumberGroupSeparator, "").Replace(" ", "").Replace("\u00A0", "");
			decimal Value;
			return decimal.TryParse(Text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, Format, out Value) ? (Currency)Value : (Currency)0m;
		}
	}
}
