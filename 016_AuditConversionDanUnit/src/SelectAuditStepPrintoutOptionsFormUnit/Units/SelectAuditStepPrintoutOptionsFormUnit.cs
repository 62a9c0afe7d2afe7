// The unit class of SelectAuditStepPrintoutOptionsFormUnit (not in the tree): the units that use it run its class constructor
// first; the unit's globals the tree uses are not written here.
namespace SelectAuditStepPrintoutOptionsFormUnit.Units
{
	[Elrevia.Delphi.TUnitName("SelectAuditStepPrintoutOptionsFormUnit")]
	public sealed partial class SelectAuditStepPrintoutOptionsFormUnit
	{
	}
}
