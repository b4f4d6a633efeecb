using System.Windows;
using System.Windows.Controls;

namespace Athena.Views
{
    /// <summary>
    /// ParamterView.xaml 的交互逻辑
    /// </summary>
    public partial class ParamterView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML for the parameter screen.
        /// </summary>
        public ParamterView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Click handler referenced from XAML; removing it breaks XAML compilation while the XAML
        /// still names it.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
           

        }
    }
}
