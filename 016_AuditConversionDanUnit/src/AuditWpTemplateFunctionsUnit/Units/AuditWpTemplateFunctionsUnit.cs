// The unit class of AuditWpTemplateFunctionsUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AuditWpTemplateFunctionsUnit.Units
{
	[Elrevia.Delphi.TUnitName("AuditWpTemplateFunctionsUnit")]
	public sealed partial class AuditWpTemplateFunctionsUnit
	{
	}
}
