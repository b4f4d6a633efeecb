    /// <summary>
    /// Extension methods that change an axis's visible range and place an element on its axis
    /// canvas. TrySetVisibleRange refuses when auto-ranging is Always, or when the range is
    /// invalid, null or equal to the current one. Otherwise it assigns the range at once or
    /// animates to it, then records it in the parent surface's zoom history. Each placement method
    /// first resets one pair of attached canvas properties to NaN. It then either centers the
    /// element along the axis at the point's coordinate, or pins it at 0 to an edge chosen by the
    /// axis alignment.
    /// </summary>
    internal static class AxisPositionExtensions {
        internal static bool TrySetVisibleRange(this SciChart.Charting.Visuals.Axes.IAxis axis, SciChart.Data.Model.IRange range, System.TimeSpan duration, System.Action onCompleted = null) {
            // An axis set to AutoRange.Always is left untouched and false is returned.
            if (axis.AutoRange == SciChart.Charting.Visuals.Axes.AutoRange.Always) {
                return false;
            }
            bool isValidRange = axis.IsValidRange(range);
            // An unchanged range returns false before any update or zoom history entry.
            if (!isValidRange || range == null || range.Equals(axis.VisibleRange)) {
                return false;
            }
            // The onCompleted callback is only passed on in the animated case; a zero duration
            // assigns the range without calling it.
            if (SciChart.Core.Extensions.TimeSpanExtensions.IsZero(duration)) {
                axis.VisibleRange = range;
            }
            else {
                axis.AnimateVisibleRangeTo(range, duration, onCompleted);
            }
            // The target range is saved keyed by this axis even while the animation is still
            // running. A parent that is not an ISciChartSurface, or has no history manager, skips
            // saving, but the method still returns true.
            SciChart.Charting.Visuals.ISciChartSurface surface = axis.ParentSurface as SciChart.Charting.Visuals.ISciChartSurface;
            if (surface != null && surface.ZoomHistoryManager != null) {
                surface.ZoomHistoryManager.SaveLatestRange(new SciChart.Charting.HistoryManagers.AxisKey(axis), range);
            }
            return true;
        }
        internal static void ApplyVerticalCanvasPosition(this SciChart.Charting.Visuals.Axes.IAxis axis, System.Windows.FrameworkElement element, System.Windows.Point position) {
            element.SetValue(SciChart.Charting.Themes.AxisCanvas.TopProperty, double.NaN);
            element.SetValue(SciChart.Charting.Themes.AxisCanvas.CenterTopProperty, double.NaN);
            // A vertical axis centers the element at position.Y. On a horizontal axis Y is
            // ignored: Bottom alignment sets Top to 0, and any other alignment sets Bottom to 0.
            if (!axis.IsHorizontalAxis) {
                SciChart.Charting.Themes.AxisCanvas.SetCenterTop(element, position.Y);
                return;
            }
            System.Windows.DependencyProperty property = axis.AxisAlignment == SciChart.Charting.Visuals.Axes.AxisAlignment.Bottom
                ? SciChart.Charting.Themes.AxisCanvas.TopProperty
                : SciChart.Charting.Themes.AxisCanvas.BottomProperty;
            element.SetValue(property, 0.0);
        }
        internal static void ApplyHorizontalCanvasPosition(this SciChart.Charting.Visuals.Axes.IAxis axis, System.Windows.FrameworkElement element, System.Windows.Point position) {
            element.SetValue(SciChart.Charting.Themes.AxisCanvas.LeftProperty, double.NaN);
            element.SetValue(SciChart.Charting.Themes.AxisCanvas.CenterLeftProperty, double.NaN);
            // Mirror of the vertical case: a horizontal axis centers at position.X. On a vertical
            // axis, Right alignment sets Left to 0 and any other alignment sets Right to 0.
            if (axis.IsHorizontalAxis) {
                SciChart.Charting.Themes.AxisCanvas.SetCenterLeft(element, position.X);
                return;
            }
            System.Windows.DependencyProperty property = axis.AxisAlignment == SciChart.Charting.Visuals.Axes.AxisAlignment.Right
                ? SciChart.Charting.Themes.AxisCanvas.LeftProperty
                : SciChart.Charting.Themes.AxisCanvas.RightProperty;
            element.SetValue(property, 0.0);
        }
    }
