// The unit class of TemplateManagementUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace TemplateManagementUnit.Units
{
	[Elrevia.Delphi.TUnitName("TemplateManagementUnit")]
	public sealed partial class TemplateManagementUnit
	{
	}
}
