// The unit class of AssetOrDebtRowAttributeUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AssetOrDebtRowAttributeUnit.Units
{
	[Elrevia.Delphi.TUnitName("AssetOrDebtRowAttributeUnit")]
	public sealed partial class AssetOrDebtRowAttributeUnit
	{
	}
}
