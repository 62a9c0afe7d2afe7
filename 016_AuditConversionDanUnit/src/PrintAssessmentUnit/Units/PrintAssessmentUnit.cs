// The unit class of PrintAssessmentUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintAssessmentUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintAssessmentUnit")]
	public sealed partial class PrintAssessmentUnit
	{
	}
}
