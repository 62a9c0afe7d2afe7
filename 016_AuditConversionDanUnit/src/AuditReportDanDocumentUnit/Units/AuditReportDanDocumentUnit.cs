// The unit class of AuditReportDanDocumentUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditReportDanDocumentUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditReportDanDocumentUnit")]
	public sealed partial class AuditReportDanDocumentUnit
	{
	}
}
