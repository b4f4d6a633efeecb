/*
 * Turns label sizes into layout rectangles, given the axis length, the axis offset and the maximum
 * label width.
 */
using System.Collections.Generic;
using System.Windows;

namespace SciChart.Charting.Visuals.Axes
{
    public interface ITickLabelLayoutStrategy
    {
        IList<Rect> GetLabelLayoutSlots(IEnumerable<Size> absolutePositions, double axisLength, double axisOffset, double maximumLabelWidth);
    }
}
