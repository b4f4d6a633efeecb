using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an axis with a <see cref="DiscontinuousDateTimeAxis"/> implementation, bound to DateTime data ,which can be used with MVVM
    /// </summary>
    public class DiscontiniousDateTimeAxisForMvvm : DiscontinuousDateTimeAxis
    {
        public DiscontiniousDateTimeAxisForMvvm()
        {
            // WPF resolves the default template through this key, so the style must be registered
            // under this exact type name, spelling included.
            DefaultStyleKey = typeof(DiscontiniousDateTimeAxisForMvvm);
        }
    }
}
