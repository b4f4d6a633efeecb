namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an <see cref="IAxis"/> with a <see cref="IndexNumericAxis"/> implementation, bound to <see cref="double"/> data which can be used with MVVM
    /// </summary>
    public class IndexNumericAxisForMvvm : IndexNumericAxis
    {
        public IndexNumericAxisForMvvm()
        {
            // WPF resolves the default template through this key, so the style must be registered
            // under IndexNumericAxisForMvvm.
            DefaultStyleKey = typeof(IndexNumericAxisForMvvm);
        }
    }
}
