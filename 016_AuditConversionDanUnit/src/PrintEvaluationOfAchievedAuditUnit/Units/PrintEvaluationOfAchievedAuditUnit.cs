// The unit class of PrintEvaluationOfAchievedAuditUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintEvaluationOfAchievedAuditUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintEvaluationOfAchievedAuditUnit")]
	public sealed partial class PrintEvaluationOfAchievedAuditUnit
	{
	}
}
