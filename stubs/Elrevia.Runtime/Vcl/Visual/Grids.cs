// Replacement of the VCL unit Grids: TDrawGrid (cells drawn by OnDrawCell) and TStringGrid (cells holding text) over
// the runtime's TCustomDrawGrid; row 0 and column 0 are the fixed ones by default.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Vcl
{
	[Flags] public enum TGridDrawState { gdSelected = 1, gdFocused = 2, gdFixed = 4 }

	public delegate void TDrawCellEvent(object Sender, int ACol, int ARow, TRect Rect, TGridDrawState State);
	public delegate void TSelectCellEvent(object Sender, int ACol, int ARow, ref bool CanSelect);

	/// <summary>The grid's geometry and cursor (the VCL's TCustomGrid members): the Mv grid (TMvEndless) derives from it.</summary>
	[Flags] public enum TGridOptions { goFixedVertLine = 1, goFixedHorzLine = 2, goVertLine = 4, goHorzLine = 8, goRangeSelect = 16, goDrawFocusSelected = 32, goRowSizing = 64, goColSizing = 128, goRowMoving = 256, goColMoving = 512, goEditing = 1024, goTabs = 2048, goRowSelect = 4096, goAlwaysShowEditor = 8192, goThumbTracking = 16384 }

	public partial class TCustomDrawGrid
	{
		public int DefaultRowHeight = 24, DefaultColWidth = 64, FixedRows = 1, FixedCols = 1;
		public TGridOptions Options = TGridOptions.goFixedVertLine | TGridOptions.goFixedHorzLine | TGridOptions.goVertLine | TGridOptions.goHorzLine | TGridOptions.goRangeSelect;
		private readonly Dictionary<int, int> FColWidths = new Dictionary<int, int>(), FRowHeights = new Dictionary<int, int>();
		internal int FRow = 1, FCol = 1;
		private TCanvas FCanvas;

		public TCanvas Canvas { get { return FCanvas ?? (FCanvas = new TControlCanvas { Control = this }); } }
		public int ClientWidth { get { return ClientSize.Width; } }
		public int Row { get { return FRow; } set { FRow = value; Invalidate(); } }
		public int Col { get { return FCol; } set { FCol = value; Invalidate(); } }

		public virtual int get_ColWidths(int Index) { int W; return FColWidths.TryGetValue(Index, out W) ? W : DefaultColWidth; }
		public void set_ColWidths(int Index, int Value) { FColWidths[Index] = Value; Invalidate(); }
		public int get_RowHeights(int Index) { int H; return FRowHeights.TryGetValue(Index, out H) ? H : DefaultRowHeight; }
		public void set_RowHeights(int Index, int Value) { FRowHeights[Index] = Value; Invalidate(); }

		/// <summary>The rectangle of a cell (grid lines of one pixel between cells).</summary>
		public TRect CellRect(int ACol, int ARow)
		{
			int X = 0, Y = 0;
			for (int C = 0; C < ACol; C++) X += get_ColWidths(C) + 1;
			for (int R = 0; R < ARow; R++) Y += get_RowHeights(R) + 1;
			return new TRect(X, Y, X + get_ColWidths(ACol), Y + get_RowHeights(ARow));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TCanvas Cv = Canvas;
			Cv.FGraphics = e.Graphics;
			try
			{
				e.Graphics.Clear(BackColor);
				for (int R = 0; R < RowCount; R++)
					for (int C = 0; C < ColCount; C++)
					{
						TRect Rect = CellRect(C, R);
						if (Rect.Top > ClientSize.Height || Rect.Left > ClientSize.Width) continue;
						TGridDrawState State = (R < FixedRows || C < FixedCols) ? TGridDrawState.gdFixed : 0;
						if (R == FRow && State == 0) State |= TGridDrawState.gdSelected | (C == FCol ? TGridDrawState.gdFocused : 0);
						Cv.Brush.Color = (State & TGridDrawState.gdFixed) != 0 ? FixedColor : (State & TGridDrawState.gdSelected) != 0 ? VclColors.FromColor(SystemColors.Highlight) : Color;
						PaintCell(C, R, Rect, State);
						using (Pen P = new Pen(SystemColors.ControlDark))
							e.Graphics.DrawRectangle(P, Rect.Left - 1, Rect.Top - 1, Rect.Right - Rect.Left + 1, Rect.Bottom - Rect.Top + 1);
					}
			}
			finally { Cv.FGraphics = null; }
		}

		/// <summary>Paints one cell (TDrawGrid hands it to OnDrawCell when set).</summary>
		protected virtual void PaintCell(int ACol, int ARow, TRect Rect, TGridDrawState State) { DrawCell(ACol, ARow, Rect, State); }

		/// <summary>Draws a cell: an empty cell in the brush colour.</summary>
		protected virtual void DrawCell(int ACol, int ARow, TRect Rect, TGridDrawState State) { Canvas.FillRect(Rect); }

		/// <summary>Whether the cell may become the current one (a grid with OnSelectCell asks it).</summary>
		protected virtual bool SelectCell(int ACol, int ARow) { return true; }

		/// <summary>A cell was clicked (TDrawGrid calls its OnClick).</summary>
		protected virtual void CellClicked() { }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			for (int R = FixedRows; R < RowCount; R++)
				for (int C = FixedCols; C < ColCount; C++)
				{
					TRect Rect = CellRect(C, R);
					if (e.X >= Rect.Left && e.X < Rect.Right && e.Y >= Rect.Top && e.Y < Rect.Bottom)
					{
						if (!SelectCell(C, R)) return;
						FRow = R; FCol = C; Invalidate();
						CellClicked();
						return;
					}
				}
		}
	}

	public partial class TDrawGrid : TCustomDrawGrid
	{
		public TDrawCellEvent OnDrawCell;
		public new TNotifyEvent OnClick;

		public TDrawGrid(Component AOwner) : base(AOwner)
		{
			ColCount = 5;
			RowCount = 5;
			DoubleBuffered = true;
			BackColor = SystemColors.Window;
		}

		protected override void PaintCell(int ACol, int ARow, TRect Rect, TGridDrawState State)
		{
			if (OnDrawCell != null) OnDrawCell(this, ACol, ARow, Rect, State);
			else DrawCell(ACol, ARow, Rect, State);
		}

		protected override void CellClicked() { if (OnClick != null) OnClick(this); }
	}

	/// <summary>A grid whose cells hold text.</summary>
	public partial class TStringGrid : TDrawGrid
	{
		private readonly Dictionary<long, string> FCells = new Dictionary<long, string>();
		public TStringGrid(Component AOwner) : base(AOwner) { }

		public string get_Cells(int ACol, int ARow) { string S; return FCells.TryGetValue(((long)ACol << 32) | (uint)ARow, out S) ? S : ""; }
		public void set_Cells(int ACol, int ARow, string Value) { FCells[((long)ACol << 32) | (uint)ARow] = Value; Invalidate(); }

		protected override void DrawCell(int ACol, int ARow, TRect Rect, TGridDrawState State)
		{
			Canvas.TextRect(Rect, Rect.Left + 2, Rect.Top + 2, get_Cells(ACol, ARow));
		}
	}
}

namespace Elrevia.Vcl.Units
{
	public sealed partial class Grids { }
}
