// PrintTreeFrameUnit (not in the tree): the frame of the print dialog showing the print tree: one row per node (pages
// indented under their headlines, headlines in bold) with the number of printouts chosen for it. A click on the number
// of a page switches it between 0 and 1; on a headline it selects all the pages below it, or none when some are chosen.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Elrevia.Vcl;
using PrintTreeUnit;

namespace PrintTreeFrameUnit
{
	/// <summary>The grid of the print tree (the frame's MvEndless): caption and number of printouts of each node.</summary>
	public partial class TPrintTreeGrid : TCustomDrawGrid
	{
		internal readonly List<KeyValuePair<TPrintNode, int>> FRows = new List<KeyValuePair<TPrintNode, int>>();
		internal TPrintTreeRoot FTree;
		internal TColor FActiveCellColor = TColor.clWhite, FActiveRowColor = TColor.clWhite;
		/// <summary>The images of the dialog (kept for the grid; the rows draw none).</summary>
		public TImageList Images;

		public TPrintTreeGrid(Component AOwner) : base(AOwner)
		{
			ColCount = 2;
			FixedCols = 0;
			FixedRows = 1;
			RowCount = 1;
			DoubleBuffered = true;
			BackColor = SystemColors.Window;
		}

		protected override void DrawCell(int ACol, int ARow, TRect Rect, TGridDrawState State)
		{
			if (ARow == Row && ARow >= FixedRows) Canvas.Brush.Color = ACol == Col ? FActiveCellColor : FActiveRowColor;
			Canvas.FillRect(Rect);
			if (ARow == 0)
			{
				Canvas.TextRect(Rect, Rect.Left + 2, Rect.Top + 4, ACol == 0 ? "Udskrift" : "Antal");
				return;
			}
			TPrintNode Node = FRows[ARow - 1].Key;
			Canvas.Font.Style = Node.IsHeadline ? TFontStyles.fsBold : 0;
			if (ACol == 0) Canvas.TextRect(Rect, Rect.Left + 2 + 16 * FRows[ARow - 1].Value, Rect.Top + 4, Node.Caption);
			else if (!Node.IsHeadline) Canvas.TextRect(Rect, Rect.Left + 2, Rect.Top + 4, Node.NumberOfPrintOuts.ToString());
			Canvas.Font.Style = 0;
		}

		protected override void CellClicked()
		{
			if (Col != 1 || Row < FixedRows || Row - 1 >= FRows.Count) return;
			TPrintNode Node = FRows[Row - 1].Key;
			if (Node.IsHeadline)
			{
				List<TPrintNode> Pages = new List<TPrintNode>();
				Node.CollectPages(Pages);
				Node.SetAll(Pages.Exists(P => P.NumberOfPrintOuts > 0) ? 0 : 1);
			}
			else
				Node.NumberOfPrintOuts = Node.NumberOfPrintOuts > 0 ? 0 : 1;
			if (FTree != null) FTree.UpdateVisual(); else Invalidate();
		}
	}

	[Elrevia.Delphi.TUnitName("PrintTreeFrameUnit")]
	public partial class TPrintTreeFrame : TFrame
	{
		public TPrintTreeGrid MvEndless;

		public TPrintTreeFrame(Component AOwner) : base(AOwner) { }

		protected override void CreateComponents()
		{
			MvEndless = new TPrintTreeGrid(this) { Dock = System.Windows.Forms.DockStyle.Fill };
			Controls.Add(MvEndless);
			Resize += (s, e) => MvEndless.set_ColWidths(0, System.Math.Max(100, MvEndless.ClientWidth - MvEndless.get_ColWidths(1) - 4));
		}

		/// <summary>Shows the tree's nodes (below the root) and repaints whenever the tree's selection changes.</summary>
		public void FillTree(TPrintTreeRoot PrintTree)
		{
			MvEndless.FRows.Clear();
			MvEndless.FTree = PrintTree;
			if (PrintTree != null)
			{
				AddRows(PrintTree, 0);
				PrintTree.OnUpdateVisual += (s, e) => RepaintFrame();
			}
			MvEndless.RowCount = MvEndless.FRows.Count + 1;
			RepaintFrame();
		}

		private void AddRows(TPrintNode Node, int Level)
		{
			for (int i = 0; i < Node.Count; i++)
			{
				MvEndless.FRows.Add(new KeyValuePair<TPrintNode, int>(Node.get_Items(i), Level));
				AddRows(Node.get_Items(i), Level + 1);
			}
		}

		public void RepaintFrame() { MvEndless.Invalidate(); }

		/// <summary>The colours of the selected cell and row.</summary>
		public void InitColors(TColor ActiveCellColor, TColor ActiveRowColor)
		{
			MvEndless.FActiveCellColor = ActiveCellColor;
			MvEndless.FActiveRowColor = ActiveRowColor;
			RepaintFrame();
		}
	}
}
