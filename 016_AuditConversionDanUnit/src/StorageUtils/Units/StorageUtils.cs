// The unit class of StorageUtils (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace StorageUtils.Units
{
	[Elrevia.Delphi.TUnitName("StorageUtils")]
	public sealed partial class StorageUtils
	{
	}
}
