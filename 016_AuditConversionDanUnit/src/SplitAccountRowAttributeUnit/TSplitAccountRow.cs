// SplitAccountRowAttributeUnit.TSplitAccountRow (not in the tree): a row of the visual row manager holding a part of an
// account split over several lines: its caption, its values and the id of the account. The tree only tests rows for it
// and reads the account id (ReSRegnskap, TAccountRowModelCollect, TRowManagerErrorHandler); nothing in the tree adds one.
namespace SplitAccountRowAttributeUnit
{
	[Elrevia.Delphi.TUnitName("SplitAccountRowAttributeUnit")]
	public partial class TSplitAccountRow : CustomVisualRows.TCustomVisualRow
	{
		internal string FAccountId = "";

		public string GetAccountId() { return FAccountId; }
	}
}
