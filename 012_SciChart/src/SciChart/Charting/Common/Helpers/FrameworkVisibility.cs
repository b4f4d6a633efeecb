/*
 * The UI frameworks targeted: all, WPF, Silverlight or Avalonia; All is zero.
 */
namespace SciChart.Charting.Common.Helpers
{
    public enum FrameworkVisibility
    {
        All = 0,
        Wpf = 1,
        Silverlight = 2,
        Avalonia = 3,
    }
}
