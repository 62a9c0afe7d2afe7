// The records of MvAptaTestFrameUnit (not in the tree) that TMvAptaTestFrame's grid painting passes to its helpers: the
// cell painted and the canvas bound to the grid (GridDrawContext), and while measuring the row heights the column, the
// DrawText flags and the canvas (GridMeasureContext).
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace MvAptaTestFrameUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct GridDrawContext
	{
		public int ACol;
		public int ARow;
		public TControlCanvas Canvas;
	}

	[StructLayout(LayoutKind.Auto)]
	internal struct GridMeasureContext
	{
		public int Col;
		public uint Format;
		public TControlCanvas Canvas;
	}
}
