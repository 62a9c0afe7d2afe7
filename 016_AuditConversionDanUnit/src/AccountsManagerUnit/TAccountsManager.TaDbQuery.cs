// The accounts manager as the diagram analysis queries it (AMTaDbQueryUnit.ITaDbQuery): the accounts database of its
// file.
namespace AccountsManagerUnit
{
	public partial class TAccountsManager : AMTaDbQueryUnit.ITaDbQuery
	{
		public object GetAccountsDatabase() { return new AccountsDbUnit.TAccountsDatabase(FFileName); }
	}
}
