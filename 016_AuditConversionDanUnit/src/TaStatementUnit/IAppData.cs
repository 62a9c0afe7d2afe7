// Unit TaStatementUnit (not in the tree): IAppData, the application's data as the TA statement queries see it
// (TAuditStorageUnit implements it and hands itself to its TTaQueryManager).
namespace TaStatementUnit
{
	public partial interface IAppData
	{
	}
}
