// The summations of unit AccountRowManagerSummation (not in the tree) that TAuditStorageUnit.OnGetSummationObj gives the
// income statement's and the balance sheet's visual row managers; both sum as TCustomSummation does.
using Elrevia.Delphi;

namespace AccountRowManagerSummation
{
	[TUnitName("AccountRowManagerSummation")]
	public partial class TIncomeStatementSummation : CustomRuntimeVisualRows.TCustomSummation { }

	[TUnitName("AccountRowManagerSummation")]
	public partial class TBalanceSheetSummation : CustomRuntimeVisualRows.TCustomSummation { }
}
