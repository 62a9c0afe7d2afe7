// A piece of CYVEVIADateUnit.TCyveviaDate: a date as ISO 8601 text (yyyy-MM-dd), as the import control names a year's
// interval.
using Elrevia.Delphi;

namespace CYVEVIADateUnit
{
	public partial class TCyveviaDate
	{
		public static string DateTimeToISO8601Str(TDateTime ADate)
		{
			return ((System.DateTime)ADate).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
