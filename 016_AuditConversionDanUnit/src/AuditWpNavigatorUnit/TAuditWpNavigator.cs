// The visit of a word-processor document (unit AuditWpNavigatorUnit, not in the tree): the audit file (its storage unit
// id) and the document's id in the tree (TWpItemMd.WpId), as TWpItemMd.Execute records it in TAuditApp's NavigatorList
// (as TAuditViewNavigator does for a form page).
namespace AuditWpNavigatorUnit
{
	[Elrevia.Delphi.TUnitName("AuditWpNavigatorUnit")]
	public partial class TAuditWpNavigator : CYVEVIANavigationUnit.TMEPNavigator
	{
		public readonly int StorageUnitId;
		public readonly string WpId;

		public TAuditWpNavigator(int StorageUnitId, string WpId)
		{
			this.StorageUnitId = StorageUnitId;
			this.WpId = WpId;
		}
	}
}
