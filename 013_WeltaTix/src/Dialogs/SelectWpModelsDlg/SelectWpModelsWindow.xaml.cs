using System.Windows;

namespace WeltaTix.Dialogs.SelectWpModelsDlg
{
    /// <summary>
    /// Interaction logic for SelectWpModelsWindow.xaml
    /// </summary>
    public partial class SelectWpModelsWindow : Window
    {
        /// <summary>
        /// The caller sets DataContext after construction, and the bindings resolve against it.
        /// </summary>
        public SelectWpModelsWindow()
        {
            InitializeComponent();
        }
    }
}
