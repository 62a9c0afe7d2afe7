/*
 * Opens the quality-control PDF given at construction, enabled only while a page other than the
 * start page is active.
 */
using LogNetUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  internal class QualityControlCommand : BaseCommand
  {
    private string _filePath = "";
    public QualityControlCommand(string commandDescription, string filePath)
    {
      _filePath = filePath;
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Visible;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{B9797E5E-B9C4-4236-8D2E-0B55B990464B}", TLogLevel.Debug, TLogType.Trace, "=> QualityControlCommand");
      LogFunctionCount.Add("{0A79AB42-E693-4FB6-8453-386D66DA10D1}");
      // Always opens the path stored by the constructor; the command parameter plays no part.
      BaseCommand.StartPdfReader(this._filePath);
      Log.Msg("{90F7996E-0454-4B6C-BD53-304F982D9708}", TLogLevel.Debug, TLogType.Trace, "QualityControlCommand =>");
    }
   
    /// <summary>
    /// Enabled only while a page other than the start page is shown.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
      return IsOtherThanStartPageActive();
    }
  }
}
