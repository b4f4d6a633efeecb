namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Defines an <see cref="IAxis"/> with a <see cref="CategoryNumericAxis"/> implementation, bound to <see cref="double"/> data which can be used with MVVM
    /// </summary>
    public class CategoryNumericAxisForMvvm : CategoryNumericAxis
    {
        public CategoryNumericAxisForMvvm()
        {
            // Keying the default style on this type lets its template and bindings be declared in
            // a style instead of in code.
            DefaultStyleKey = typeof(CategoryNumericAxisForMvvm);
        }
    }
}
