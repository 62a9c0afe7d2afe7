// The unit class of AuditFormMdUnit (its classes are in AuditFormMdUnit/): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditFormMdUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditFormMdUnit")]
	public sealed partial class AuditFormMdUnit
	{
	}
}
