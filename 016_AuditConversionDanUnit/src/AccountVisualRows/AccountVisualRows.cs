// The displayed account rows of unit AccountVisualRows (not in the tree): the visual row manager of an income
// statement or balance sheet, its rows (with their sum rows), the accounts shown under them and the rounding row.
using Elrevia.Delphi;
using CustomVisualRows;
using CustomRuntimeVisualRows;

namespace AccountVisualRows
{
	[TUnitName("AccountVisualRows")]
	public partial class TVisualRow : TCustomVisualDataRow
	{
		public new AccountRows.TDataRow DataRow { get { return (AccountRows.TDataRow)base.DataRow; } }

		/// <summary>The row's sum row, or null when no rows are under it.</summary>
		public TVisualSumRow SumRow
		{
			get
			{
				foreach (RowUnit.TRow Child in Children)
					if (Child is TVisualSumRow)
						return (TVisualSumRow)Child;
				return null;
			}
		}
	}

	[TUnitName("AccountVisualRows")]
	public partial class TVisualAccountRow : TRuntimeAccountRow { }

	/// <summary>The row taking up the rounding difference of the rounded amounts.</summary>
	[TUnitName("AccountVisualRows")]
	public partial class TVisualRoundRow : TCustomVisualRow { }

	[TUnitName("AccountVisualRows")]
	public partial class TVisualRowManager : TCustomRuntimeVisualRowManager
	{
		public TVisualRowManager(AccountRows.TDataRowManager aDataRowManager, string aId, TCustomSummation aSummation)
			: base(aDataRowManager, aId, aSummation) { }

		protected override TCustomVisualDataRow CreateVisualRow(CustomDataRows.TCustomDataRow DataRow) { return new TVisualRow(); }
		protected override TRuntimeAccountRow CreateAccountRow() { return new TVisualAccountRow(); }
	}
}

namespace AccountVisualRows.Units
{
	[TUnitName("AccountVisualRows")]
	public sealed partial class AccountVisualRows { }
}
