namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an axis with a <see cref="DoubleScaleNumericAxis"/> implementation, bound to double data, which can be used with MVVM
    /// </summary>
    public class DoubleScaleNumericAxisForMvvm : DoubleScaleNumericAxis
    {
        public DoubleScaleNumericAxisForMvvm()
        {
            // The look comes from a style keyed by this type, so a theme must define one for this
            // class.
            DefaultStyleKey = typeof (DoubleScaleNumericAxisForMvvm);
        }
    }
}
