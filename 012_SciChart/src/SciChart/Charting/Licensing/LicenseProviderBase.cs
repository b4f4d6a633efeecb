namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// A licence provider; its checks run in the licensing library through
    /// <see cref="LicenseDispatcher"/>.
    /// </summary>
    internal interface ILicenseSink
    {
    }

    internal abstract class LicenseProviderBase
    {
    }
}
