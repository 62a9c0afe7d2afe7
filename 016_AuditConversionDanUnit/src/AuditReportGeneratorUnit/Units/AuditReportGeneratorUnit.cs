// The unit class of AuditReportGeneratorUnit (its classes are in AuditReportGeneratorUnit/): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditReportGeneratorUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditReportGeneratorUnit")]
	public sealed partial class AuditReportGeneratorUnit
	{
	}
}
