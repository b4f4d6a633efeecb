/*
 * Pie-surface license checks are static calls that hand their arguments to
 * LicenseDispatcher.Invoke with a null instance and a fixed id each. Validate accepts any object,
 * while CheckRuntimeStatus requires a SciChartPieSurfaceBase.
 */
using SciChart.Charting.Visuals;

namespace SciChart.Charting.Licensing
{
    internal sealed class SciChartPieSurfaceValidator
    {
        private const string LicenseWarningId = "LicenseWarning";
        private const string WatermarkButtonId = "WatermarkButton";

        internal static void Validate(object parameter, LicenseProviderBase credentials)
        {
            LicenseDispatcher.Invoke(7235897, null, new object[] { parameter, credentials });
        }

        private static void CheckRuntimeStatus(SciChartPieSurfaceBase pieSurface, LicenseProviderBase credentials)
        {
            LicenseDispatcher.Invoke(7235979, null, new object[] { pieSurface, credentials });
        }
    }
}
