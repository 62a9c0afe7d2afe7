// The unit class of StorageAccessManagerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace StorageAccessManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("StorageAccessManagerUnit")]
	public sealed partial class StorageAccessManagerUnit
	{
	}
}
