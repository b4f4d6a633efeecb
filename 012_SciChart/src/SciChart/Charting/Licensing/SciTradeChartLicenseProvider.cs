/*
 * Hands license info for trade charts to LicenseDispatcher, using its own key and this instance.
 */
namespace SciChart.Charting.Licensing
{
	internal class SciTradeChartLicenseProvider : LicenseProviderBase, ILicenseSink
	{
        public void ProcessLicenseInfo(object element)
        {
            LicenseDispatcher.Invoke(7238953, this, new object[] { element });
        }
    }
}
