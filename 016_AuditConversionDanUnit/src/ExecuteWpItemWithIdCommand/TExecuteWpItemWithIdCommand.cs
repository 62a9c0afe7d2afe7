/*
 * Queued command that searches the storage unit's navigation tree for the word processor item
 * whose model identifier equals a stored number, and executes that item; if no item matches, it
 * does nothing.
 */
using Elrevia.Delphi;
using CommandQueueUnit;
using MvNavigationTreeUnit;

namespace ExecuteWpItemWithIdCommand
{
	[TUnitNameAttribute("ExecuteWpItemWithIdCommand")]
	public class TExecuteWpItemWithIdCommand : TQueueCommand
	{
		/// <summary>
		/// Execute casts this to TAuditStorageUnit, so only an audit storage unit may be passed in.
		/// </summary>
		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		internal int FWpId;

		public TExecuteWpItemWithIdCommand(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, int WpId)
		{
			FAppStorageUnit = AppStorageUnit;
			FWpId = WpId;
		}

		/// <summary>This command expands the wp item with the supplied id</summary>
		public override void Execute()
		{
			TWpItemMd WpItem;
			// Uses the integer-id overload of FindWpItem, which matches only items whose resolved
			// word processor model has this Identifier.
			WpItem = TWpItemMd.FindWpItem(TWpItemMd.WpItemMdMeta.Instance, FWpId, ((AuditStorageUnit.TAuditStorageUnit)  FAppStorageUnit).GetTreeModel(true));
			if (WpItem != null)
			{
				WpItem.Execute();
			}
		}

		static TExecuteWpItemWithIdCommand()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ExecuteWpItemWithIdCommand.Units.ExecuteWpItemWithIdCommand).TypeHandle);
		}
	}
}
