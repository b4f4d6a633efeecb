using SciChart.Charting.Visuals.Axes.LogarithmicAxis;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines a logarithmic axis with a non-linear coordinate scale, bound to double data which can be used with MVVM
    /// </summary>
    public class LogarithmicNumericAxisForMvvm : LogarithmicNumericAxis
    {
        public LogarithmicNumericAxisForMvvm()
        {
            // The look comes from a style keyed by this type, so a theme must define one for
            // LogarithmicNumericAxisForMvvm.
            DefaultStyleKey = typeof (LogarithmicNumericAxisForMvvm);
        }
    }
}
