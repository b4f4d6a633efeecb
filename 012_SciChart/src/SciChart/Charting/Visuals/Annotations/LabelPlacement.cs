/*
 * Names label positions: eight side and corner values, plus Axis and Auto.
 */
using System.Windows;

namespace SciChart.Charting.Visuals.Annotations
{
    public enum LabelPlacement
    {
        Right,
        TopRight,
        BottomRight,
        Bottom,
        Left,
        TopLeft,
        BottomLeft,
        Top,
        Axis,
        Auto
    }
}
