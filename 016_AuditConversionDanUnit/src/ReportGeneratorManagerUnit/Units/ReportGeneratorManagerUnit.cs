// The unit class of ReportGeneratorManagerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ReportGeneratorManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("ReportGeneratorManagerUnit")]
	public sealed partial class ReportGeneratorManagerUnit
	{
	}
}
