// AMUtilitiesUnit (not in the tree): helpers over the accounts manager; the financial year with given dates.
using AccountsManagerInterfaceUnit;
using Elrevia.Delphi;

namespace AMUtilitiesUnit
{
	[TUnitName("AMUtilitiesUnit")]
	public static partial class TAMUtilities
	{
		/// <summary>The accounts manager's year from AStartDate to AEndDate (the days compared); null when it has none.</summary>
		public static IFinancialYear GetFinancialYearByDates(TDateTime AStartDate, TDateTime AEndDate, IAccountsManager AAccountsManager)
		{
			IFinancialYearList Years = AAccountsManager.GetFinancialYearList(AAccountsManager.NewFinancialYearQuery());
			for (int i = 0; i < Years.GetCount(); i++)
			{
				IFinancialYear Year = Years.GetFinancialYear(i);
				if (((System.DateTime)Year.GetStartDate()).Date == ((System.DateTime)AStartDate).Date && ((System.DateTime)Year.GetEndDate()).Date == ((System.DateTime)AEndDate).Date)
					return Year;
			}
			return null;
		}

		/// <summary>The unique id of that year; -1 when there is none.</summary>
		public static int GetFinancialYearUniqueIdByDates(TDateTime AStartDate, TDateTime AEndDate, IAccountsManager AAccountsManager)
		{
			IFinancialYear Year = GetFinancialYearByDates(AStartDate, AEndDate, AAccountsManager);
			return Year == null ? -1 : Year.GetUniqueId();
		}
	}
}
