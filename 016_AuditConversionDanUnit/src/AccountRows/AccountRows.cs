// The account data rows of unit AccountRows (not in the tree): rows of an income statement or balance sheet; a row
// that allows accounts carries account amounts, the others are headings and sums of their children.
using Elrevia.Delphi;

namespace AccountRows
{
	[TUnitName("AccountRows")]
	public partial class TDataRow : CustomDataRows.TCustomDataRow
	{
		public bool AllowAccounts { get; set; }
		public bool AccountsAllowed() { return AllowAccounts; }
	}

	[TUnitName("AccountRows")]
	public partial class TDataRowManager : CustomDataRows.TCustomDataRowManager
	{
		public TDataRowManager(string aId) : base(aId) { }
	}
}

namespace AccountRows.Units
{
	[TUnitName("AccountRows")]
	public sealed partial class AccountRows { }
}
