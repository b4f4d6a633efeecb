using System.Windows.Media;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Facts of the display an element is shown on.
    /// </summary>
    internal static class DeviceCaps
    {
        /// <summary>
        /// Device pixels per device-independent unit where the element is shown, e.g. 1.5 at 144
        /// dpi.
        /// </summary>
        internal static float GetScalingFactor(Visual visual)
        {
            return (float)VisualTreeHelper.GetDpi(visual).DpiScaleX;
        }
    }
}
