using System;
using SciChart.Charting.Licensing;
using Xunit;

public class LicensingTests
{
    [LicenseProvider(typeof(AxisQuasaliaLicenseProvider))]
    private sealed class LicensedElement
    {
    }

    /// <summary>
    /// Makes the provider the type names, where the licensing library that would make it is absent.
    /// </summary>
    private sealed class ProviderFactory : ILicenseProviderFactory
    {
        public ILicenseSink CreateProvider(Type type)
        {
            return (ILicenseSink)Activator.CreateInstance(type);
        }
    }

    [Fact]
    public void AChartElementsLicenceIsRefusedWhateverMakesItsProvider()
    {
        Assert.False(new LicenseChecker().Validate(new LicensedElement(), new ProviderFactory()));
        Assert.False(new LicenseChecker().Validate(new LicensedElement(), new LicenseProviderFactory()));
        Assert.False(LicenseProviderBase.License.IsLicenseValid);
    }
}
