using SciChart.Charting.Visuals.Axes.DiscontinuousAxis;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an axis with a <see cref="DoubleScaleDiscontinuousDateTimeAxis"/> implementation, bound to DateTime data, which can be used with MVVM
    /// </summary>
    public class DoubleScaleDiscontinuousDateTimeAxisForMvvm : DoubleScaleDiscontinuousDateTimeAxis
    {
        public DoubleScaleDiscontinuousDateTimeAxisForMvvm()
        {
            // Keying the default style on this type lets its template be declared in a style
            // rather than inherited from the base class.
            DefaultStyleKey = typeof (DoubleScaleDiscontinuousDateTimeAxisForMvvm);
        }
    }
}
