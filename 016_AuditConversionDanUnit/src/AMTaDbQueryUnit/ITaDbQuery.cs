// The unit AMTaDbQueryUnit (not in the tree): an accounts manager that lets the diagram analysis query its database
// directly (TDiagramAnalysEngine casts the accounts manager to it and runs its SQL on the database it hands out).
namespace AMTaDbQueryUnit
{
	[Elrevia.Delphi.TUnitName("AMTaDbQueryUnit")]
	public interface ITaDbQuery
	{
		/// <summary>The accounts database (an AccountsDbUnit.TAccountsDatabase).</summary>
		object GetAccountsDatabase();
	}
}
