// The unit class of PrintSummaryJudgement (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintSummaryJudgement.Units
{
	[Elrevia.Delphi.TUnitName("PrintSummaryJudgement")]
	public sealed partial class PrintSummaryJudgement
	{
	}
}
