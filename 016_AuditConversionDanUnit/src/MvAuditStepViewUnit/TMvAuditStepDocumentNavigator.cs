// The visit of an audit-step document page (TMvAuditStepDocumentNavigator; not in the tree): the audit file (its storage
// unit id) and the audit-step model shown, as TAuditStepFrame records it in TAuditApp's NavigatorList (as
// TAuditViewNavigator does for a form page of the tree).
namespace MvAuditStepViewUnit
{
	[Elrevia.Delphi.TUnitName("MvAuditStepViewUnit")]
	public partial class TMvAuditStepDocumentNavigator : CYVEVIANavigationUnit.TMEPNavigator
	{
		public readonly int StorageUnitId;
		public readonly MvAuditStepUnit.TMvAuditStepModel Model;

		public TMvAuditStepDocumentNavigator(int StorageUnitId, MvAuditStepUnit.TMvAuditStepModel Model)
		{
			this.StorageUnitId = StorageUnitId;
			this.Model = Model;
		}
	}
}
