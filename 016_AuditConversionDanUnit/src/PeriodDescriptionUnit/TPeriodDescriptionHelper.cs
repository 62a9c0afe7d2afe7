// The class TPeriodDescriptionHelper of unit PeriodDescriptionUnit (not in the tree): a bureau period as text, its
// start and end date as yyyy-mm-dd joined by "-" ("2023-05-01-2024-04-30", the form the bureau's period ids have,
// see TAuditApplicationConnection.SplitFYStrToDate).
using System;
using System.Globalization;
using Elrevia.Delphi;

namespace PeriodDescriptionUnit
{
	[TUnitName("PeriodDescriptionUnit")]
	public static partial class TPeriodDescriptionHelper
	{
		public static string ToPeriodDescription(TDateTime StartDate, TDateTime EndDate)
		{
			return StartDate.ToDateTime().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "-" + EndDate.ToDateTime().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		/// <summary>The dates of a period text; a text that is no period leaves both unchanged.</summary>
		public static void FromPeriodDescription(string Description, ref TDateTime StartDate, ref TDateTime EndDate)
		{
			DateTime S, E;
			if (Description == null || Description.Length != 21 || Description[10] != '-'
				|| !DateTime.TryParseExact(Description.Substring(0, 10), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out S)
				|| !DateTime.TryParseExact(Description.Substring(11), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out E))
				return;
			StartDate = new TDateTime(S);
			EndDate = new TDateTime(E);
		}
	}
}
