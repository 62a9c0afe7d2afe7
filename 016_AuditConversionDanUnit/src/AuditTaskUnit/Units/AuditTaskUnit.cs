// The unit class of AuditTaskUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditTaskUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditTaskUnit")]
	public sealed partial class AuditTaskUnit
	{
	}
}
