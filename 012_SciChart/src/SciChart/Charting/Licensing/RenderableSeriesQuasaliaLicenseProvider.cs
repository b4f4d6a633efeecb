namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// Checks a target by forwarding it, with this provider, to LicenseDispatcher.Invoke under a
    /// fixed id.
    /// </summary>
    internal sealed class RenderableSeriesQuasaliaLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        public void ValidateLicense(object target)
        {
            LicenseDispatcher.Invoke(7237517, this, new object[] { target });
        }
    }
}
