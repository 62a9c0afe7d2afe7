// The unit class of WorkpageRowAttributeUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace WorkpageRowAttributeUnit.Units
{
	[Elrevia.Delphi.TUnitName("WorkpageRowAttributeUnit")]
	public sealed partial class WorkpageRowAttributeUnit
	{
	}
}
