// Replacement of the VCL's TListColumn.Create(Collection) (ComCtrls): a list view column made for a column collection
// joins it, as a collection item does (016's text import form makes its own column class so).
namespace Elrevia.Vcl
{
	public partial class TListColumn
	{
		public TListColumn() { }
		public TListColumn(TListColumns Collection) { Collection.AddItem(this); }
	}

	public partial class TListColumns
	{
		/// <summary>Puts a column made for this collection at its end.</summary>
		internal void AddItem(TListColumn Column) { FListView.Columns.Add(Column); }
	}
}
