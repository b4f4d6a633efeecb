/*
 * Code-behind for the AboutWindowView user control, whose constructor loads the layout defined in
 * XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace EvmeVia.WpfTools.Views
{
    public partial class AboutWindowView : UserControl
    {
        public AboutWindowView()
        {
            InitializeComponent();
        }


        private void
            CancelBtn_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
