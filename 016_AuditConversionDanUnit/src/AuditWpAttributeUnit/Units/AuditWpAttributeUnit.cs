// The unit class of AuditWpAttributeUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditWpAttributeUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditWpAttributeUnit")]
	public sealed partial class AuditWpAttributeUnit
	{
	}
}
