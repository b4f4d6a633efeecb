/*
 * Code-behind for the manual activation page view; its constructor only loads the XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows.Controls;

namespace SciChart.LicensingWizard.Pages
{
    /// <summary>
    /// Interaction logic for ManualActivationPageView.xaml
    /// </summary>
    public partial class ManualActivationPageView : UserControl
    {
        public ManualActivationPageView()
        {
            InitializeComponent();
        }
    }
}
