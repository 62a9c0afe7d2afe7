/*
 * Shows the send-to-support window modally over the main window, with a new view model for the
 * given storage unit, and returns true only when the user pressed Send.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using WeltaTix.Dialogs.SendToSupportDlg;

namespace WeltaTix.Dialogs.SendToSupportDlg
{
    static public class SendToSupportDlg
    {
        public static bool Execute(BaseAppStorageUnit.TBaseAppStorageUnit appStorageUnit)
        {
            var dlg = new SendToSupportModelWindow
            {
                DataContext = new SendToSupportViewModel(appStorageUnit),
                Owner = Application.Current.MainWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // ShowDialog gives false when the window closes without setting DialogResult, so Value
            // always has a value here.
            Boolean result = dlg.ShowDialog().Value;
            return result;
        }
    }
}
