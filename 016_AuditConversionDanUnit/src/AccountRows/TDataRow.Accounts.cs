// The accounts of a data row (AccountRows.TDataRow.GetAccounts, which TAccountManager collects per post). The row's
// account intervals of the templates (unit AccountRowIntervalUnit, the .arm format) are not in the tree: the accounts
// are those put in RowAccounts.
using Elrevia.Delphi;

namespace AccountRows
{
	public partial class TDataRow
	{
		public RowAccountUnit.TRowAccountList RowAccounts { get; } = new RowAccountUnit.TRowAccountList();

		/// <summary>Adds a proxy of each account of this row to AccountProxys.</summary>
		public void GetAccounts(Elrevia.Vcl.TObjectList AccountProxys)
		{
			for (int I = 0; I < RowAccounts.Count; I++)
				AccountProxys.Add(new RowAccountUnit.TAccountProxy(RowAccounts[I], RowAccounts));
		}
	}
}
