using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Turns the selected file copied into the audit file into a reference to the file it was copied from (same
  // description and year); the copy's attachment goes.
  public class ChangeExtFileConnectionToRefCommand : ExtFileBaseCommand
  {
    public ChangeExtFileConnectionToRefCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      if (!CanExecute(parameter))
        return;
      AttachedFileExtenderUnit.TAttachedFile copy = Model.SelectedAttachedFile._AttachedFile;
      AttachedFileExtenderUnit.TAttachedFilesExtender files = copy.Owner;
      files.AddFileReference(copy.FilePath, copy.Description, copy.Year);
      files.Delete(files.IndexOf(copy));
      Refresh();
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.SelectedAttachedFile != null && Model.SelectedAttachedFile._AttachedFile.IsExternalFile();
    }
  }
}
