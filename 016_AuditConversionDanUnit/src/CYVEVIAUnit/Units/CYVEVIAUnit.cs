// The unit class of CYVEVIAUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CYVEVIAUnit.Units
{
	[Elrevia.Delphi.TUnitName("CYVEVIAUnit")]
	public sealed partial class CYVEVIAUnit
	{
	}
}
