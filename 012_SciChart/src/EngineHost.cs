// Stand-in for the host of the native GPU drawing engine (VisualXccelerator), which is absent:
// the engine never runs, and restarting it has nothing to start.
using System.Threading.Tasks;
using SciChart.Drawing.VisualXcceleratorRasterizer;

/// <summary>
/// Stand-in for the GPU engine host: the engine is absent, so it is never running.
/// </summary>
internal sealed class EngineHost
{
    public static readonly EngineHost Instance = new EngineHost();

    private EngineHost()
    {
    }

    public bool UseAutoShutdown { get; set; }

    public bool EnableForceWaitForGpu { get; set; }

    public bool IsUsingD3D9
    {
        get { return false; }
    }

    public bool IsRunning
    {
        get { return false; }
    }

    public bool IsInTestMode
    {
        get { return false; }
    }

    public FullScreenAntiAliasingMode AntiAliasingMode
    {
        get { return default(FullScreenAntiAliasingMode); }
    }

    public Task RestartAsync(VxRenderSettings renderSettings)
    {
        return Task.FromResult(0);
    }
}

/// <summary>
/// Stand-in for the GPU capability test, which needs the absent native engine: no GPU support is
/// found, and none is blacklisted.
/// </summary>
internal static class GpuDetection
{
    public static readonly GpuCapabilityInfo Capabilities = new GpuCapabilityInfo();

    public static bool WriteWarningsToFile { get; set; }

    public static void RunCapabilitiesTest()
    {
    }
}

internal sealed class GpuCapabilityInfo
{
    public bool IsBlacklisted
    {
        get { return false; }
    }

    public bool SupportsDirectX9Ex
    {
        get { return false; }
    }

    public bool SupportsDirectX10OrBetter
    {
        get { return false; }
    }
}
