// The unit class of NJQueryManagerUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace NJQueryManagerUnit.Units
{
	[Elrevia.Delphi.TUnitName("NJQueryManagerUnit")]
	public sealed partial class NJQueryManagerUnit
	{
	}
}
