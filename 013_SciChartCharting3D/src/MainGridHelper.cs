using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Visuals;
using SciChart.Charting3D.Axis;

namespace SciChart.Charting3D
{
    /// <summary>
    /// Keeps the 3D axes in the root grid of their surface: they draw through the engine, but as
    /// elements of the grid they take the surface's DataContext and their styles.
    /// </summary>
    internal static class MainGridHelper
    {
        /// <summary>
        /// Puts the axis into the grid at the index given, or last for a negative index. Without a
        /// grid (before the template is applied) nothing happens.
        /// </summary>
        internal static void RegisterAxis(IMainGrid rootGrid, IAxis3D axis, int index)
        {
            var grid = rootGrid as Panel;
            var element = axis as UIElement;
            if (grid == null || element == null || grid.Children.Contains(element))
            {
                return;
            }

            if (index < 0 || index > grid.Children.Count)
            {
                grid.Children.Add(element);
            }
            else
            {
                grid.Children.Insert(index, element);
            }
        }

        internal static void UnregisterAxis(IMainGrid rootGrid, IAxis3D axis)
        {
            var grid = rootGrid as Panel;
            var element = axis as UIElement;
            if (grid != null && element != null)
            {
                grid.Children.Remove(element);
            }
        }
    }
}
