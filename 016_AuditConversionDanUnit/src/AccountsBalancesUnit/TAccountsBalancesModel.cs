// The accounts-balances document (unit AccountsBalancesUnit, not in the tree): TAuditModelManager.InsertAccountsBalancesModel
// keeps one, its view is a TAccountsBalancesFrame.
using Elrevia.Delphi;
using CYVEVIAModelUnit;
using DataModelTypes;

namespace AccountsBalancesUnit
{
	[TUnitName("AccountsBalancesUnit")]
	public partial class TAccountsBalancesModel : TMEPModel
	{
		public TAccountsBalancesModel(IMEPModelManager ModelManager) : base(ModelManager) { }
	}
}
