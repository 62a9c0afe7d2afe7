using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Attaches a web page (its address and a description the user gives) to the active item.
  public class UrlIntoArchiveCommand : ExtFileBaseCommand
  {
    public UrlIntoArchiveCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      string url = "http://", description = "";
      if (Elrevia.Vcl.Units.Dialogs.InputQuery("Webside", "Adresse:", ref url) && url.Trim() != "" && Elrevia.Vcl.Units.Dialogs.InputQuery("Webside", "Beskrivelse:", ref description))
      {
        ActiveItemFiles().AddUrl(url.Trim(), description == "" ? url.Trim() : description);
        Refresh();
      }
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.IsAttachFilesAllowed;
    }
  }
}
