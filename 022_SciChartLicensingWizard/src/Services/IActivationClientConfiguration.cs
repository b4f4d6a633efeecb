/*
 * Exposes the activation service address, bound to the "address" configuration attribute.
 */
using System.Configuration;

namespace SciChart.LicensingWizard.Services
{
    public interface IActivationClientConfiguration
    {
        [ConfigurationProperty("address")]
        string Address { get; }
    }
}
