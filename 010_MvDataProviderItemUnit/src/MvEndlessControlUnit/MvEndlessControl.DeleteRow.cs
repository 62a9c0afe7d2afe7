// The Mv grid's row deletion (MvEndlessControlUnit, not in the tree): Ctrl+Delete deletes the current row of the grid
// model when the page's OnDeleteEndlessRow handler (given the grid row) lets it; a grid whose page holds no such handler
// deletes no rows. The grid then shows the model's rows.
using System.Windows.Forms;
using MvModelUnit;

namespace MvEndlessControlUnit
{
	public delegate bool TDeleteEndlessRowEvent(object Sender, int Row);

	public partial class TMvEndless
	{
		public TDeleteEndlessRowEvent OnDeleteEndlessRow;

		/// <summary>Deletes the model row of the current grid row when OnDeleteEndlessRow answers true.</summary>
		public void DeleteSelectedRow()
		{
			TCustomGridMd G = GridModel;
			if (G == null || OnDeleteEndlessRow == null || Row < FixedRows || Row - FixedRows >= G.RowCount()) return;
			if (!OnDeleteEndlessRow(this, Row)) return;
			G.DeleteRow(Row - FixedRows);
			ModelChanged();
			if (Row >= RowCount && RowCount > FixedRows) Row = RowCount - 1;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Delete && e.Control)
			{
				DeleteSelectedRow();
				e.Handled = true;
			}
		}
	}
}
