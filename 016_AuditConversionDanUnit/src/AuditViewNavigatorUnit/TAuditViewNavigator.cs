// The visit of a form page of the navigation tree (unit AuditViewNavigatorUnit, not in the tree): the audit file (its
// storage unit id) and the address of the tree item, as TMvFormItemMd.Execute records it in TAuditApp's NavigatorList.
namespace AuditViewNavigatorUnit
{
	[Elrevia.Delphi.TUnitName("AuditViewNavigatorUnit")]
	public partial class TAuditViewNavigator : CYVEVIANavigationUnit.TMEPNavigator
	{
		public readonly int StorageUnitId;
		public readonly string Address;

		public TAuditViewNavigator(int StorageUnitId, string Address)
		{
			this.StorageUnitId = StorageUnitId;
			this.Address = Address;
		}
	}
}
