namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an axis with a <see cref="CategoryDateTimeAxis"/> implementation, bound to <see cref="System.DateTime"/> data ,which can be used with MVVM
    /// </summary>
    public class CategoryDateTimeAxisForMvvm : CategoryDateTimeAxis
    {
        public CategoryDateTimeAxisForMvvm()
        {
            // Keying the default style on this type lets a theme give it its own template,
            // separate from CategoryDateTimeAxis.
            DefaultStyleKey = typeof(CategoryDateTimeAxisForMvvm);
        }
    }
}
