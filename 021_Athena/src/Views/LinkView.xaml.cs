using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// LinkView.xaml 的交互逻辑
    /// </summary>
    public partial class LinkView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; the view has no code here.
        /// </summary>
        public LinkView()
        {
            InitializeComponent();
        }
    }
}
