/*
 * Wraps a queue command so it can be run as a UI command; running it does nothing when no queue
 * command was given.
 */
using CommandQueueUnit;

namespace WeltaTix.Commands
{
  public class DelphiSideComand : BaseCommand
  {
    private TQueueCommand cmd = null;

    public DelphiSideComand(TQueueCommand cmd)
    {
      this.cmd = cmd;
    }
    public override void Execute(object parameter)
    {
      if (cmd != null)
        cmd.Execute();
    }
  }
}
