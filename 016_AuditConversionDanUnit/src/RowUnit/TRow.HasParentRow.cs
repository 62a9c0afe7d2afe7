// TRow.HasParentRow (unit RowUnit): the row stands under another row (the account grids take a row's post from its parent).
namespace RowUnit
{
	public partial class TRow
	{
		public bool HasParentRow() { return Parent != null; }
	}
}
