using SciChart.Charting.Visuals.Axes.LogarithmicAxis;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an axis with a <see cref="NegativeLogarithmicAxis"/> implementation, bound to double data, which can be used with MVVM
    /// </summary>
    public class NegativeLogarithmicAxisForMvvm : SciChart.Charting.Visuals.Axes.LogarithmicAxis.NegativeLogarithmicAxis
    {
        public NegativeLogarithmicAxisForMvvm()
        {
            // Without a style keyed by this type, WPF finds no default template for this class
            // even though the base class has one.
            DefaultStyleKey = typeof (NegativeLogarithmicAxisForMvvm);
        }
    }
}
