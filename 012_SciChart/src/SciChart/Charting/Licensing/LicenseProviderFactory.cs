/*
 * Gets an ILicenseSink for a type from LicenseDispatcher.Invoke; a result of another type makes
 * the cast throw.
 */
using System;

namespace SciChart.Charting.Licensing
{
    internal class LicenseProviderFactory : ILicenseProviderFactory
    {
        public ILicenseSink CreateProvider(Type type)
        {
            return (ILicenseSink)LicenseDispatcher.Invoke(7237608, this, new object[] { type });
        }
    }
}
