// The Mv grid's events the pages handle (MvEndlessControlUnit, not in the tree): a cell about to become the current one
// (OnSelectCell, which may refuse it) and a cell about to be drawn (OnSpecialDrawCellEvent: the handler may set the
// canvas's colours; it returns false when it drew the cell itself, true to have the grid draw it).
using Elrevia.Vcl;

namespace MvEndlessControlUnit
{
	public delegate bool TSpecialDrawCellEvent(object Sender, int ACol, int ARow, TRect ARect, TGridDrawState AState);

	public partial class TMvEndless
	{
		public TSelectCellEvent OnSelectCell;
		public TSpecialDrawCellEvent OnSpecialDrawCellEvent;

		protected override bool SelectCell(int ACol, int ARow)
		{
			bool CanSelect = true;
			if (OnSelectCell != null) OnSelectCell(this, ACol, ARow, ref CanSelect);
			return CanSelect;
		}
	}
}
