/*
 * Applies licensing to chart surfaces, mostly by forwarding each member to
 * LicenseDispatcher.Invoke with a numeric key, the instance or null for static calls, and an
 * argument array, then casting the result to the expected type. The static constructor runs one
 * dispatch before the type is first used. Instances run the base initialization only outside
 * design mode. One method POSTs a string body without waiting for it and ignores any failure.
 */
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Text;
using System.Windows;
using SciChart.Core.Extensions;
namespace SciChart.Charting.Licensing
{
    internal sealed class SciChartSurfaceLicenseProvider : LicenseProviderBase, ILicenseSink
    {
        private static bool _telemetryHasSent;
        private static bool _staticFlag;
        public static bool EnableTelemetry
        {
            get
            {
                return (bool)LicenseDispatcher.Invoke(7234245, null, null);
            }
            set
            {
                LicenseDispatcher.Invoke(7234292, null, new object[] { value });
            }
        }
        public SciChartSurfaceLicenseProvider()
        {
            // This reads the default value of the design-mode property, so Initialize is skipped
            // when the code runs in a designer.
            if (!((bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue))
            {
                LicenseProviderBase.Initialize();
            }
        }
        public void ProcessLicenseInfo(object element)
        {
            LicenseDispatcher.Invoke(7234272, this, new object[] { element });
        }
        private void SendTInfo()
        {
            LicenseDispatcher.Invoke(7240857, this, null);
        }
        /// <summary>
        /// Because this is async void, callers cannot await it or see when it finishes, and errors
        /// from the request are caught inside.
        /// </summary>
        private static async void SendTInfoRequest(string content)
        {
            HttpClient httpClient = null;
            try
            {
                try
                {
                    httpClient = new HttpClient();
                    StringContent stringContent = new StringContent(content, Encoding.UTF8, StringResources.GetString(17150));
                    await httpClient.PostAsync(StringResources.GetString(17096), stringContent);
                }
                catch
                {
                }
            }
            finally
            {
                // This runs after the awaited post finishes or throws, so the client lives for the
                // whole request.
                httpClient.SafeDispose();
            }
        }
        private static Tuple<string, string> GetOrCreateIds()
        {
            return (Tuple<string, string>)LicenseDispatcher.Invoke(7239985, null, null);
        }
        private static string GetVersion()
        {
            return (string)LicenseDispatcher.Invoke(7238826, null, null);
        }
        static SciChartSurfaceLicenseProvider()
        {
            LicenseDispatcher.Invoke(7238919, null, null);
        }
    }
}
