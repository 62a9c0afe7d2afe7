// The frame of MvDiagram_AnalysisHeadFrameUnit (not in the tree: neither its code nor its form file). The tree only
// names the class (its unit class); nothing creates it, so it stands as a bare frame.
using System.ComponentModel;
using Elrevia.Delphi;

namespace MvDiagram_AnalysisHeadFrameUnit
{
	[TUnitName("MvDiagram_AnalysisHeadFrameUnit")]
	public partial class TMvDiagram_AnalysisHeadFrame : Elrevia.Vcl.TFrame
	{
		static TMvDiagram_AnalysisHeadFrame()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.MvDiagram_AnalysisHeadFrameUnit).TypeHandle);
		}

		public TMvDiagram_AnalysisHeadFrame(Component AOwner) : base(AOwner)
		{
		}
	}
}
