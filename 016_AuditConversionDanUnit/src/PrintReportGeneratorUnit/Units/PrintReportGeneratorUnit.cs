// The unit class of PrintReportGeneratorUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace PrintReportGeneratorUnit.Units
{
	[Elrevia.Delphi.TUnitName("PrintReportGeneratorUnit")]
	public sealed partial class PrintReportGeneratorUnit
	{
	}
}
