/*
 * Shows the operation status for bureau files. CanExecute also sets the command's visibility, so
 * each time it is queried the menu entry is shown or hidden.
 */
using AccountsManagerInterfaceUnit;
using AuditStorageUnit;
using LogNetUnit;
using CYVEVIAMessagesUnit;
using NewYearDocumentationPdfUnit;
using ViewUtils;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
  internal class OperationStatusCommand : BaseCommand
  {
    public OperationStatusCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Visible;
    }

    public override void Execute(object parameter)
    {
      Log.Msg("{4FE7E1E6-0A31-477E-BBC3-42DB01BFC071}", TLogLevel.Debug, TLogType.Trace, "=> OperationStatusCommand");
      LogFunctionCount.Add("{7D10A2AE-21EC-4AC1-9872-DF81E1E7A561}");
      App.auditApp.ShowStatus();
      Log.Msg("{B71AE2AF-5CBF-4A70-A335-CCF3F0F01F88}", TLogLevel.Debug, TLogType.Trace, "OperationStatusCommand =>");
    }
    public override bool CanExecute(object parameter)
    {
      var ds = App.auditApp.ActiveStorageUnit;
      // Visible whenever a storage unit exists and the bureau connection is up, even if the file
      // is not a bureau file.
      if (ds != null && App.auditApp.BurauIsConnected)
        this.Visibility = System.Windows.Visibility.Visible;
      else
        this.Visibility = System.Windows.Visibility.Collapsed;

      // Enabled only when the file is also a bureau file, so the entry can be visible yet
      // disabled.
      return ds != null && (App.auditApp.BurauIsConnected && ds.IsBureauFile);
    }
  }
}
