/*
 * Code-behind for the send-to-support window. The Send and Cancel buttons close it by setting
 * DialogResult. On load it greys the comment box, sets the window icon and fills the view model
 * from the registry. Closing by any route, Cancel included, writes the view model's values back to
 * the registry.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WeltaTix.Dialogs.SendToSupportDlg
{
    /// <summary>
    /// Interaction logic for SendToSupportModelWindow.xaml
    /// </summary>
    public partial class SendToSupportModelWindow : Window
    {
        public SendToSupportModelWindow()
        {
            InitializeComponent();                 
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it, and this value becomes
            // ShowDialog's result.
            DialogResult = false;
        }

        private void sendButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void Dialog_Loaded(object sender, RoutedEventArgs e)
        {
            Commentext.Foreground = new SolidColorBrush(Colors.Gray);
            Icon = BitmapFrame.Create(new Uri($"pack://application:,,,/rev_icon.ico", UriKind.RelativeOrAbsolute));

            // Readregistry varje gång som fönstret öppnas.
            var VM = (this.DataContext as SendToSupportViewModel);
            // The fields are refilled on each load, so they show what was saved the last time the
            // window closed.
            VM.ReadFromRegistry();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Sparar till registry när fönstret stängs.
            var VM = (this.DataContext as SendToSupportViewModel);
            // Closing raises this on every route out of the window, so the fields are saved even
            // after Cancel.
            VM.SaveToRegistry();
        }

        private void Commentext_Loaded(object sender, RoutedEventArgs e)
        {
            Commentext.Foreground = new SolidColorBrush(Colors.Black);
            // Sets the culture used for the comment box's text to Norwegian Bokmål.
            Commentext.Language = System.Windows.Markup.XmlLanguage.GetLanguage("nb-NO");
        }
    }
}
