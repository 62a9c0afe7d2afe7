// The error register's jump to a form page (unit NavigationViewTypesUnit, not in the tree): the error seekers give each
// error a TExecuteMvForm of the page to fix it on; executed (from the info view's error list) it shows that page: the
// form item with the form id in the active audit file's navigation tree.
namespace NavigationViewTypesUnit
{
	[Elrevia.Delphi.TUnitName("NavigationViewTypesUnit")]
	public partial class TExecuteMvForm : ErrorRegistrationUnit.IExecuteCommand
	{
		internal string FFormId;

		public TExecuteMvForm(string FormId) { FFormId = FormId; }

		public void Execute()
		{
			AuditStorageUnit.TAuditStorageUnit StorageUnit = AuditAppUnit.Units.AuditAppUnit.AuditApp.ActiveStorageUnit;
			MvNavigationTreeUnit.TMvFormItemMd FormItem = StorageUnit == null ? null : MvNavigationTreeUnit.TMvFormItemMd.FindMvForm(StorageUnit.GetTreeModel(false), FFormId);
			if (FormItem != null) FormItem.Execute();
		}
	}
}
