/*
 * Code-behind that only loads the activation page's XAML in its constructor.
 */
using System.Windows.Controls;

namespace SciChart.LicensingWizard.Pages
{
    public partial class ActivationPageView : UserControl
    {
        public ActivationPageView()
        {
            InitializeComponent();
        }
    }
}
