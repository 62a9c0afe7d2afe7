// The shell's part of the navigation tree's word-processor items: each audit file gets the builder of its items (a
// command the core queues, TExecuteWpItemWithIdCommand, runs at the main window's idle: TWeltaTixAuditApp.EnqueueCommand).
using AuditStorageUnit;

namespace WeltaTix.Classes
{
	public partial class TWeltaTixAuditApp
	{
		public override WpItemMdTreeBuilderInterfaceUnit.IWpItemMdTreeBuilder WpItemMdTreeBuilderFactory(TAuditStorageUnit AuditStorageUnit)
		{
			return new TWpItemMdTreeBuilder(AuditStorageUnit);
		}
	}
}
