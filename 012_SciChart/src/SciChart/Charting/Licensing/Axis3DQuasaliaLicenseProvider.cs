namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// Sends the target and this instance to LicenseDispatcher.Invoke under a constant id.
    /// </summary>
    internal sealed class Axis3DQuasaliaLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        public void ValidateLicense(object target)
        {
            LicenseDispatcher.Invoke(7237132, this, new object[] { target });
        }
    }
}
