/*
 * Repairs the accounts database of the active storage unit after a yes/no confirmation, closing
 * all views first and reporting an error when the repair does not finish.
 */
using System;
using AccountsManagerInterfaceUnit;
using AuditStorageUnit;
using AMConstantsUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using WeltaTix.Classes;
using ViewUtils;

namespace WeltaTix.Commands
{
  class RepairDbCommand : BaseCommand
  {
    public RepairDbCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{10B62194-967C-4EED-8E3A-7E3B69B8F631}", TLogLevel.Debug, TLogType.Trace, "=> RepairDbCommand");
      LogFunctionCount.Add("{3F73BF3E-27A7-4B4A-A0B3-2D7B53AA90A0}");
      // Any answer other than the yes button ends the command without changes.
      TAskMsgResult result = TMEPMessages.AskMsg(101, "Are you sure?");
      if (result == TAskMsgResult.yesbutton)
      {
        // Close all views.
        TViewUtils.CloseAllViews();

        // Starts as false so any path that does not reach Done counts as failure.
        bool resultOk = false;

        try
        {
          IRepairDbResult repairResult = App.auditApp.ActiveStorageUnit.AccountsManager.RepairAMDatabase();
          // Success means the repair reports the Done stage; any other stage is handled like an
          // exception.
          resultOk = repairResult.GetRepairStage() == TRepairDbStages.Done;
        }
        catch (Exception)
        {
          resultOk = false;
        }

        // The error message is shown once for both a thrown exception and an unfinished repair.
        if (resultOk == false)
          TMEPMessages.ErrMsg(TErrMsgKind.OutOfRange, 100000, "Saldobalansens databas kunde inte repareras. Kontakta Nordvik Softs tekniksupport.", "", "");
      }
      Log.Msg("{1BA71D2E-9D1D-412E-8CD5-0D6326102BDE}", TLogLevel.Debug, TLogType.Trace, "RepairDbCommand =>");
    }
  }
}
