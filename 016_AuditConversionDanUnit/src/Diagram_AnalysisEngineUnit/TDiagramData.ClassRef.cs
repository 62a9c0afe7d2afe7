// The class reference of TDiagramData (not in the tree; TDiagramData's class methods take it as Self).
using System.Runtime.InteropServices;

namespace Diagram_AnalysisEngineUnit
{
	public partial class TDiagramData
	{
		[ComVisible(false)]
		public partial class DiagramDataClassRef : Elrevia.Delphi.ClassReference
		{
			public static readonly DiagramDataClassRef Instance = new DiagramDataClassRef();
			public DiagramDataClassRef() { FInstanceTypeHandle = typeof(TDiagramData).TypeHandle; }
		}
	}
}
