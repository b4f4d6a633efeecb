/*
 * Reuses the activation page view model for deactivation. It changes nothing except setting the
 * Deactivate flag to true and giving the page its own title.
 */
namespace SciChart.LicensingWizard.Pages
{
    public class DeactivationPageViewModel : ActivationPageViewModel
    {
        public DeactivationPageViewModel(MainViewModel parent)
            : base(parent)
        {            
        }

        public override bool Deactivate
        {
            get { return true; }
        }

        public override string Title
        {
            get
            {
                return "Deactivate SciChart";
            }
        }
    }
}
