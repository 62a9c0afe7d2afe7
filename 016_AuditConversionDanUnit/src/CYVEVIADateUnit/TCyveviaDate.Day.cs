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
			get { return DelphiDateFactor.ToDateTime().Day; }
			set { DateTime D = DelphiDateFactor.ToDateTime(); DelphiDateFactor = new TDateTime(new DateTime(D.Year, D.Month, value)); }
		}

		/// <summary>The month's long name in the user's language (Delphi's LongMonthNames).</summary>
		public string MonthName() { return SysUtils.LongMonthNames[Month - 1]; }
	}
}
