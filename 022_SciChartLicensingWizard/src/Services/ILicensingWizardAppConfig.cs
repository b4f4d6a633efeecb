/*
 * Gives code inside this assembly the activation client configuration.
 */
namespace SciChart.LicensingWizard.Services
{
    internal interface ILicensingWizardAppConfig
    {
        IActivationClientConfiguration GetActivationClientConfiguration();
    }
}
