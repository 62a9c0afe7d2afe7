using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Changes the description of the selected attached file.
  public class ChangeExtFileDescriptionCommand : ExtFileBaseCommand
  {
    public ChangeExtFileDescriptionCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      if (Model.SelectedAttachedFile == null)
        return;
      string description = Model.SelectedAttachedFile.Description;
      if (Elrevia.Vcl.Units.Dialogs.InputQuery("Vedhæftet fil", "Beskrivelse:", ref description))
        Model.SelectedAttachedFile.Description = description;
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.SelectedAttachedFile != null;
    }
  }
}
