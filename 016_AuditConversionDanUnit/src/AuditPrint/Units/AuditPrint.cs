// The unit class of AuditPrint (its classes are in AuditPrint/): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditPrint.Units
{
	[Elrevia.Delphi.TUnitName("AuditPrint")]
	public sealed partial class AuditPrint
	{
	}
}
