using System.Windows.Controls;

namespace SciChart.LicensingWizard.Pages
{
    /// <summary>
    /// Interaction logic for HomePageView.xaml
    /// </summary>
    public partial class HomePageView : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML.
        /// </summary>
        public HomePageView()
        {
            InitializeComponent();            
        }
    }
}
