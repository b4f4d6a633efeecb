namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Represents an axis, bound to DateTime data, which can be used with MVVM
    /// </summary>
    public class DateTimeAxisForMvvm : DateTimeAxis
    {
        public DateTimeAxisForMvvm()
        {
            // The style is looked up by this exact type, so a theme must define a style keyed by
            // DateTimeAxisForMvvm.
            DefaultStyleKey = typeof(DateTimeAxisForMvvm);
        }
    }
}
