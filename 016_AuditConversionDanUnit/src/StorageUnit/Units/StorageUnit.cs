// The unit class of StorageUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace StorageUnit.Units
{
	[Elrevia.Delphi.TUnitName("StorageUnit")]
	public sealed partial class StorageUnit
	{
	}
}
