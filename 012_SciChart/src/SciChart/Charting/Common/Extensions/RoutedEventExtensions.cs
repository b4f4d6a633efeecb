/*
 * Exposes a routed event's Source property as an extension method.
 */
namespace SciChart.Charting.Common.Extensions
{
    using System.Windows;

    public static class RoutedEventExtensions
    {
        public static object Source(this RoutedEventArgs e)
        {
            return e.Source;
        }
    }
}
