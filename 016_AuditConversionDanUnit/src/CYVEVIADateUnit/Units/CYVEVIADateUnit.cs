// The unit class of CYVEVIADateUnit (not in the tree): the units that use it run its class constructor first; the unit
// has no globals the tree uses.
namespace CYVEVIADateUnit.Units
{
	[Elrevia.Delphi.TUnitName("CYVEVIADateUnit")]
	public sealed partial class CYVEVIADateUnit
	{
	}
}
