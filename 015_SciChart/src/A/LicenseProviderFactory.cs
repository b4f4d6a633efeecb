/*
 * Creates license providers for the licensing core by passing itself and the requested provider
 * type to IKB.D.
 */
using System;
using Quasalia.Licensing.Core;

namespace A
{
    internal class LicenseProviderFactory : IProviderFactory
    {
        public IQuasaliaLicenseProvider CreateInstance(Type providerType)
        {
            return IKB.D(this, providerType);
        }
    }
}
