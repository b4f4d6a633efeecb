using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// JogControlView.xaml 的交互逻辑
    /// </summary>
    public partial class JogControlView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; jog behaviour is not defined here.
        /// </summary>
        public JogControlView()
        {
            InitializeComponent();
        }
    }
}
