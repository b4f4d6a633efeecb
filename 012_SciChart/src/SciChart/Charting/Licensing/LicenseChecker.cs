using System;
using System.ComponentModel;
using System.Linq;
using Quasalia.Licensing.Core;

namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// Creates the licence provider of a type.
    /// </summary>
    internal interface ILicenseProviderFactory
    {
        ILicenseSink CreateProvider(Type type);
    }

    /// <summary>
    /// Checks the licence of a chart element: the provider its type names with
    /// <see cref="LicenseProviderAttribute"/> is made by the factory, and the element is licensed
    /// only when a licence is installed and the licence library accepts the provider for it.
    /// </summary>
    internal class LicenseChecker
    {
        /// <summary>
        /// Hands a provider to the licence library for the given parameter; the library throws a
        /// <see cref="LicenseException"/> when it refuses.
        /// </summary>
        internal static void Validate(object parameter, Credentials provider)
        {
            LicenseValidation.Validator(provider, parameter);
        }

        internal bool Validate<T>(T element, ILicenseProviderFactory factory)
        {
            LicenseProviderBase.Initialize();
            var attribute = typeof(T).GetCustomAttributes(typeof(LicenseProviderAttribute), true).OfType<LicenseProviderAttribute>().FirstOrDefault();
            var provider = attribute == null ? null : factory.CreateProvider(attribute.ProviderType) as Credentials;
            if (provider == null || !LicenseProviderBase.License.IsLicenseValid)
            {
                return false;
            }

            try
            {
                LicenseValidation.Validator(provider, element);
                return true;
            }
            catch (LicenseException)
            {
                return false;
            }
        }
    }
}
