namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// Validation hands the target and this provider to LicenseDispatcher.Invoke with a fixed id.
    /// </summary>
    internal sealed class AxisQuasaliaLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        public void ValidateLicense(object target)
        {
            LicenseDispatcher.Invoke(7236781, this, new object[] { target });
        }
    }
}
