/*
 * Creates a WPF Line from a start point and a flag that chooses horizontal orientation.
 */
using System.Windows;
using System.Windows.Shapes;

internal interface LineBuilderBase
{
    Line CreateLine(Point startPoint, bool isHorizontal);
}
