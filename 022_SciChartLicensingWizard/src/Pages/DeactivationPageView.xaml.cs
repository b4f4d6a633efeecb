/*
 * Code-behind for the deactivation page view; its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace SciChart.LicensingWizard.Pages
{
    /// <summary>
    /// Interaction logic for DeactivationPageView.xaml
    /// </summary>
    public partial class DeactivationPageView : UserControl
    {
        public DeactivationPageView()
        {
            InitializeComponent();
        }
    }
}
