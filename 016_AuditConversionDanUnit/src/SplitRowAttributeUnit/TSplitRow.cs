// SplitRowAttributeUnit.TSplitRow (not in the tree): a row of the visual row manager that a split row attribute adds
// under a line (caption and values of its own, no account). The tree only tests rows for it (ReSRegnskap,
// TAccountRowModelCollect); nothing in the tree adds one.
namespace SplitRowAttributeUnit
{
	[Elrevia.Delphi.TUnitName("SplitRowAttributeUnit")]
	public partial class TSplitRow : CustomVisualRows.TCustomVisualRow
	{
	}
}
