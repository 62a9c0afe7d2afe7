// TAuditStorageUnit.InitKeyRatioModelManager (not in the tree; TAuditApp.InitModelManager hands it the audit file's new
// key ratio manager): the audit key ratios answer the manager's external values, the event the destructor removes.
namespace AuditStorageUnit
{
	public partial class TAuditStorageUnit
	{
		public void InitKeyRatioModelManager(KeyRatioModelManagerClassUnit.TKeyRatioModelManager aManager)
		{
			aManager.AddExternalValuesEvent(AuditKeyRatioManager.BasKeyRatioEvent);
		}
	}
}
