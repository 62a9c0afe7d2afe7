// AMUtilitiesUnit (not in the tree): helpers over the accounts manager: the financial year with given dates, its
// closing balances set to zero (before an import fills them).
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

		/// <summary>Every account's closing balance in the year from AStartDate to AEndDate set to 0 (no year: nothing).</summary>
		public static void SetFinancialYearClosingBalancesToZero(IAccountsManager AAccountsManager, TDateTime AStartDate, TDateTime AEndDate)
		{
			int YearUniqueId = GetFinancialYearUniqueIdByDates(AStartDate, AEndDate, AAccountsManager);
			if (YearUniqueId == -1)
				return;
			IAccountList Accounts = AAccountsManager.GetAccountList(AAccountsManager.NewAccountQuery());
			for (int i = 0; i < Accounts.GetCount(); i++)
			{
				IBalance Balance = Accounts.GetAccount(i).GetFinancialYearBalance(YearUniqueId);
				if (Balance != null && (decimal)Balance.GetClosing() != 0)
				{
					Balance.SetClosing(0);
					AAccountsManager.AddOrModifyBalance(Balance);
				}
			}
		}
	}
}
