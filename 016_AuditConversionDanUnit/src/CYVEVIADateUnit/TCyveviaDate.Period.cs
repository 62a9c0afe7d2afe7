// TCyveviaDate, continued: the members the bureau connection uses to step a financial year (read from and written as
// rule text, year and month, months in a period, days and months added).
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace CYVEVIADateUnit
{
	public partial class TCyveviaDate
	{
		public ushort Year { get { return FYear; } set { FYear = value; } }
		public ushort Month { get { return FMonth; } set { FMonth = value; } }

		/// <summary>Reads a typed date (see TDateRules.GetDate).</summary>
		public bool FromString(string DateStr) { return TDateRules.GetInstance().GetDate(this, DateStr); }

		/// <summary>The date written by date rule RuleNo.</summary>
		public string ToStringRule(byte RuleNo) { return TDateRules.GetInstance().ConvertDateToMask(this, RuleNo); }

		/// <summary>The number of months from this date's month to EndDate's month, both counted (a calendar year is 12).</summary>
		public int MonthInPeriod(TCyveviaDate EndDate)
		{
			System.DateTime S = DelphiDateFactor.ToDateTime(), E = EndDate.DelphiDateFactor.ToDateTime();
			return (E.Year - S.Year) * 12 + E.Month - S.Month + 1;
		}

		public void AddDaysToDate(ushort Days) { DelphiDateFactor = DelphiDateFactor + Days; }

		public void AddMonthToDate(ushort Months) { DelphiDateFactor = SysUtils.IncMonth(DelphiDateFactor, Months); }
	}
}
