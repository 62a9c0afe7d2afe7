// The main account list of unit MainAccountListUnit (not in the tree): the accounts of an audit file's accounts manager
// with their closing balances in its last NoOfYears financial years (the latest first), read when asked.
using Elrevia.Delphi;
using Elrevia.Vcl;
using AccountsManagerInterfaceUnit;

namespace MainAccountListUnit
{
	public partial interface IMainAccountList
	{
		/// <summary>The TRowAccount of each account from FromAccountId to ToAccountId (both included), by account id.</summary>
		TList GetAccounts(string FromAccountId, string ToAccountId);
		/// <summary>The index of the financial year StartDate-EndDate among the list's years (0: the latest), -1 when absent.</summary>
		int GetFinancialYearIndex(TDateTime StartDate, TDateTime EndDate);
	}

	[TUnitName("MainAccountListUnit")]
	public partial class TMainAccountList : IMainAccountList
	{
		readonly IAccountsManager FAccountsManager;
		readonly int FNoOfYears;

		public TMainAccountList(IAccountsManager AccountsManager, int NoOfYears)
		{
			FAccountsManager = AccountsManager;
			FNoOfYears = NoOfYears;
		}

		IFinancialYear[] Years()
		{
			IFinancialYearList List = FAccountsManager.GetLastXFinancialYearList(FNoOfYears);
			IFinancialYear[] Result = new IFinancialYear[List.GetCount()];
			for (int I = 0; I < Result.Length; I++)
				Result[I] = List.GetFinancialYear(Result.Length - 1 - I);
			return Result;
		}

		public TList GetAccounts(string FromAccountId, string ToAccountId)
		{
			IFinancialYear[] FinancialYears = Years();
			IAccountQuery Query = FAccountsManager.NewAccountQuery();
			Query.SetSortOrder(TAccountSortOrder.soAccountId);
			IAccountList Accounts = FAccountsManager.GetAccountList(Query);
			TList Result = new TList();
			for (int I = 0; I < Accounts.GetCount(); I++)
			{
				IAccount Account = Accounts.GetAccount(I);
				if (string.CompareOrdinal(Account.AccountId, FromAccountId) < 0 || string.CompareOrdinal(Account.AccountId, ToAccountId) > 0)
					continue;
				RowAccountUnit.TRowAccount RowAccount = new RowAccountUnit.TRowAccount(Account.AccountId, Account.GetAccountName(), FNoOfYears);
				for (int Y = 0; Y < FinancialYears.Length; Y++)
				{
					IBalance Balance = Account.GetFinancialYearBalance(FinancialYears[Y].GetUniqueId());
					if (Balance != null)
						RowAccount.Values.Values[Y] = Balance.GetClosing();
				}
				Result.Add(RowAccount);
			}
			return Result;
		}

		public int GetFinancialYearIndex(TDateTime StartDate, TDateTime EndDate)
		{
			IFinancialYear[] FinancialYears = Years();
			for (int I = 0; I < FinancialYears.Length; I++)
				if (FinancialYears[I].GetStartDate() == StartDate && FinancialYears[I].GetEndDate() == EndDate)
					return I;
			return -1;
		}
	}
}
