/*
 * Locks the active storage unit's file for the user when a page other than the start page is shown
 * and the file is neither shared nor already locked by this user.
 */
using LogNetUnit;
using NewYearDocumentationPdfUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  internal class LockFileCommand : BaseCommand
  {
    public LockFileCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{(1E2DA77C-51FA-4274-9E62-B9987DA1B173)}", TLogLevel.Debug, TLogType.Trace, "=> LockFileCommand");
      LogFunctionCount.Add("{C11BBC3A-454C-4676-91CD-F45641B15D8C}");
      // Passes false and the ask-old-way option for the new-year documentation step; both are
      // fixed for this command.
      App.auditApp.UserLockFile(App.auditApp.ActiveStorageUnit, false, TAskResultNewYearDocumentationPdf.nydoAskOldWay);
      Log.Msg("{07B42BC4-42F7-44F4-9778-2952311F8B2A}", TLogLevel.Debug, TLogType.Trace, "LockFileCommand =>");
    }


    public override bool CanExecute(object parameter)
    {
      var ds = App.auditApp.ActiveStorageUnit;
      // Once the user has locked the file, UserHasLockedFile turns this command off, so it cannot
      // lock the same file twice.
      return IsOtherThanStartPageActive() && CurrentStorageUnitIsNotShared() && !ds.UserHasLockedFile;
    }
  }
}
