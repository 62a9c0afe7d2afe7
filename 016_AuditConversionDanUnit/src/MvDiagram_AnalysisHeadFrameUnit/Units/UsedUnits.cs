// The unit class of FormCheckListFrameUnit (not in the tree): MvDiagram_AnalysisHeadFrameUnit runs its class
// constructor first; the unit has no globals the tree reaches through it.
namespace FormCheckListFrameUnit.Units
{
	public sealed partial class FormCheckListFrameUnit
	{
	}
}
