// ItemMdQueueCommand.TItemMdQueueCommand (not in the tree): the queued command of the unit ItemMdQueueCommand that runs
// the navigation tree item at a model address (the application's "ExecuteItemMdCommand").
using CommandQueueUnit;
using MvNavigationTreeUnit;

namespace ItemMdQueueCommand
{
	[Elrevia.Delphi.TUnitName("ItemMdQueueCommand")]
	public class TItemMdQueueCommand : TQueueCommand
	{
		internal AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;
		internal string FAddress;

		public TItemMdQueueCommand(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, string Address)
		{
			FAuditStorageUnit = AuditStorageUnit;
			FAddress = Address;
		}

		/// <summary>Runs the tree item at the address; nothing when the file has no item there.</summary>
		public override void Execute()
		{
			TItemMd Item = FAuditStorageUnit?.GetTreeModel(false)?.GetModelWithAddress(FAddress) as TItemMd;
			if (Item != null)
				Item.Execute();
		}

		static TItemMdQueueCommand()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ItemMdQueueCommand.Units.ItemMdQueueCommand).TypeHandle);
		}
	}
}
