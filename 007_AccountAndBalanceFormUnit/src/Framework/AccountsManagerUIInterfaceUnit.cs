// The accounts manager's user interface types (AccountsManagerUIInterfaceUnit, AccountsManagerUITypes):
// the chart of accounts a program offers to the account dialog, and the dialog's command.
using AccountsManagerInterfaceUnit;

namespace AccountsManagerUIInterfaceUnit
{
	/// <summary>An account of the chart of accounts: number, name, type and whether it is internal.</summary>
	public partial class TAccountInfoObject
	{
		public string AccountId = "";
		public string AccountName = "";
		public TAccountType AccountType;
		public bool Internal;

		public void Free()
		{
		}
	}

	/// <summary>The program's chart of accounts as the account dialog uses it.</summary>
	public interface IChartOfAccounts
	{
		/// <summary>The chart's account of the number, or with AShowList the one the user picks from the chart's list; null when none.</summary>
		TAccountInfoObject GetAccountInfo(string AccountId, bool ShowList);
		TAccountType GetAccountType(string AccountId);
		bool GetAccountInternal(string AccountId);
		void ShowList(string AccountId);
	}
}

namespace AccountsManagerUITypes
{
	/// <summary>Whether the account dialog adds a new account or changes an existing one.</summary>
	public enum TAccountCommand : byte
	{
		acAdd,
		acModify
	}
}
