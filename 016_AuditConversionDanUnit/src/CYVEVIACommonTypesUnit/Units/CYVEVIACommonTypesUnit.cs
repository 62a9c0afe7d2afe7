// The unit class of CYVEVIACommonTypesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CYVEVIACommonTypesUnit.Units
{
	[Elrevia.Delphi.TUnitName("CYVEVIACommonTypesUnit")]
	public sealed partial class CYVEVIACommonTypesUnit
	{
	}
}
