// Replacement of Delphi's DateUtils.YearOf as the translation calls it on a TDateTime: Value.Year() (016's key ratios,
// conversions and imports read the year of a financial year's end date).
namespace Elrevia.Delphi
{
	public partial struct TDateTime
	{
		public int Year() { return Elrevia.Vcl.Units.DateUtils.YearOf(this); }
	}
}
