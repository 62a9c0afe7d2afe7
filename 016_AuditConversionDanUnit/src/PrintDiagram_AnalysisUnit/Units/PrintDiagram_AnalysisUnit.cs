// The unit class of PrintDiagram_AnalysisUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintDiagram_AnalysisUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintDiagram_AnalysisUnit")]
	public sealed partial class PrintDiagram_AnalysisUnit
	{
	}
}
