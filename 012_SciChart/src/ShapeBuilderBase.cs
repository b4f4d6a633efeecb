/*
 * Builds WPF shapes with a stroke, fill and dash pattern, and measures the distance between two
 * points. It also adjusts start and end points by direction in place through ref parameters.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting;

internal interface ShapeBuilderBase
{
    double GetDistance(Point first, Point second);

    Shape CreateShape(Brush stroke, Brush fill, DoubleCollection dashArray);

    Point SnapToDirection(XyDirection direction, ref Point start, ref Point end);

    void ApplyDirection(XyDirection direction, ref Point start, ref Point end);
}
