using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// MonitorView.xaml 的交互逻辑
    /// </summary>
    public partial class MonitorView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; monitoring is not coded here.
        /// </summary>
        public MonitorView()
        {
            InitializeComponent();
        }
    }
}
