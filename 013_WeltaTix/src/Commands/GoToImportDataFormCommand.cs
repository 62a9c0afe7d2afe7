/*
 * Command that finds the form captioned "fundamental data" in the active storage unit's tree and
 * marks it as the active page. It then queues an ExecuteItemMdCommand carrying the form's address
 * as a string, so the actual navigation runs through the application's command queue rather than
 * inside this call.
 */
using LogNetUnit;
using MvNavigationTreeUnit;
using MvModelUnit;
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    class GoToImportDataFormCommand : BaseCommand
    {

        public GoToImportDataFormCommand(string commandDescription) : base()
        {
            base.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            Log.Msg("{0F9D1AA2-4B46-4A79-BB25-CF4FD2481F06}", TLogLevel.llDefault, TLogType.lt_info, "=> GoToImportDataFormCommand");

            var ad = App.auditApp.ActiveStorageUnit;
            // With no active storage unit or no matching form, nothing is queued and only the two
            // log lines are written.
            if (ad != null)
            {
                TMvFormItemMd mvItemMd = TMvFormItemMd.FindMvForm(ad.GetTreeModel(), "fundamental data");
                if (mvItemMd != null)
                {
                    mvItemMd.SetActivePage = true;
                    string adr = mvItemMd.GetAddress().GetAsString();
                    App.auditApp.EnqueueCommand("ExecuteItemMdCommand", mvItemMd.GetAddress().GetAsString());
                }
            }

            Log.Msg("{FF15A777-A212-4EAE-9C5D-8CE928A54936}", TLogLevel.llDefault, TLogType.lt_info, "GoToImportDataFormCommand =>");
        }

        /// <summary>
        /// Enabled only when a view is active and the start page is not being shown.
        /// </summary>
        public override bool CanExecute(object parameter)
        {
            return ActiveView() != null && !AuditAppUnit.Units.AuditAppUnit.NewMainForm.ShowStartPage;
        }
    }
}
