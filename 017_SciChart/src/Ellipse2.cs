using System;

/// <summary>
/// A closed ellipse path around (x, y) with radii rx and ry. With steps 0 the number of points
/// follows from the radii, so the chords stay within 1/8 pixel of the curve.
/// </summary>
internal sealed class Ellipse2 : Canvas2
{
    private readonly double x;
    private readonly double y;
    private readonly double rx;
    private readonly double ry;
    private readonly int steps;
    private readonly bool clockwise;
    private int step;

    public Ellipse2(double x, double y, double rx, double ry, int steps, bool clockwise)
    {
        this.x = x;
        this.y = y;
        this.rx = rx;
        this.ry = ry;
        this.clockwise = clockwise;
        if (steps == 0)
        {
            double radius = (Math.Abs(rx) + Math.Abs(ry)) / 2;
            double angle = Math.Acos(radius / (radius + 0.125)) * 2;
            steps = (int)Math.Round(2 * Math.PI / angle);
        }

        this.steps = Math.Max(steps, 3);
    }

    public void SetCursor(int value = 0)
    {
        step = 0;
    }

    public Iteration.ElementKind ReadNext(out double px, out double py)
    {
        px = py = 0;
        if (step == steps)
        {
            step++;
            return Iteration.ElementKind.Closed | Iteration.ElementKind.Marked | (clockwise ? Iteration.ElementKind.Lower : Iteration.ElementKind.Upper);
        }

        if (step > steps)
        {
            return Iteration.ElementKind.None;
        }

        double angle = step * 2 * Math.PI / steps;
        if (clockwise)
        {
            angle = 2 * Math.PI - angle;
        }

        px = x + Math.Cos(angle) * rx;
        py = y + Math.Sin(angle) * ry;
        return step++ == 0 ? Iteration.ElementKind.Line : Iteration.ElementKind.Arc;
    }
}
