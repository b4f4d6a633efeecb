/*
 * Passes the target and this provider to LicenseDispatcher.Invoke under a fixed id.
 */
namespace SciChart.Charting.Licensing
{
    internal class AnnotationCollectionLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        public void ValidateLicense(object target)
        {
            LicenseDispatcher.Invoke(7236669, this, new object[] { target });
        }
    }
}
