/*
 * Opens the application's program folder, taken from the global settings instance, in the file
 * explorer, with entry and exit trace messages and a call count.
 */
using ExecuteExternalUnit;
using LogNetUnit;
using CyveviaSystemTypes;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  internal class ExploreProgramPathCommand : BaseCommand
  {
    public ExploreProgramPathCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{BE80B720-FBDC-4947-AD66-FE99AC3F3E59}", TLogLevel.Debug, TLogType.Trace, "=> ExploreProgramPathCommand");
      LogFunctionCount.Add("{9235403E-8433-4CC9-BBB4-CCD2BE64A207}");
      // The path is read at each execution, not cached, so it follows the global value current at
      // that moment.
      string dir = TMEPGlobal.GetInstance().ProgramPath;
      TExecuteExternal.ExploreFolder(dir, false, false);
      Log.Msg("{6361C3E0-0F78-43D7-83EA-BC9AD7AAB234}", TLogLevel.Debug, TLogType.Trace, "ExploreProgramPathCommand =>");
    }
  }
}
