// TAuditApp's destructor (not in the tree; IDisposable is declared on the class): marks the application as
// destroying, tells the observers, frees the open audit files and stops the idle events.
namespace AuditAppUnit
{
	public abstract partial class TAuditApp
	{
		public virtual void Dispose()
		{
			if (Disposed_)
				return;
			AppStatusSet = AppStatusSet | TAppStatusSet.asDestroying;
			NotifyObservers(cNotificationMsg_AppDestroying, this);
			for (int I = FAuditStorageUnitList.Count - 1; I >= 0; I--)
				FAuditStorageUnitList.Delete(I);
			CApplicationEvents.Free();
			Disposed_ = true;
		}
	}
}
