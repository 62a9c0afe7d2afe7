// The unit class of ModifyedAuditReportHandlerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ModifyedAuditReportHandlerUnit.Units
{
	[Elrevia.Delphi.TUnitName("ModifyedAuditReportHandlerUnit")]
	public sealed partial class ModifyedAuditReportHandlerUnit
	{
	}
}
