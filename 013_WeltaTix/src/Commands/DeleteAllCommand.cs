/*
 * Runs the command that deletes everything in the running audit application, writing a trace
 * message on entry and exit and counting each call under a fixed key.
 */
using AccountsManagerInterfaceUnit;
using AuditFormMdUnit;
using AuditStorageUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using ViewUtils;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  internal class DeleteAllCommand : BaseCommand
  {
    public DeleteAllCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{F009E8E5-4A19-400F-9311-42E8152DEA58}", TLogLevel.Debug, TLogType.Trace, "=> DeleteAllCommand");
      LogFunctionCount.Add("{3E243EB0-DE06-4DD8-AA8C-0F9F6E690AFA}");
      // Passes true to DeleteAll; what that flag selects is decided by the audit application, and
      // this command always passes the same value.
      App.auditApp.DeleteAll(true);
      Log.Msg("{41DADE5B-FD33-42F4-A76C-7836D2B20D4E}", TLogLevel.Debug, TLogType.Trace, "DeleteAllCommand =>");
    }
  }
}
