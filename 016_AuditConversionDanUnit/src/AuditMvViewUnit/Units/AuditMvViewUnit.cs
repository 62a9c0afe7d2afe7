// The unit class of AuditMvViewUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditMvViewUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditMvViewUnit")]
	public sealed partial class AuditMvViewUnit
	{
	}
}
