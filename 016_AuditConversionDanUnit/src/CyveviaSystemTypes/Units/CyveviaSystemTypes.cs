// The unit class of CyveviaSystemTypes (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CyveviaSystemTypes.Units
{
	[Elrevia.Delphi.TUnitName("CyveviaSystemTypes")]
	public sealed partial class CyveviaSystemTypes
	{
	}
}
