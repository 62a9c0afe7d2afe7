/*
 * Builds and adjusts table row frames for printing. SetRowFrameTableWidth replaces a frame with a
 * new one whose cell end positions come from column widths and whose cells get left, top and right
 * borders. SetRowFrameTableBorders then reapplies one border set to an existing frame.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using CyveviaRowFrameUnit;
using CyveviaRowFrameUnit.Units;
using FrameTypesUnit;
using FrameTypesUnit.Units;
using AuditConstUnit.Units;
using AuditStrings.Units;

namespace PrintGeneralUnit.Units
{
	public sealed class PrintGeneralUnit
	{
		/// <summary>
		/// The old frame is freed first, and a new frame with one column per width is stored
		/// through the ref only when widths are given.
		/// </summary>
		public static void SetRowFrameTableWidth(ref TCyveviaRowFrame RowFrame, params int[] Width)
		{
			int iPos;
			int iCount;
			if (RowFrame != null)
				RowFrame.Free();
			if ((Width != null ? Width.Length : 0) > 0)
			{
				RowFrame = new TCyveviaRowFrame();
				RowFrame.Columns = (Width != null ? Width.Length : 0);
				// Positions are laid out right to left from the last width. For widths 10, 20, 30
				// the end positions come out as 0, 10, 30.
				RowFrame.Cells[(Width != null ? Width.Length : 0) - 1].EndPosition = Width[(Width != null ? Width.Length : 0) - 1];
				for (var _ = (Width != null ? Width.Length : 0) - 1 - 1; _ >= 0; _--)
				{
					iPos = _;
					RowFrame.Cells[iPos].EndPosition = RowFrame.Cells[iPos + 1].EndPosition - Width[iPos];
				}
				// Every cell gets left and top borders, and the next step adds a right border to
				// the last cell only, closing the row on the right.
				for (int _ = 0, _end_ = (Width != null ? Width.Length : 0) - 1; _ <= _end_; _++)
				{
					iCount = _;
					RowFrame.Cells[iCount].Borders = TBorderSet.Left | TBorderSet.Top;
				}
				RowFrame.Cells[(Width != null ? Width.Length : 0) - 1].Borders = RowFrame.Cells[(Width != null ? Width.Length : 0) - 1].Borders | TBorderSet.Right;
			}
		}
		/// <summary>
		/// RowFrame must not be null, since Columns is read at once. For Borders = Left|Top on
		/// three columns, cells 0 and 1 get Left|Top and cell 2 gets Left|Top|Right; without Left,
		/// no cell gets Right added.
		/// </summary>
		public static void SetRowFrameTableBorders(ref TCyveviaRowFrame RowFrame, TBorderSet Borders)
		{
			bool bLeft = (Borders & TBorderSet.Left) != 0;
			for (int _ = 0, _end_ = RowFrame.Columns - 1; _ <= _end_; _++)
			{
				int iCount = _;
				RowFrame.Cells[iCount].Borders = Borders;
				if (iCount == RowFrame.Columns - 1 & bLeft)
					RowFrame.Cells[iCount].Borders = RowFrame.Cells[iCount].Borders | TBorderSet.Right;
			}
		}
		/// <summary>
		/// Runs once, before the first static method call.
		/// </summary>
		static PrintGeneralUnit()
		{
			InitializeHook();
		}
		public static void InitializeHook()
		{
		}
	}
}
