// The unit class of AptaClientUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace AptaClientUnit.Units
{
	[Elrevia.Delphi.TUnitName("AptaClientUnit")]
	public sealed partial class AptaClientUnit
	{
	}
}
