// CyveviaRowFrameUnit (not in the tree): the frame of a printout row: its columns (cells), each ending at a position
// (mm from the left margin) with the borders drawn around it and a gray background (percent, 0 = none).
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;
using FrameTypesUnit;

namespace CyveviaRowFrameUnit
{
	[TUnitName("CyveviaRowFrameUnit")]
	public partial class TCyveviaFrameCell
	{
		public int EndPosition;
		public TBorderSet Borders;
		public int GrayBackground;
	}

	[TUnitName("CyveviaRowFrameUnit")]
	public partial class TCyveviaRowFrame
	{
		internal readonly List<TCyveviaFrameCell> FCells = new List<TCyveviaFrameCell>();

		/// <summary>The number of cells; more cells are added empty, fewer drop the last ones.</summary>
		[Browsable(false)]
		public int Columns
		{
			get { return FCells.Count; }
			set
			{
				while (FCells.Count < value) FCells.Add(new TCyveviaFrameCell());
				if (value >= 0 && FCells.Count > value) FCells.RemoveRange(value, FCells.Count - value);
			}
		}

		/// <summary>The cells (Cells[i] as get_Cells(i)).</summary>
		[Browsable(false)] public IList<TCyveviaFrameCell> Cells { get { return FCells; } }
		public TCyveviaFrameCell get_Cells(int Index) { return FCells[Index]; }

		public void Free() { FCells.Clear(); }
	}
}
