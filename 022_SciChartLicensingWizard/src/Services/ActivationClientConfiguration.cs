/*
 * Exposes the activation server address as a configuration section, read from the "address"
 * attribute of the application configuration.
 */
using System.Configuration;
using SciChart.Wpf.UI.Bootstrap;

namespace SciChart.LicensingWizard.Services
{
    [ExportType(typeof(IActivationClientConfiguration), CreateAs.Application)]
    public class ActivationClientConfiguration : ConfigurationSection, IActivationClientConfiguration
    {
        [ConfigurationProperty("address")]
        public string Address { get { return (string)this["address"]; } }
    }
}
