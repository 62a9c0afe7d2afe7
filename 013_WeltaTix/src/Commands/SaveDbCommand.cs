using AccountsManagerInterfaceUnit;
using AuditStorageUnit;
using AMConstantsUnit;
using CYVEVIAMessagesUnit;
using System.IO;
using WeltaTix.Classes;
using ViewUtils;

namespace WeltaTix.Commands
{
  class SaveDbCommand : BaseCommand
  {
    public SaveDbCommand(string commandDescription)
    {
      this.CommandDesecription = commandDescription;
    }

    public override void Execute(object parameter)
    {
      TAuditStorageUnit storageUnit = App.auditApp.ActiveStorageUnit;
      if (storageUnit != null)
      {
        string file = storageUnit.AccountsManager.GetDatabaseFilename();
        File.Copy(file, @"c:\debugdb.mdb", false);
      }
    }
  }
}
