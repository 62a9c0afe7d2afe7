// The unit class of CommandQueueUnit (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace CommandQueueUnit.Units
{
	[Elrevia.Delphi.TUnitName("CommandQueueUnit")]
	public sealed partial class CommandQueueUnit
	{
	}
}
