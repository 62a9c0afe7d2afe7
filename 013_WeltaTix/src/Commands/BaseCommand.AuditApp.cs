using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  // The state checks of BaseCommand that ask the audit application.
  public abstract partial class BaseCommand
  {
    // The view of the open audit file, null when no file is open.
    protected AuditStorageUnit.TAuditStorageUnit ActiveView()
    {
      return App.auditApp.ActiveStorageUnit;
    }

    protected bool IsOtherThanStartPageActive()
    {
      return ActiveView() != null && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ShowStartPage;
    }

    // A file shared with others carries the guid of its share in its access manager.
    protected bool CurrentStorageUnitIsNotShared()
    {
      var ds = App.auditApp.ActiveStorageUnit;
      return ds != null && string.IsNullOrEmpty(ds.AccessManager.ShareGuid);
    }
  }
}
