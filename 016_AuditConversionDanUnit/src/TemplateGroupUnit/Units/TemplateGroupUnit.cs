// The unit class of TemplateGroupUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace TemplateGroupUnit.Units
{
	[Elrevia.Delphi.TUnitName("TemplateGroupUnit")]
	public sealed partial class TemplateGroupUnit
	{
	}
}
