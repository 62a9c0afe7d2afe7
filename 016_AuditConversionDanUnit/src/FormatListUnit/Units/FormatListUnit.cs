// The unit class of FormatListUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace FormatListUnit.Units
{
	[Elrevia.Delphi.TUnitName("FormatListUnit")]
	public sealed partial class FormatListUnit
	{
	}
}
