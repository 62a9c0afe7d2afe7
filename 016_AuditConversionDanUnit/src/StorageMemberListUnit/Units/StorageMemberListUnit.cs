// The unit class of StorageMemberListUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace StorageMemberListUnit.Units
{
	[Elrevia.Delphi.TUnitName("StorageMemberListUnit")]
	public sealed partial class StorageMemberListUnit
	{
	}
}
