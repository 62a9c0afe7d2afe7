/*
 * Switches global logging on or off each time the command runs.
 */
using LogNetUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  internal class LoggingActiveCommand : BaseCommand
  {
    public LoggingActiveCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{A1CDF067-3B83-4C3B-BF90-88B89A2EB40A}", TLogLevel.Debug, TLogType.Trace, "=> LoggingActiveCommand");
      LogFunctionCount.Add("{E4FD4206-7FC7-4FFD-BE64-01B7C624E757}");
      // Flips the shared flag, so two runs in a row restore the original state.
      Log.LogActive = !Log.LogActive;
      Log.Msg("{ECFE4F8F-6F52-4BF5-9557-940FA2027278}", TLogLevel.Debug, TLogType.Trace, "LoggingActiveCommand =>");
    }
  }
}
