// The unit class of CustomerInfoUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CustomerInfoUnit.Units
{
	[Elrevia.Delphi.TUnitName("CustomerInfoUnit")]
	public sealed partial class CustomerInfoUnit
	{
	}
}
