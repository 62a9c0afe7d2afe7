/*
 * Starts the external client register program, with entry and exit trace messages and a call
 * count; the command is hidden from the start.
 */
using MerMainFormUnit;
using ExecuteExternalUnit;
using LogNetUnit;
using CyveviaAppControlsUnit;
using MMLicenseHandler;
using WeltaTix.Classes;
using System.Windows;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
  class RunClientRegisterCommand : BaseCommand
  {
    public RunClientRegisterCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Collapsed;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{D1008CE7-EABD-4117-B258-502A5F981A39}", TLogLevel.Debug, TLogType.Trace, "=> RunClientRegisterCommand");
      LogFunctionCount.Add("{2C9D9D27-6DD5-46CE-9C46-B11DA6F5F2AB}");

      // Start and error handling are left to TExecuteExternal; this command reads no result.
      TExecuteExternal.StartClientProgram();

      Log.Msg("{A1F20DC5-520C-43A9-9D3B-B25F0EC34A83}", TLogLevel.Debug, TLogType.Trace, "RunClientRegisterCommand =>");
    }
  }
}
