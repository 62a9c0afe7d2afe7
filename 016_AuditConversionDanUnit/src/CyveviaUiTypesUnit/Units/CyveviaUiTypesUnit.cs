// The unit class of CyveviaUiTypesUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CyveviaUiTypesUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaUiTypesUnit")]
	public sealed partial class CyveviaUiTypesUnit
	{
	}
}
