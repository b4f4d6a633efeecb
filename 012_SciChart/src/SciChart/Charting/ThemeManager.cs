using System.Windows;

namespace SciChart.Charting
{
    /// <summary>
    /// The Theme attached property: the name of the theme an element and, by inheritance, the
    /// elements below it are drawn in.
    /// </summary>
    public static class ThemeManager
    {
        public static readonly DependencyProperty ThemeProperty = DependencyProperty.RegisterAttached("Theme", typeof(string), typeof(ThemeManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static string GetTheme(DependencyObject element)
        {
            return (string)element.GetValue(ThemeProperty);
        }

        public static void SetTheme(DependencyObject element, string theme)
        {
            element.SetValue(ThemeProperty, theme);
        }
    }
}
