/*
 * Holds small value groups: one holds a notify interface, and the others are canvas bundles used
 * in grid drawing. Each bundle adds to the TControlCanvas only what it needs: a column and a
 * ushort format, a row and column pair, a format alone, or nothing.
 */
using System.Runtime.InteropServices;
using StepMetaDataDocumentHandlerTypesUnit;
using TaStatementUnit;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Grids;
using TaQueryUnit;

namespace AuditStepSelectionQueriesFrameUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct TaNotifyHolder
	{
		public ITaNotifyApp TaNotifyApp;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct GridCellDraw
	{
		public TControlCanvas Canvas;
		public int Col;
		public ushort Format;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct CanvasHolder
	{
		public TControlCanvas Canvas;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct GridCellCanvas
	{
		public int ACol;
		public int ARow;
		public TControlCanvas Canvas;
	}
	
	
	[StructLayout(LayoutKind.Auto)]
	internal struct CanvasFormat
	{
		public TControlCanvas Canvas;
		public ushort Format;
	}
	
	
} /* namespace AuditStepSelectionQueriesFrameUnit */
