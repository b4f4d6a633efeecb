using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// OscilloscopeView.xaml 的交互逻辑
    /// </summary>
    public partial class OscilloscopeView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; charting is not coded here.
        /// </summary>
        public OscilloscopeView()
        {
            InitializeComponent();
        }
    }
}
