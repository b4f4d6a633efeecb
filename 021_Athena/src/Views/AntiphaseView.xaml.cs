using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// AntiphaseView.xaml 的交互逻辑
    /// </summary>
    public partial class AntiphaseView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; the screen defines no logic here.
        /// </summary>
        public AntiphaseView()
        {
            InitializeComponent();
        }
    }
}
