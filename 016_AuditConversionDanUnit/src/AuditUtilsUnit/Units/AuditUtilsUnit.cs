// The unit class of AuditUtilsUnit (not in the tree): TAuditUtils runs its class constructor first; the unit has no
// globals the tree uses.
namespace AuditUtilsUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditUtilsUnit")]
	public sealed partial class AuditUtilsUnit
	{
	}
}
