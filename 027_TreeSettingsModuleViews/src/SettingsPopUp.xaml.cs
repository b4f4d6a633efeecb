using System.ComponentModel;
using System.Windows;

namespace TreeSettingsModule.Views
{
    /// <summary>
    /// Asked on every Start: which demo settings LoadCT writes to the chip. One window is reused,
    /// so closing only hides it.
    /// </summary>
    public partial class SettingsPopUp : Window
    {
        public SettingsPopUp()
        {
            InitializeComponent();
            DataContext = TreeSettingsView.settings;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            Hide();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            Hide();
        }
    }
}
