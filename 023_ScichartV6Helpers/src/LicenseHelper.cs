/*
 * Passes a fixed key string to SciChartSurface.SetRuntimeLicenseKey for the whole process.
 */
using SciChart.Charting.Visuals;

namespace ScichartV6Helpers
{
    public static class LicenseHelper
    {
        public static void SetRuntimeLicenseKey()
        {
            SciChartSurface.SetRuntimeLicenseKey("YOUR_SCICHART_LICENSE_KEY");
        }
    }
}
