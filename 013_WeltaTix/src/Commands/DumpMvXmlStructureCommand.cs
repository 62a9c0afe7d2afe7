/*
 * Writes the model of the active storage unit to a file when the command runs; the command
 * parameter is ignored.
 */
using AuditFormMdUnit;

namespace WeltaTix.Commands
{
  class DumpMvXmlStructureCommand : BaseCommand
  {
    public DumpMvXmlStructureCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }
    public override void Execute(object parameter)
    {
      TAuditFormMd.DumpModelToFile(App.auditApp.ActiveStorageUnit);
    }
  }
}
