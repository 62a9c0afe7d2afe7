// The date rules of unit CYVEVIADateUnit (not in the tree): typed dates read into a TCyveviaDate, dates written by a
// rule number. Only the rule the callers' comments tell is written: rule 2, the main rule, is yyyy-mm-dd (the form
// the signing dates are normalised to and read back from); another rule number is refused (ArgumentOutOfRange).
using System;
using System.Globalization;
using Elrevia.Delphi;

namespace CYVEVIADateUnit
{
	[TUnitName("CYVEVIADateUnit")]
	public partial class TDateRules
	{
		const byte cMainRule = 2;
		static TDateRules FInstance;

		/// <summary>The rule numbers under their names: the progressive date (yyyy-mm-dd) is the main rule.</summary>
		public static class DateType { public const byte dtDateProgressive = cMainRule; }

		public static TDateRules GetInstance()
		{
			if (FInstance == null) FInstance = new TDateRules();
			return FInstance;
		}

		/// <summary>Reads a typed date (yyyy-mm-dd, yyyymmdd, yymmdd or this machine's form) into Date; an invalid
		/// text gives an invalid date (0). True when the text was a date.</summary>
		public bool GetDate(TCyveviaDate Date, string DateStr, string Mask = "")
		{
			DateTime Value;
			string S = (DateStr ?? "").Trim();
			bool Result = DateTime.TryParseExact(S, new[] { "yyyy-MM-dd", "yyyyMMdd", "yyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out Value)
				|| DateTime.TryParse(S, CultureInfo.CurrentCulture, DateTimeStyles.None, out Value);
			Date.DelphiDateFactor = Result ? new TDateTime(Value.Date) : (TDateTime)0;
			return Result;
		}

		public string ConvertDateToMask(TDateTime Date, byte RuleNo)
		{
			if (RuleNo != cMainRule) throw new ArgumentOutOfRangeException("RuleNo", RuleNo, "date rule not known");
			return Date.ToDateTime().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		public string ConvertDateToMask(TCyveviaDate Date, byte RuleNo) { return ConvertDateToMask(Date.DelphiDateFactor, RuleNo); }

		public string ConvertDateToMainRule(TCyveviaDate Date) { return ConvertDateToMask(Date.DelphiDateFactor, cMainRule); }
	}

	public partial class TCyveviaDate
	{
		/// <summary>Today.</summary>
		public void CurrentDate() { DelphiDateFactor = new TDateTime(DateTime.Today); }

		/// <summary>A date was set (0 is no date).</summary>
		public bool IsValidDate() { return DelphiDateFactor != 0; }
	}
}
