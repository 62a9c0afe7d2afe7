using AttachedFileExtenderUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Attaches a link to a document of the bureau (its id and a description the user gives) to the active item; only
  // while the program is connected to the bureau.
  public class BureauLinkIntoArchiveCommand : ExtFileBaseCommand
  {
    public BureauLinkIntoArchiveCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      string id = "", description = "";
      if (Elrevia.Vcl.Units.Dialogs.InputQuery("Bureaulink", "Dokument:", ref id) && id.Trim() != "" && Elrevia.Vcl.Units.Dialogs.InputQuery("Bureaulink", "Beskrivelse:", ref description))
      {
        TAttachedFilesExtender files = ActiveItemFiles();
        files.Add(new TAttachedFile(files, id.Trim(), description == "" ? id.Trim() : description, TAttachedFile.ReferenceOptions.None));
        Refresh();
      }
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.IsAttachFilesAllowed && App.auditApp.BurauIsConnected;
    }
  }
}
