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

    /// <summary>
    /// Copies the accounts database to a fixed path, overwriting any earlier copy. Without a
    /// storage unit it does nothing.
    /// </summary>
    public override void Execute(object parameter)
    {
      TAuditStorageUnit storageUnit = App.auditApp.ActiveStorageUnit;
      if (storageUnit != null)
      {
        string file = storageUnit.AccountsManager.GetDatabaseFilename();
        try
        {
          // Only I/O and access errors are swallowed; any other exception propagates.
          File.Copy(file, @"c:\debugdb.mdb", true);
        }
        catch (IOException)
        {
          // The copy could not be written; the command has nothing further to do.
        }
        catch (System.UnauthorizedAccessException)
        {
          // The target location is not writable for this user.
        }
      }
    }
  }
}
