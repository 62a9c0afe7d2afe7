/*
 * Command that builds the shortcuts web address from a resource format template and the
 * application's visual version. It opens the address through a new StartUrlCommand and logs the
 * final address on exit.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Media;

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
    class WwwShortcutCommand : BaseCommand
    {
        string _filePath = "";

        public WwwShortcutCommand(string commandDescription)
            : base()
        {
            base.CommandDesecription = commandDescription;
            base.Visibility = System.Windows.Visibility.Visible;

        }

        public override void Execute(object parameter)
        {
            Log.Msg("", LogNetUnit.TLogLevel.llDefault, LogNetUnit.TLogType.lt_info, "=> WwwShortcutCommand");
            string url = WeltaTix.Properties.Resources.Www_Shortcuts;
            string version = App.auditApp.Version.Visual.ToString();
            System.Text.StringBuilder sb1 = new System.Text.StringBuilder(version);
            // Drops the fifth character of the version text before it goes into the template; for
            // example "1234.5" becomes "12345". The version text needs at least five characters,
            // or Remove throws.
            sb1.Remove(4, 1);
            version = sb1.ToString();
            // The shortened version fills the template's {0} placeholder.
            url = string.Format(url, version);
            StartUrlCommand cmd = new StartUrlCommand("");
            cmd.Execute(url);
            Log.Msg(url, LogNetUnit.TLogLevel.llDefault, LogNetUnit.TLogType.lt_info, "WwwShortcutCommand =>");
        }
    }
}
