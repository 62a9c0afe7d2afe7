// The unit class of CyveviaGuiUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CyveviaGuiUnit.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaGuiUnit")]
	public sealed partial class CyveviaGuiUnit
	{
	}
}
