/*
 * Command that opens the FAQ web address stored in the application resources. It logs its entry
 * and then hands the address to the base command's ShowVersionUrl.
 */
using System.Security.Cryptography;

using WeltaTix.Classes;
using WeltaTix.Dialogs;
using WeltaTix.Http_Navigation;
using WeltaTix.Modules.Scheduler;
using WeltaTix.Properties;
using AuditTreeManagementUnit;
using BaseAppFormUnit;
using BaseAppStorageUnit;
using BaseControlsUnit;
using HttpNavigationUnit;
using CyveviaUnit;
using MvLogInfoUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvStorageUnit;
using SchedulerManagerUnit;


namespace WeltaTix.Commands
{
    class FaqCommand : BaseCommand
    {
        string _filePath = "";

        public FaqCommand(string commandDescription)
            : base()
        {
            base.CommandDesecription = commandDescription;
            base.Visibility = System.Windows.Visibility.Visible;

        }

        /// <summary>
        /// Only an entry line is logged here. The resource address is passed to ShowVersionUrl
        /// unchanged, and any further handling is done there.
        /// </summary>
        public override void Execute(object parameter)
        {
            Log.Msg("", LogNetUnit.TLogLevel.llDefault, LogNetUnit.TLogType.lt_info, "=> FaqCommand");
            string url = WeltaTix.Properties.Resources.Www_Faq;
            ShowVersionUrl(url);
        }
    }
}
