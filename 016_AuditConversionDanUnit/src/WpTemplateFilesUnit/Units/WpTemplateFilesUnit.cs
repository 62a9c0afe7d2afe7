// The unit class of WpTemplateFilesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace WpTemplateFilesUnit.Units
{
	[Elrevia.Delphi.TUnitName("WpTemplateFilesUnit")]
	public sealed partial class WpTemplateFilesUnit
	{
	}
}
