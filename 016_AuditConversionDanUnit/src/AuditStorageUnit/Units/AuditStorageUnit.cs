// The unit class of AuditStorageUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditStorageUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditStorageUnit")]
	public sealed partial class AuditStorageUnit
	{
	}
}
