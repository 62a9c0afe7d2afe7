/*
 * Copies the selected external attachment out of the archive to a place the user chooses. The copy
 * is taken from the attachment's temporary file, and an existing target is overwritten only after
 * a yes/no question.
 */
using ExternalFile;
using Microsoft.Win32;
using CYVEVIAMessagesUnit;
using System;
using System.IO;
using AuditStorageUnit;
using IxviLia;
using WeltaTix.ViewModel;
using TDocumentUnit = BaseDocumentUnit.TBaseDocument;

namespace WeltaTix.Commands
{
  public class SaveExtFileInArchiveToPlaceOutsideArchiveCommand : ExtFileBaseCommand
  {
    public SaveExtFileInArchiveToPlaceOutsideArchiveCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      if(Model.SelectedAttachedFile == null)
        return;

      // Only external files and external file references are handled; other attachment kinds are
      // ignored without a message.
      if(Model.SelectedAttachedFile._AttachedFile != null &&
         (Model.SelectedAttachedFile._AttachedFile.IsExternalFile() || Model.SelectedAttachedFile._AttachedFile.IsExternalFileReference()))
      {
        // Save file to outside the archive.
        SaveFileDialog sfd = new SaveFileDialog
        {
          FileName = Path.GetFileName(Model.SelectedAttachedFile._AttachedFile.FilePath),
          InitialDirectory = Path.GetFullPath(Model.SelectedAttachedFile._AttachedFile.FilePath),
          OverwritePrompt = false,
          CreatePrompt = false
        };

        // OverwritePrompt is off in the dialog, so the overwrite question is asked by the check
        // below instead.
        bool? result = sfd.ShowDialog();
        if(result.Value)
        {
          // A new target is written without asking; for an existing one the question defaults to
          // No, and only Yes lets the copy go ahead.
          if(!File.Exists(sfd.FileName) ||
             (TMEPMessages.AskMsg(229, String.Format("Filen \"{0}\" findes allerede. Vil du overskrive filen?", sfd.FileName), TAskMsgBtn.yesno, "", "", TAskMsgDefaultBtn.nobutton) ==
              TAskMsgResult.yesbutton))
          {
            // The source is the external document's temporary file, not FilePath; overwrite is
            // true because the user has already agreed.
            File.Copy(Model.SelectedAttachedFile._AttachedFile.GetExternalDocument().TempFile, sfd.FileName, true);
          }
        }
      }
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.SelectedAttachedFile != null;
    }
  }
}
