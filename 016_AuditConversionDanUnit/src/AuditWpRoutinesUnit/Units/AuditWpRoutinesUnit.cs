// The unit class of AuditWpRoutinesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditWpRoutinesUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditWpRoutinesUnit")]
	public sealed partial class AuditWpRoutinesUnit
	{
	}
}
