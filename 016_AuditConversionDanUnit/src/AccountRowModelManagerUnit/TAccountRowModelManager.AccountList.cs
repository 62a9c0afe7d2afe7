// The account list of the account row model manager (AccountRowModelManagerUnit, not in the tree): the accounts of the
// audit file whose amounts the account rows show (TAuditStorageUnit.InitAccountRowModelManager sets it).
namespace AccountRowModelManagerUnit
{
	public partial class TAccountRowModelManager
	{
		public MainAccountListUnit.IMainAccountList AccountList { get; set; }
	}
}
