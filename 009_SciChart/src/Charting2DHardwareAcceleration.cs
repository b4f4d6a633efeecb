/*
 * Probes the graphics adapters and caches the result for the charting code. GpuEnvironment's
 * static constructor loads the native libraries and sets the default logging switches. The first
 * read of GpuInfo calls DetectGpuCapabilities, which builds a GpuRequirements from fixed settings
 * and the blacklist, lets a GpuCapabilityTester pick an adapter, and copies the native result into
 * a managed GpuAdapterInfo. Reads and detection hold the same lock, so they never overlap, and
 * each later call to DetectGpuCapabilities replaces the cache. IsMetricEnabled reads a Windows
 * system metric through user32 and does not depend on detection.
 */
using System;
using System.Diagnostics;
using SciChart.Charting2D.Interop;
using SciChart.Data.Interop;
using Charting2D3D;

/// <summary>
/// A managed object filled once per detection, holding the adapter flags, the device id and the log
/// text copied from the native result.
/// </summary>
internal class GpuAdapterInfo
{
    public bool D3d9Supported { get; set; }
    public bool D3d11Supported { get; set; }
    public UInt32 AdapterDeviceId { get; set; }
    public bool LowVram { get; set; }
    public bool Blacklisted { get; set; }
    public bool IsSoftware { get; set; }

    public string LogMessages { get; set; }
}

/// <summary>
/// Encapsulates hardware acceleration detection and configuration
/// </summary>
internal static class GpuEnvironment
{
    private const int RemoteSessionMetric = 4096;

    private enum FeatureLevel
    {
        Level9_1 = 0x9100,
        Level9_2 = 0x9200,
        Level9_3 = 0x9300,
        Level10_0 = 0xA000,
        Level10_1 = 0xA100,
        Level11_0 = 0xB000,
        Level11_1 = 0xB100,
        Level12_0 = 0xC000,
        Level12_1 = 0xC100
    }

    [System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetSystemMetrics")]
    private static extern int GetSystemMetrics(int nIndex);

    /// <summary>
    /// Runs before the class is first used, so the native libraries are loaded before any tester is
    /// created; string logging starts on and file logging starts off.
    /// </summary>
    static GpuEnvironment()
    {
        Charting2DNativeDllsLoader.InitNativeLibs();
        OutputToStringEnabled = true;
        OutputToFileEnabled = false;
    }

    /// <summary>
    /// Returns true when the system metric for a remote session is non-zero
    /// </summary>
    public static bool IsMetricEnabled
    {
        get
        {
            int result = GetSystemMetrics(RemoteSessionMetric);
            return (result != 0);
        }
    }

    private static GpuAdapterInfo _gpuCapStruct;

    private static readonly object _lock = new object();
    /// <summary>
    /// The first read finds a null cache and runs detection while holding _lock. The nested lock
    /// inside DetectGpuCapabilities succeeds because .NET locks are reentrant on the same thread.
    /// If detection throws, the cache stays null and the next read tries again.
    /// </summary>
    internal static GpuAdapterInfo GpuInfo
    {
        get
        {
            lock (_lock)
            {
                if (_gpuCapStruct == null)
                {
                    DetectGpuCapabilities();
                }
                return _gpuCapStruct;
            }
        }
    }

    private static bool _writeToOutput;
    internal static bool OutputToStringEnabled
    {
        get { return _writeToOutput; }
        set { _writeToOutput = value; }
    }

    private static bool _writeToTraceFile;
    internal static bool OutputToFileEnabled
    {
        get { return _writeToTraceFile; }
        set { _writeToTraceFile = value; }
    }

    /// <summary>
    /// Reloads the capabilities
    /// </summary>
    internal static void DetectGpuCapabilities()
    {

        lock (_lock)
        {
            try
            {
                using (var tester = new GpuCapabilityTester())
                {

                    GpuRequirements requirements = new GpuRequirements()
                    {
                        m_bSupportBgra = true,
                        m_D3d11MinFeatureLevel = (uint)FeatureLevel.Level10_1,
                        m_uLowVRamThreshold = (256 * 1024 * 1024),
                        m_srtBlacklist = GpuBlacklist.JoinNames(),
                        m_cBlDelimiter = GpuBlacklist.GetDelimiter()
                    };

                tester.SetOutputToDebug(false);
                tester.SetOutputToConsole(false);
                // Debug and console output are always turned off; string and file output are
                // changed only when the tester's setting differs from the managed switch.
                if (tester.GetOutputToString() != OutputToStringEnabled)
                    tester.SetOutputToString(OutputToStringEnabled);
                if (tester.GetOutputToFile() != OutputToFileEnabled) tester.SetOutputToFile(OutputToFileEnabled);
                    using (GpuCapabilities gpu = tester.FindOptimalAdapter(requirements))
                        {
                        if (OutputToStringEnabled)
                            {
                            System.Diagnostics.Trace.WriteLine(ResourceStrings.GetString(35184) + LogContext.GetVersionString());
                                System.Diagnostics.Trace.WriteLine(gpu.m_srtLogMessages);
                        }
                            // Only reached when FindOptimalAdapter returns without throwing; the
                            // values are copied out before the using block disposes gpu.
                            _gpuCapStruct = (new GpuAdapterInfo()
                            {
                                AdapterDeviceId = gpu.m_uAdapterDeviceId,
                                D3d9Supported = gpu.m_bD3d9Support,
                                D3d11Supported = gpu.m_bD3d11Support,
                                LowVram = gpu.m_bLowVRam,
                                IsSoftware = gpu.m_bIsSoftware,
                                Blacklisted = gpu.m_bBlacklisted,
                                LogMessages = gpu.m_srtLogMessages
                        });
                        }
                    
                }
            }
            catch (System.DllNotFoundException ex)
            {
                // A missing native DLL gets its own message, so this catch has to stay ahead of
                // the general one. On any failure an earlier cached value is left untouched.
                throw new Exception(ResourceStrings.GetString(35159), ex);
            }
            catch (Exception ex)
            {
                throw new Exception(ResourceStrings.GetString(35030), ex);
            }

        }


    }
}
