// The unit class of CYVEVIAManagerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CYVEVIAManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("CYVEVIAManagerUnit")]
	public sealed partial class CYVEVIAManagerUnit
	{
	}
}
