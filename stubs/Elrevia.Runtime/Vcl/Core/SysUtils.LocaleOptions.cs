// Replacement of the VCL unit SysUtils (piece of 004/009): TLocaleOptions and UpperCase with a locale.
using System.Globalization;

namespace Elrevia.Vcl
{
	public enum TLocaleOptions { loInvariantLocale, loUserLocale }
}

namespace Elrevia.Vcl.Units
{
	public static partial class SysUtils
	{
		public static string UpperCase(string S, Elrevia.Vcl.TLocaleOptions LocaleOptions)
		{
			return LocaleOptions == Elrevia.Vcl.TLocaleOptions.loUserLocale ? AnsiUpperCase(S) : UpperCase(S);
		}
	}
}
