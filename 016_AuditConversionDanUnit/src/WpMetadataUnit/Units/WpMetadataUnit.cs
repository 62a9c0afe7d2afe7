// The unit class of WpMetadataUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace WpMetadataUnit.Units
{
	[Elrevia.Delphi.TUnitName("WpMetadataUnit")]
	public sealed partial class WpMetadataUnit
	{
	}
}
