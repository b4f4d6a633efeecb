    /// <summary>
    /// Tests whether two modifier surfaces hold the same single visual descendant of type T,
    /// comparing by reference. Both must be Controls, else false. SingleOrDefault yields null when
    /// there is no T and throws when there are several, so two surfaces with no T count as equal.
    /// </summary>
    internal static class ChartModifierExtensions {
        public static bool IsSameSingleChildOfType<T>(this SciChart.Charting.Visuals.IChartModifierSurface surface, SciChart.Charting.Visuals.IChartModifierSurface otherSurface) {
            System.Windows.Controls.Control first = surface as System.Windows.Controls.Control;
            if (first == null) {
                return false;
            }
            System.Windows.Controls.Control second = otherSurface as System.Windows.Controls.Control;
            if (second == null) {
                return false;
            }
            object firstChild = System.Linq.Enumerable.SingleOrDefault(System.Linq.Enumerable.OfType<T>(VisualTreeExtensions.Descendants(first)));
            object secondChild = System.Linq.Enumerable.SingleOrDefault(System.Linq.Enumerable.OfType<T>(VisualTreeExtensions.Descendants(second)));
            return firstChild == secondChild;
        }
    }
