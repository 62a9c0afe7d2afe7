// The shell's part of the navigation tree's word-processor items: each audit file gets the builder of its items; a
// command the core queues (TExecuteWpItemWithIdCommand: open the document made from a template) runs once the main
// window's messages waiting before it are handled (what the WPF shell's DelphiSideComand does: WPF does not run here).
using AuditStorageUnit;

namespace WeltaTix.Classes
{
	public partial class TWeltaTixAuditApp
	{
		public override WpItemMdTreeBuilderInterfaceUnit.IWpItemMdTreeBuilder WpItemMdTreeBuilderFactory(TAuditStorageUnit AuditStorageUnit)
		{
			return new TWpItemMdTreeBuilder(AuditStorageUnit);
		}

		public override void EnqueueCommand(CommandQueueUnit.TQueueCommand Command)
		{
			((System.Windows.Forms.Control)AuditAppUnit.Units.AuditAppUnit.NewMainForm).BeginInvoke((System.Action)(() => Command.Execute()));
		}
	}
}
