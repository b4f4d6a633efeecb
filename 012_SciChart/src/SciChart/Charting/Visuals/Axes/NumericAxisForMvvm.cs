namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an axis with a <see cref="NumericAxis"/> implementation, bound to double data, which can be used with MVVM binding
    /// </summary>
    public class NumericAxisForMvvm : NumericAxis
    {
        public NumericAxisForMvvm()
        {
            // Setting the default style key to this type makes WPF look up a style keyed by
            // NumericAxisForMvvm rather than the base axis style.
            DefaultStyleKey = typeof(NumericAxisForMvvm);
        }
    }
}
