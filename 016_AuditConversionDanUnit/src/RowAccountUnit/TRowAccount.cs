// The account of unit RowAccountUnit (not in the tree) that the main account list gives: its id, name and closing
// balances, the latest year first.
using Elrevia.Delphi;

namespace RowAccountUnit
{
	[TUnitName("RowAccountUnit")]
	public partial class TRowAccount
	{
		public TRowAccount(string AccountId, string AccountName, int MaxYears)
		{
			this.AccountId = AccountId;
			this.AccountName = AccountName;
			Values = new AccountRowManagerTypes.TARMValues(MaxYears);
		}

		public string AccountId { get; }
		public string AccountName { get; }
		public AccountRowManagerTypes.TARMValues Values { get; }
		public int MaxYears { get { return Values.MaxYears; } }
	}
}
