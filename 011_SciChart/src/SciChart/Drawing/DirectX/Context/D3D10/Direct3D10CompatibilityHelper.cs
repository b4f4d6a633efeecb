namespace SciChart.Drawing.DirectX.Context.D3D10
{
    using System;
    using System.Runtime.InteropServices;
    using SciChart.Drawing.DirectX.Common;

    using SharpDX.Direct3D10;

    /// <summary>
    /// Static class instance provides methods querying compatibility of DirectX10 with the current platform
    /// </summary>
    public static class Direct3D10CompatibilityHelper
    {
        private const uint D3DX10_SDK_VERSION_DIRECTXDEVICE = 29;

        private const uint D3DX10_SDK_VERSION = 43;

        /// <summary>
        /// Private backing field for <see cref="IsSupportedOperatingSystem"/>
        /// </summary>
        private static bool _isSupportedOperatingSystem;

        /// <summary>
        /// Private backing field for <see cref="HasDirectX10RuntimeInstalled"/>
        /// </summary>
        private static bool _hasDirectX10RuntimeInstalled;

        /// <summary>
        /// Private backing field for <see cref="HasDirectX10CapableGpu"/>
        /// </summary>
        private static bool _hasDirectX10CapableGpu;

        [DllImport("d3dx10_43.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "D3DX10CheckVersion")]
        private static extern D3DX10_SDK_VERSION_STATUS D3DX10CheckVersion(uint sdkVersion, uint D3DX10DllVersion);
        private enum D3DX10_SDK_VERSION_STATUS
        {
            D3DX10_SDK_VERSION_MATCH                = 0,

            D3DX10_ERR_DLL_2_3_47                   = 1,
            D3DX10_ERR_DLL_2_4_07                   = 2,
            D3DX10_ERR_DLL_2_4_08                   = 3,
            D3DX10_ERR_DLL_2_5_16                   = 4,
        }
        /// <summary>
        /// Static cctor of <see cref="Direct3D10CompatibilityHelper"/>. Sets the static fields on first call of this type
        /// </summary>
        static Direct3D10CompatibilityHelper()
        {
            // Any major OS version below 6 returns early, so the other two flags keep their
            // default false and SupportsDirectX10 is false.
            IsSupportedOperatingSystem = Environment.OSVersion.Version.Major >= 6;

            if (!IsSupportedOperatingSystem)
            {
                return;
            }

            // The file check and the version check are combined: the runtime counts as installed
            // if either passes, unless the version call throws.
            HasDirectX10RuntimeInstalled = CheckIfDirectix10RuntimeInstalled();
            try
            {
                // The DLL is only loaded on this first call, so a missing d3dx10_43.dll surfaces
                // here as an exception, not at type load.
                var result = D3DX10CheckVersion(D3DX10_SDK_VERSION_DIRECTXDEVICE, D3DX10_SDK_VERSION);
                HasDirectX10RuntimeInstalled |= result == D3DX10_SDK_VERSION_STATUS.D3DX10_SDK_VERSION_MATCH;
            }
            catch
            {
                // Any failure of the version call clears the flag, even when the file check found
                // both DLLs.
                HasDirectX10RuntimeInstalled = false;
            }
            Device1 device = null;
            try
            {
                // This device is only a probe of hardware support at feature level 10.0 with BGRA;
                // it is never kept.
                device = new Device1(DriverType.Hardware, DeviceCreationFlags.BgraSupport, SharpDX.Direct3D10.FeatureLevel.Level_10_0);
                HasDirectX10CapableGpu = true;
            }
            catch
            {
                HasDirectX10CapableGpu = false;
            }
            finally
            {
                // Runs whether or not creation succeeded, so the probe device never outlives the
                // static constructor.
                Disposer.RemoveAndDispose(device); 
            }
        }

        /// <summary>
        /// Gets a value indicating whether we are running on a Supported Operating System
        /// </summary>
        public static bool IsSupportedOperatingSystem
        {
            get { return _isSupportedOperatingSystem; }
            private set { _isSupportedOperatingSystem = value; }
        }

        /// <summary>
        /// Gets a value indicating whether there is a Direct3D 10 Runtime installed (DirectX SDK Nov 2007 or later)
        /// </summary>
        public static bool HasDirectX10RuntimeInstalled
        {
            get { return _hasDirectX10RuntimeInstalled; }
            private set { _hasDirectX10RuntimeInstalled = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the user has a Direct3D 10 Capable GPU
        /// </summary>
        public static bool HasDirectX10CapableGpu
        {
            get { return _hasDirectX10CapableGpu; }
            private set { _hasDirectX10CapableGpu = value; }
        }

        /// <summary>
        /// Gets a value indicating whether we are running on a OS, Platform combo capable of running Direct3D 10
        /// </summary>
        public static bool SupportsDirectX10
        {
            get
            {
                // All three flags must hold; each is computed once per process in the static
                // constructor, so later hardware or driver changes are not seen.
                return IsSupportedOperatingSystem && HasDirectX10RuntimeInstalled && HasDirectX10CapableGpu;
            }
        }

        /// <summary>
        /// Checks whether DirectX10 runtime is installed
        /// </summary>
        private static bool CheckIfDirectix10RuntimeInstalled()
        {
            var folderPath = Environment.GetFolderPath(Environment.SpecialFolder.SystemX86);
            var folderPath2 = Environment.GetFolderPath(Environment.SpecialFolder.System);
            // The folder checked follows the process bitness, and both the D3DX9 and D3DX10 DLLs
            // must be present.
            if (Environment.Is64BitProcess && System.IO.File.Exists(System.IO.Path.Combine(folderPath2, "D3DX9_43.dll")) && System.IO.File.Exists(System.IO.Path.Combine(folderPath2, "d3dx10_43.dll")))
            {
                return true;
            }
            if (!Environment.Is64BitProcess && System.IO.File.Exists(System.IO.Path.Combine(folderPath, "D3DX9_43.dll")) && System.IO.File.Exists(System.IO.Path.Combine(folderPath, "d3dx10_43.dll")))
            {
                return true;
            }
            return false;
        }
    }
}
