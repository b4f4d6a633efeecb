using System.Windows.Controls;

namespace SciChart.LicensingWizard.Pages
{
    /// <summary>
    /// Interaction logic for ProxyPageView.xaml
    /// </summary>
    public partial class ProxyPageView : UserControl
    {
        public ProxyPageView()
        {
            InitializeComponent();
        }
    }
}
