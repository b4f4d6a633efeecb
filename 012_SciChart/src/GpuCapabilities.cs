/*
 * Reports GPU engine status through IAccessFlags, mapping blacklist and hardware-acceleration
 * checks to flags.
 */
using SciChart.Charting;

internal class GpuCapabilities : IAccessFlags
{
    /// <summary>
    /// True when the detected GPU is blacklisted.
    /// </summary>
    public bool CanRead => VisualXcceleratorEngine.IsGpuBlacklisted;

    /// <summary>
    /// True if either Direct3D 9 or Direct3D 11 support was detected.
    /// </summary>
    public bool CanWrite => VisualXcceleratorEngine.SupportsHardwareAcceleration;
}
