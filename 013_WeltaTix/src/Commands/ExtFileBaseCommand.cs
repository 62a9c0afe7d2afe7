using NavigationViewInterface;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Base of the attached-files view's commands (not in the tree): the view model they work on (its selected file, the
  // active navigation item's files); they run while an audit file is open with an active item whose files the user
  // may change (InfoViewModel.HasAccess).
  public abstract class ExtFileBaseCommand : BaseCommand
  {
    protected ExtFileBaseCommand(InfoViewModel model)
    {
      Model = model;
    }

    public InfoViewModel Model { get; private set; }

    public override bool CanExecute(object parameter)
    {
      return App.auditApp != null && App.auditApp.ActiveStorageUnit != null && TNavigationViewServices.NavigationView != null
        && TNavigationViewServices.NavigationView.ActiveItem != null && Model.HasAccess;
    }

    // The active item's attached files, made when it has none.
    protected AttachedFileExtenderUnit.TAttachedFilesExtender ActiveItemFiles()
    {
      return MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(TNavigationViewServices.NavigationView.ActiveItem);
    }

    // The view's list of the active item's files shown again.
    protected void Refresh()
    {
      TNavigationViewServices.NotifyOnChange(TNavigationViewEvent.navSelectItemChanged, this);
    }
  }
}
