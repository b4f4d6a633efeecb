namespace SciChart.Charting.Licensing
{
    /// <summary>
    /// Validates a target by handing it, with this provider, to LicenseDispatcher.Invoke with a
    /// fixed id.
    /// </summary>
    internal sealed class AnnotationQuasaliaLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        public void ValidateLicense(object target)
        {
            LicenseDispatcher.Invoke(7236701, this, new object[] { target });
        }
    }
}
