// The unit class of TemplatesUnit (not in the tree; its TTemplateHandler stands in TemplatesUnit/TTemplateHandler.cs): the
// units that use it run its class constructor first; the unit's globals the tree uses are not written here.
namespace TemplatesUnit.Units
{
	[Elrevia.Delphi.TUnitName("TemplatesUnit")]
	public sealed partial class TemplatesUnit
	{
	}
}
