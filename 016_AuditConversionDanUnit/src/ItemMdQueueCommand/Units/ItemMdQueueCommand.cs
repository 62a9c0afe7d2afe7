// The unit class of ItemMdQueueCommand (not in the tree): the units that use it run its class constructor first; the unit's
// globals the tree uses are not written here.
namespace ItemMdQueueCommand.Units
{
	[Elrevia.Delphi.TUnitName("ItemMdQueueCommand")]
	public sealed partial class ItemMdQueueCommand
	{
	}
}
