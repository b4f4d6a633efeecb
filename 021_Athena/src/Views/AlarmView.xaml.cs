using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// AlarmView.xaml 的交互逻辑
    /// </summary>
    public partial class AlarmView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; alarm logic is kept out of the view.
        /// </summary>
        public AlarmView()
        {
            InitializeComponent();
        }
    }
}
