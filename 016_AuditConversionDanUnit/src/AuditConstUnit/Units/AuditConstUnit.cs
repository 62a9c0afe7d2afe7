// The unit class of AuditConstUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditConstUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditConstUnit")]
	public sealed partial class AuditConstUnit
	{
	}
}
