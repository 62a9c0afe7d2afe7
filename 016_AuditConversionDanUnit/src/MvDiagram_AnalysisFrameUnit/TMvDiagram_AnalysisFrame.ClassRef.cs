// Missing pieces of MvDiagram_AnalysisFrameUnit (not in the tree): the frame's class reference (the Self of its class
// method CreateADiagram, which the printout calls too) and the unit class its class constructor runs.
namespace MvDiagram_AnalysisFrameUnit
{
	public partial class TMvDiagram_AnalysisFrame
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		public new partial class FrameClassRef : Elrevia.Vcl.TFrame.FrameClassRef
		{
			public static new readonly FrameClassRef Instance = new FrameClassRef();
			public FrameClassRef() { FInstanceTypeHandle = typeof(TMvDiagram_AnalysisFrame).TypeHandle; FClassParent = Elrevia.Vcl.TFrame.FrameClassRef.Instance; }
		}
	}
}

namespace MvDiagram_AnalysisFrameUnit.Units
{
	[Elrevia.Delphi.TUnitName("MvDiagram_AnalysisFrameUnit")]
	public sealed partial class MvDiagram_AnalysisFrameUnit { }
}
