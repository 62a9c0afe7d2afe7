// AMUtilitiesUnit (not in the tree): the check sum of a financial year's accounts, the sum of their closing balances,
// which is zero when the year balances (the import control reports a year whose sum is not).
using AccountsManagerInterfaceUnit;
using Elrevia.Delphi;

namespace AMUtilitiesUnit
{
	public static partial class TAMUtilities
	{
		public static Currency CheckSumInAccountList(IAccountsManager AAccountsManager, int AFinancialYearUniqueId)
		{
			IBalanceQuery Query = AAccountsManager.NewBalanceQuery();
			Query.SetFinancialYearUniqueId(AFinancialYearUniqueId);
			IBalanceList Balances = AAccountsManager.GetBalanceList(Query);
			Currency Sum = 0m;
			for (int i = 0; i < Balances.GetCount(); i++)
				Sum = Sum + Balances.GetBalance(i).GetClosing();
			return Sum;
		}
	}
}
