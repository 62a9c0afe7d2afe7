// The accounts a data row holds, as unit RowAccountUnit gives them to TAccountManager: TRowAccountList (the accounts of
// a row, with the adjustment of their amounts for a row manager) and TAccountProxy (one account and the list it is in).
using System.Collections.Generic;
using Elrevia.Delphi;

namespace RowAccountUnit
{
	[TUnitName("RowAccountUnit")]
	public partial class TRowAccountList
	{
		readonly List<TRowAccount> FList = new List<TRowAccount>();

		public int Count { get { return FList.Count; } }
		public TRowAccount this[int Index] { get { return FList[Index]; } }
		public void Add(TRowAccount RowAccount) { FList.Add(RowAccount); }

		/// <summary>The amounts of RowAccount as RowManager shows them, in Values (a copy of the account's own). No
		/// adjustment of account amounts is kept in this tree, so the closing balances stand as they are.</summary>
		public void AdjustValues(TRowAccount RowAccount, AccountRowManagerTypes.TARMValues Values, CustomVisualRows.TCustomVisualRowManager RowManager)
		{
		}
	}

	[TUnitName("RowAccountUnit")]
	public partial class TAccountProxy
	{
		public TAccountProxy(TRowAccount RowAccount, TRowAccountList RowAccountList)
		{
			this.RowAccount = RowAccount;
			this.RowAccountList = RowAccountList;
		}

		public TRowAccount RowAccount { get; }
		public TRowAccountList RowAccountList { get; }
	}
}
