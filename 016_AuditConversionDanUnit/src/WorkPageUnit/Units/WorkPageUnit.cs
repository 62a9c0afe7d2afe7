// The unit class of WorkPageUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace WorkPageUnit.Units
{
	[Elrevia.Delphi.TUnitName("WorkPageUnit")]
	public sealed partial class WorkPageUnit
	{
	}
}
