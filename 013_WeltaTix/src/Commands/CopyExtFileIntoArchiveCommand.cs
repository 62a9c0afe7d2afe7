using Microsoft.Win32;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Attaches files chosen in the file dialog to the active item, as files dropped on the view are (each asked for its
  // description and whether it is copied into the audit file).
  public class CopyExtFileIntoArchiveCommand : ExtFileBaseCommand
  {
    public CopyExtFileIntoArchiveCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      OpenFileDialog ofd = new OpenFileDialog { Multiselect = true };
      if (ofd.ShowDialog() == true)
      {
        Model.DroppedFilenames(ofd.FileNames);
        Refresh();
      }
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.IsAttachFilesAllowed;
    }
  }
}
