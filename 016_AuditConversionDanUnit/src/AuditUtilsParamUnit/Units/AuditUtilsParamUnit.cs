// The unit class of AuditUtilsParamUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditUtilsParamUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditUtilsParamUnit")]
	public sealed partial class AuditUtilsParamUnit
	{
	}
}
