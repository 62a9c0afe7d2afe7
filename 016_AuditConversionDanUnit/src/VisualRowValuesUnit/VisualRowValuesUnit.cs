// The amounts of a displayed row, of unit VisualRowValuesUnit (not in the tree): this year's and last year's amount.
using Elrevia.Delphi;

namespace VisualRowValuesUnit
{
	public enum TRowValueColumn { AccountValueColumn = 0, PreviousAccountValueColumn = 1 }

	[TUnitName("VisualRowValuesUnit")]
	public partial class TVisualRowValues
	{
		public Currency[] Values { get; } = new Currency[2];
		public Currency get_Values(int Column) { return Values[Column]; }
		public Currency get_Values(TRowValueColumn Column) { return Values[(int)Column]; }
		public bool HasValues() { return Values[0] != 0 || Values[1] != 0; }
	}
}
