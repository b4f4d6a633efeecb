namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// Passes the target and this provider to LicenseDispatcher.Invoke using a fixed id.
    /// </summary>
    internal class SciChartMultiPaneLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        public void ValidateLicense(object target)
        {
            LicenseDispatcher.Invoke(7235945, this, new object[] { target });
        }
    }
}
