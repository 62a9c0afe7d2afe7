// AMUtilitiesUnit (not in the tree): whether the accounts manager holds journal entries (the transactions of an imported
// SIE4 file) for the financial year with given dates (the work paper's TA queries, the diagram analysis and the test of
// transactions refuse to run without them).
using AccountsManagerInterfaceUnit;
using Elrevia.Delphi;

namespace AMUtilitiesUnit
{
	public static partial class TAMUtilities
	{
		/// <summary>The year AStartDate..AEndDate exists and has journal entries.</summary>
		public static bool CheckPresenceOfJournalEntrys(TDateTime AStartDate, TDateTime AEndDate, IAccountsManager AAccountsManager)
		{
			IFinancialYear Year = GetFinancialYearByDates(AStartDate, AEndDate, AAccountsManager);
			return Year != null && AAccountsManager.AnyJournalEntriesExist(Year.GetUniqueId());
		}
	}
}
