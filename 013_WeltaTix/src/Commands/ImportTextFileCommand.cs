/*
 * Starts a text import into a newly created document and, when the import dialog succeeds, leaves
 * the start page for the default navigation page. The command is enabled only for an active,
 * unlocked, unshared storage unit whose account manipulation is not locked.
 */
using AuditStorageUnit;
using ExternalFile;
using NavigationViewFactory;
using NavigationViewInterface;
using NoTextImportFormUnit;
using ReportGeneratorPUnit;

namespace WeltaTix.Commands
{
  class ImportTextFileCommand : BaseCommand
  {

    public ImportTextFileCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
      this.Visibility = System.Windows.Visibility.Visible;
    }

    public override void Execute(object parameter)
    {
      App.auditApp.NewAppDocumentForCWConvert(false);
      // ActiveStorageUnit is read only after NewAppDocumentForCWConvert has run, so the dialog
      // gets whichever unit is active at that point; a false dialog result leaves the page as it
      // was.
      if (TNoTextImportForm.ShowDlg(App.auditApp.ActiveStorageUnit))
      {
        App.auditApp.MainForm.ShowStartPage = false;
        TNavigationViewServices.NavigationView.SetDefaultPage();
      }
    }
    public override bool CanExecute(object parameter)
    {
      // The null check comes first so the && chain never reads the other properties of a missing
      // storage unit.
      return App.auditApp.ActiveStorageUnit != null && !App.auditApp.ActiveStorageUnit.UserHasLockedFile && CurrentStorageUnitIsNotShared() && !App.auditApp.ActiveStorageUnit.UserControlHandler.LockAccountManipulation();
    }
  }
}
