// The unit class of PrintAnalysisHeadUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintAnalysisHeadUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintAnalysisHeadUnit")]
	public sealed partial class PrintAnalysisHeadUnit
	{
	}
}
