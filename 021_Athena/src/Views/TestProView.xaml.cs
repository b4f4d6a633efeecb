using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// TestProView.xaml 的交互逻辑
    /// </summary>
    public partial class TestProView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; the test screen has no code here.
        /// </summary>
        public TestProView()
        {
            InitializeComponent();
           
        }


    }
}
