/*
 * Licensing contracts: providers validate a parameter and are created by type through a provider
 * factory; a licence factory returns an SFB from a licence code or a storage strategy, each with a
 * validation key.
 */
using System;
using A;

namespace Quasalia.Licensing.Core
{
    public interface IQuasaliaLicenseProvider
    {
        void Validate(object parameter);
    }

    public interface IProviderFactory
    {
        IQuasaliaLicenseProvider CreateInstance(Type providerType);
    }

    /// <summary>
    /// Where a licence is kept between runs.
    /// </summary>
    public interface ILicenseStorageStrategy
    {
    }

    public interface ILicenceFactory
    {
        SFB GetLicense(string licenseCode, string validationKey);

        SFB GetLicense(ILicenseStorageStrategy storageStrategy, string validationKey);
    }
}
