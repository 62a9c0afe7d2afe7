namespace WeltaTix.Commands
{
  // Opens the address given as parameter in the web browser.
  public class StartUrlCommand : BaseCommand
  {
    public StartUrlCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }

    public override void Execute(object parameter)
    {
      ShowVersionUrl(parameter as string);
    }
  }
}
