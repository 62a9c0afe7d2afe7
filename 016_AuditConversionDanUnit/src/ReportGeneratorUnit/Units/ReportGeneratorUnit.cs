// The unit class of ReportGeneratorUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ReportGeneratorUnit.Units
{
	[Elrevia.Delphi.TUnitName("ReportGeneratorUnit")]
	public sealed partial class ReportGeneratorUnit
	{
	}
}
