namespace SciChart.Charting.ChartModifiers
{
    /// <summary>
    /// The messages of the modifiers' errors.
    /// </summary>
    internal static class Strings
    {
        public static string AnnotationViewModelTypeErrorMessage
        {
            get { return "The annotation view model type {0} does not implement IAnnotationViewModel"; }
        }
    }
}
