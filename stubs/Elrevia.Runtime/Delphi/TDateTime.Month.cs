// Replacement of Delphi's DateUtils.MonthOf as the translation calls it on a TDateTime: Value.Month() (016's closing
// accounts import dialog reads the month of a financial year's end date).
namespace Elrevia.Delphi
{
	public partial struct TDateTime
	{
		public int Month() { return Elrevia.Vcl.Units.DateUtils.MonthOf(this); }
	}
}
