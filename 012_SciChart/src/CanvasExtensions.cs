/*
 * Extension methods let chart-surface interfaces (IMainGrid, IAnnotationCanvas) add and remove
 * children as WPF Panels, and draw a straight line onto a Panel. Each add or remove overload casts
 * with "as" and forwards to SafeAddChild or SafeRemoveChild.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Core.Extensions;

internal static class CanvasExtensions
{
    /// <summary>
    /// The index defaults to -1 and is passed on unchanged to SafeAddChild.
    /// </summary>
    internal static void AddChild(this IMainGrid panel, object child, int index=-1)
    {
        (panel as Panel).SafeAddChild(child,index);
    }

    internal static void AddChild(this IAnnotationCanvas canvas, object child, int index = -1)
    {
        (canvas as Panel).SafeAddChild(child, index);
    }

    internal static void RemoveChild(this IMainGrid panel, object child)
    {
        (panel as Panel).SafeRemoveChild(child);
    }

    internal static void RemoveChild(this IAnnotationCanvas canvas, object child)
    {
        (canvas as Panel).SafeRemoveChild(child);
    }

    internal static void AddLine(this Panel dc, int x1, int y1, int x2, int y2, Brush brush, double thickness)
    {
        var l = new Line()
                {
                    Stroke = brush,
                    StrokeThickness = thickness,
                    X1 = x1
                    , X2 = x2
                    , Y1 = y1
                    , Y2 = y2
                };
        // The line is appended last to Children, so it is drawn above earlier children. Its
        // coordinates are in the panel's own space.
        dc.Children.Add(l);
    }
}
