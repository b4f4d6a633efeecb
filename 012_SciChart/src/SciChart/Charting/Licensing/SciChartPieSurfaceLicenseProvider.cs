namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// Validation forwards the target and this provider instance to LicenseDispatcher.Invoke with a
    /// constant id.
    /// </summary>
    internal sealed class SciChartPieSurfaceLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        public void ValidateLicense(object target)
        {
            LicenseDispatcher.Invoke(7235860, this, new object[] { target });
        }
    }
}
