// TCyveviaDate, continued: the day of the month (set within the same year and month) and the month's name, as the audit
// reports' signing dates write them ("den 1 januar 2024").
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace CYVEVIADateUnit
{
	public partial class TCyveviaDate
	{
		public int Day
		{
			get { return FDay; }
			set { FDay = (ushort)value; }
		}

		/// <summary>The month's long name in the user's language (Delphi's LongMonthNames).</summary>
		public string MonthName() { return SysUtils.LongMonthNames[Month - 1]; }

		/// <summary>The month's short name (Delphi's ShortMonthNames: "jan" in Danish); Capital gives it a capital first letter.</summary>
		public string ShortMonthName(bool Capital)
		{
			string Result = SysUtils.ShortMonthNames[Month - 1];
			return Capital && Result.Length > 0 ? char.ToUpper(Result[0]) + Result.Substring(1) : Result;
		}
	}
}
