/*
 * Asks the active storage unit to write its flat model file; without a storage unit the command is
 * disabled, and Execute also reports an error instead of failing.
 */
using AuditStorageUnit;
using CYVEVIAMessagesUnit;

namespace WeltaTix.Commands
{
   class GenerateFlatMvModelFileCommand : BaseCommand
   {
      public GenerateFlatMvModelFileCommand(string commandDescription)
      {
         this.CommandDesecription = commandDescription;
      }
      public override void Execute(object parameter)
      {
         TAuditStorageUnit storage = App.auditApp.ActiveStorageUnit;
         // Checked again here because Execute can be called without CanExecute having been
         // consulted first.
         if (storage != null)
            App.auditApp.ActiveStorageUnit.GenerateFlatModelFile();
         else
           TMEPMessages.ErrMsg(TErrMsgKind.OutOfRange, 3972, "To create a 'Flat'-model file you have to have a StorageUnit - So create a file first :)",
            "",
            "");

         return;
      }
      public override bool CanExecute(object parameter)
      {
         return App.auditApp.ActiveStorageUnit != null;
      }
   }
}
