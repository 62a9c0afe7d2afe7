/*
 * Removes the selected attached file from the info view, and for an external file reference can
 * also delete the referenced file. The command reads its selection from the shared InfoViewModel
 * and finds the matching extender entry through the active navigation item. The list entry is
 * removed only if the extender still holds that file.
 */
using AttachedFileExtenderUnit;
using AttachedFileInterfacesUnit;
using ExternalFile;
using MvModelUnit;
using MvUtilsUnit;
using NavigationViewInterface;
using System.IO;
using System.Windows;
using WeltaTix.Converters;
using WeltaTix.Dialogs.AuditDocumentListDlg;
using WeltaTix.ViewModel;
using Properties = WeltaTix.Properties;

namespace WeltaTix.Commands
{
  public class DeleteExtFileCommand : ExtFileBaseCommand
  {
    public DeleteExtFileCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      if(Model.SelectedAttachedFile == null)
        return;

      var docs = App.auditApp.ActiveStorageUnit;
      var content = Properties.Resources.InfoView_DeleteLinkQuestionNew;
      // The question shown in the dialog depends on whether the active storage unit's file is
      // shared; the caption is the same in both cases.
      if (docs.AccessManager.FileShared())
        content = Properties.Resources.InfoView_DeleteLinkQuestionFileSharde;

      var attachedFileExtender = TMvUtil.GetAttachedFilesExtender(TNavigationViewServices.NavigationView.ActiveItem);

      MessageBoxResult result;

      // Only an external file reference gets the Yes/No/Cancel dialog; any other attachment skips
      // the dialog and is treated as if Yes had been answered.
      bool isAnyExternalFileReference = Model.SelectedAttachedFile._AttachedFile.IsExternalFileReference();
      if(isAnyExternalFileReference)
      {
        result = MessageBox.Show(content, Properties.Resources.InfoView_DeleteLinkQuestion_Caption, MessageBoxButton.YesNoCancel);
      }
      else
      {
        result = MessageBoxResult.Yes;
      }

      // For a reference, Yes and No both remove the entry and only Cancel aborts; for other
      // attachments the result is always Yes, so the entry is always removed.
      if(isAnyExternalFileReference && result != MessageBoxResult.Cancel || (!isAnyExternalFileReference && result == MessageBoxResult.Yes))
      {
        // The path is read before the entry is removed, because the file deletion further down
        // needs it.
        var filePath = Model.SelectedAttachedFile._AttachedFile.FilePath;
        var index = attachedFileExtender.IndexOf(Model.SelectedAttachedFile._AttachedFile);

        // A negative index means the extender does not hold this file; then neither the view-model
        // list nor the extender is changed, but a Yes on a reference still runs the file deletion
        // below.
        if(index >= 0)
        {
          Model.AttachedFiles.Remove(Model.SelectedAttachedFile);
          attachedFileExtender.Delete(index);
        }

        // Only Yes on a reference deletes the file itself; No removes the entry and leaves the
        // file.
        if(isAnyExternalFileReference && result == MessageBoxResult.Yes)
        {
          var fileInfo = new FileInfo(filePath);
          // DeleteFile gets only the name part of the path, so a path ending in folder\report.pdf
          // passes "report.pdf", together with the active unit's tree model.
          AuditDocumentListDlg.DeleteFile(App.auditApp.ActiveStorageUnit, App.auditApp.ActiveStorageUnit.GetTreeModel(true), fileInfo.Name);
        }
      }
    }

    /// <summary>
    /// The command stays disabled while nothing is selected, in addition to whatever the base class
    /// requires.
    /// </summary>
    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.SelectedAttachedFile != null;
    }
  }
}
