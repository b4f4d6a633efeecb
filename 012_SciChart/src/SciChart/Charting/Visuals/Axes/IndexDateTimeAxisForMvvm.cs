namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an axis with a <see cref="IndexDateTimeAxis"/> implementation, bound to <see cref="System.DateTime"/> data, which can be used with MVVM
    /// </summary>
    public class IndexDateTimeAxisForMvvm : IndexDateTimeAxis
    {
        public IndexDateTimeAxisForMvvm()
        {
            // WPF resolves the default template through this key, so the style must be registered
            // under IndexDateTimeAxisForMvvm.
            this.DefaultStyleKey = typeof(IndexDateTimeAxisForMvvm);
        }
    }
}
