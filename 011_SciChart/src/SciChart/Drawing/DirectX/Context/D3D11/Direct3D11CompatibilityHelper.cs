/*
 * Checks once, in the static constructor, whether the OS major version is at least 6 and whether a
 * hardware Direct3D device at feature level 10.0 with BGRA support can be created. The results are
 * kept as static properties, and SupportsDirectX10 is true only when both checks pass.
 */
using System;
using SciChart.Drawing.DirectX.Common;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

namespace SciChart.Drawing.DirectX.Context.D3D11
{
    [Obsolete("The SciChart.DirectX package based on SharpDX is now obsolete since SharpDX itself has been made obsolete.\nThis has been replaced with our new in-house DirectX rendering engine.\nTo enable this, remove all instances of DirectX/Direct3D11RenderSurface from your code and set the attached property VisualXcceleratorEngine.IsEnabled=True on your SciChartSurface.", false)]
    public static class Direct3D11CompatibilityHelper
    {
        static Direct3D11CompatibilityHelper()
        {
            IsSupportedOperatingSystem = Environment.OSVersion.Version.Major >= 6;
            // On an older OS the device check is skipped, so HasDirectX10CapableGpu keeps its
            // default value of false.
            if (!IsSupportedOperatingSystem)
                return;
            Device device = null;
            // Any exception from device creation counts as no capable GPU. The device exists only
            // for this check, and Disposer.RemoveAndDispose runs in finally whether or not
            // creation succeeded.
            try
            {
                device = new Device(DriverType.Hardware, DeviceCreationFlags.BgraSupport, FeatureLevel.Level_10_0);
                HasDirectX10CapableGpu = true;
            }
            catch
            {
                HasDirectX10CapableGpu = false;
            }
            finally
            {
                Disposer.RemoveAndDispose(device);
            }
        }

        /// <summary>
        /// Gets a value indicating whether "[DirectX support is] Supported in Vista and above, and even then only when the service pack 1 for Vista is installed." -  https://msdn.microsoft.com/en-us/library/windows/desktop/cc307964(v=vs.85).aspx
        /// </summary>
        public static bool IsSupportedOperatingSystem { get; private set; }

        public static bool HasDirectX10CapableGpu { get; private set; }

        public static bool SupportsDirectX10 => IsSupportedOperatingSystem && HasDirectX10CapableGpu;
    }
}
