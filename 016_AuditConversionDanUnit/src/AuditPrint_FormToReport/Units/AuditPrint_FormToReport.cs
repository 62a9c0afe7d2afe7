// The unit class of AuditPrint_FormToReport (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditPrint_FormToReport.Units
{
	[Elrevia.Delphi.TUnitName("AuditPrint_FormToReport")]
	public sealed partial class AuditPrint_FormToReport
	{
	}
}
