/*
 * Reads the activation client settings from the "ActivationClientConfiguration" section of
 * application configuration; a missing section passes through the cast as null.
 */
using System.Configuration;
using SciChart.Wpf.UI.Bootstrap;

namespace SciChart.LicensingWizard.Services
{
    [ExportType(typeof(ILicensingWizardAppConfig), CreateAs.Singleton)]
    internal class LicensingWizardAppConfig : ILicensingWizardAppConfig
    {
        public IActivationClientConfiguration GetActivationClientConfiguration()
        {
            return ((IActivationClientConfiguration) ConfigurationManager.GetSection("ActivationClientConfiguration"));
        }
    }
}
