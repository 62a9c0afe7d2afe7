using System.IO;
using Microsoft.Win32;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Attaches a reference to a file chosen in the file dialog (the file stays where it is) to the active item, described
  // by its file name.
  public class AddRefOfExtFileIntoArchiveCommand : ExtFileBaseCommand
  {
    public AddRefOfExtFileIntoArchiveCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      OpenFileDialog ofd = new OpenFileDialog();
      if (ofd.ShowDialog() == true)
      {
        ActiveItemFiles().AddFileReference(ofd.FileName, Path.GetFileName(ofd.FileName), -1);
        Refresh();
      }
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.IsAttachFilesAllowed;
    }
  }
}
