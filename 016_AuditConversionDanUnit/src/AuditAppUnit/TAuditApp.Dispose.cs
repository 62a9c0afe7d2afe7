// TAuditApp's destructor (not in the tree; IDisposable is declared on the class): marks the application as
// destroying, tells the observers, frees the open audit files, stops the idle events and frees its DDE conversation
// (owned by the Application object, it would keep its name taken).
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
			AarsafslutDdeServerConv.Free();
			Disposed_ = true;
		}
	}
}
