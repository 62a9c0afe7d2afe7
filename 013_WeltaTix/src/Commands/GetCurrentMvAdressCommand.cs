/*
 * Command that hands the active storage unit to TAuditBasic.GetCurrentMvAdressOnControl; it sets
 * only its description and inherits everything else.
 */
using WeltaTix.Classes;

namespace WeltaTix.Commands
{
    class GetCurrentMvAdressCommand : BaseCommand
    {
        public GetCurrentMvAdressCommand(string commandDescription) : base ()
        {
            base.CommandDesecription = commandDescription;
        }

        public override void Execute(object parameter)
        {
            AuditBasicUnit.TAuditBasic.GetCurrentMvAdressOnControl(App.auditApp.ActiveStorageUnit);

        }
    }
}
