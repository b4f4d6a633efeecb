/*
 * Closes a path down to a baseline before drawing it. When End runs, two points are appended that
 * drop from the last and first points onto the baseline, on the Y axis normally or on the X axis
 * when reversed.
 */
using System.Linq;
using System.Windows;
using SciChart.Drawing.Common;

internal class BaselinePathDrawingContext : PathDrawingContextBase
{
    private readonly double baseline;
    private readonly bool isReversed;
    public BaselinePathDrawingContext(IPathContextFactory factory, double baseline, Size size, bool isReversed) : base(factory, size)
    {
        this.baseline = baseline;
        this.isReversed = isReversed;
    }
    public override void End()
    {
        // Begin must have added a point before End runs, because First and Last throw on an empty
        // list.
        var p1 = Points.First();
        var p2 = Points.Last();
        // The points are added last then first so the outline runs back along the baseline. For
        // example, points (0,5) and (10,7) with baseline 0 gain (10,0) and then (0,0).
        if (isReversed)
        {
            Points.Add(new Point(baseline, p2.Y));
            Points.Add(new Point(baseline, p1.Y));
        }
        else
        {
            Points.Add(new Point(p2.X, baseline));
            Points.Add(new Point(p1.X, baseline));
        }
        base.End();
    }
}
