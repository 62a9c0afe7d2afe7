using CYVEVIAMessagesUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Commands
{
  // Moves the selected attached file between the financial year and no year (year independent, -1: it follows the audit
  // file into the next year), after asking.
  public class ChangeFYearExtFileCommand : ExtFileBaseCommand
  {
    public ChangeFYearExtFileCommand(InfoViewModel model) : base(model) { }

    public override void Execute(object parameter)
    {
      if (Model.SelectedAttachedFile == null)
        return;
      AttachedFileExtenderUnit.TAttachedFile file = Model.SelectedAttachedFile._AttachedFile;
      bool yearIndependent = file.Year == -1;
      string question = yearIndependent ? "Skal filen knyttes til regnskabsåret?" : "Skal filen være uafhængig af regnskabsåret?";
      if (TMEPMessages.AskMsg(0, question, TAskMsgBtn.abYes_No) == TAskMsgResult.arYes)
      {
        file.Year = yearIndependent ? 0 : -1;
        Refresh();
      }
    }

    public override bool CanExecute(object parameter)
    {
      return base.CanExecute(parameter) && Model.SelectedAttachedFile != null;
    }
  }
}
