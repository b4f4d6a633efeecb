using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// OpenLoopView.xaml 的交互逻辑
    /// </summary>
    public partial class OpenLoopView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; open-loop screen has no code here.
        /// </summary>
        public OpenLoopView()
        {
            InitializeComponent();
        }
    }
}
