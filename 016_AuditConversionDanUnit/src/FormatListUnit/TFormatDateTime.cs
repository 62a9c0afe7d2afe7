// FormatListUnit.TFormatDateTime (not in the tree): the date/time format of the report engine's DateTimePrint:
// %Y year, %M month, %D day (two digits each, %Y four), %TH hour, %TM minute, %TS second; other text is kept.
using System;

namespace FormatListUnit
{
	[Elrevia.Delphi.TUnitName("FormatListUnit")]
	public partial class TFormatDateTime
	{
		private readonly string FFormat;

		/// <summary>Format as above; Separator (the system's date separator if not given) goes between the date parts, e.g. "-" gives 2024-03-01 for %Y%M%D.</summary>
		public TFormatDateTime(string Format, string Separator)
		{
			FFormat = Format ?? "";
			if (string.IsNullOrEmpty(Separator)) Separator = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
			FFormat = FFormat.Replace("%Y%M%D", "%Y" + Separator + "%M" + Separator + "%D").Replace("%D%M%Y", "%D" + Separator + "%M" + Separator + "%Y");
		}

		public string Format(DateTime Value)
		{
			return FFormat.Replace("%TH", Value.ToString("HH")).Replace("%TM", Value.ToString("mm")).Replace("%TS", Value.ToString("ss"))
				.Replace("%Y", Value.ToString("yyyy")).Replace("%M", Value.ToString("MM")).Replace("%D", Value.ToString("dd"));
		}

		public void Free() { }
	}
}
