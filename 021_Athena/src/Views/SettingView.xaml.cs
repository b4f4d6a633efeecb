using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// SettingView.xaml 的交互逻辑
    /// </summary>
    public partial class SettingView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; settings are not coded here.
        /// </summary>
        public SettingView()
        {
            InitializeComponent();
        }
    }
}
