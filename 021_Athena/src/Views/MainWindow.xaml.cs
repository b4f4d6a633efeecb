using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Resolved from the container in CreateShell after the culture is set.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

           
        }
    }
}
