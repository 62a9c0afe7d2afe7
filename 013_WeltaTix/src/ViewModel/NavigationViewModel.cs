using AttachedFileExtenderUnit;
using WeltaTix.Classes;

namespace WeltaTix.ViewModel
{
  // The view model of the navigation tree (NavigationView): files dropped on an item are attached to that item.
  public class NavigationViewModel : ViewModelBase
  {
    public void DroppedFilenames(NavigationTreeItemWrapper item, string[] filenames)
    {
      foreach (string filename in filenames)
      {
        string description = "";
        bool toBeCopied = false;
        bool asReference = false;
        if (AttachExternalFileFormUnit.TAttachExternalFileForm.ShowDlg(filename, ref description, ref toBeCopied, ref asReference))
        {
          TAttachedFilesExtender filesExtender = MvUtilsUnit.TMvUtil.GetOrCreateAttachedFilesExtender(item.ItemMd);
          if (toBeCopied)
            filesExtender.AddFile(filename, description, true);
          else
            filesExtender.AddFileReference(filename, description, asReference ? -1 : 0);
        }
      }
    }
  }
}
