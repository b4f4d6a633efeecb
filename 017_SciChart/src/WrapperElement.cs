/*
 * Reads a source path and replaces each quadratic or cubic Bezier curve with eight straight
 * points, passing other elements through. When ReadNext meets a curve it reads the curve's
 * remaining points from the source, and Flatten fills the pending buffers, which the following
 * calls drain before the source is read again. lastX and lastY track the current point, where the
 * next curve starts.
 */
using System;

/// <summary>
/// A path with its curves replaced by straight segments. A point of kind Start is the control
/// point of a quadratic curve and one of kind End of a cubic; the curve ends at the next point.
/// </summary>
internal sealed class WrapperElement : Canvas2
{
    private const int Segments = 8;

    private readonly Canvas2 source;
    private readonly double[] pendingX = new double[Segments];
    private readonly double[] pendingY = new double[Segments];
    private int pendingCount;
    private int pendingIndex;
    private double lastX;
    private double lastY;

    public WrapperElement(Canvas2 source)
    {
        this.source = source;
    }

    public void SetCursor(int value = 0)
    {
        source.SetCursor(value);
        // A partly drained curve from an earlier pass is discarded.
        pendingCount = pendingIndex = 0;
    }

    public Iteration.ElementKind ReadNext(out double x, out double y)
    {
        if (pendingIndex < pendingCount)
        {
            x = lastX = pendingX[pendingIndex];
            y = lastY = pendingY[pendingIndex++];
            return Iteration.ElementKind.Arc;
        }

        Iteration.ElementKind kind = source.ReadNext(out x, out y);
        // The point just read is the first control point; a cubic reads one more control point and
        // then the end, a quadratic only the end.
        if (Iteration.IsEdge(kind))
        {
            double x1 = x, y1 = y, x2, y2, x3 = 0, y3 = 0;
            bool cubic = Iteration.IsEnd(kind);
            source.ReadNext(out x2, out y2);
            if (cubic)
            {
                source.ReadNext(out x3, out y3);
            }

            Flatten(x1, y1, x2, y2, x3, y3, cubic);
            // Returns the first flattened point, with kind Arc.
            return ReadNext(out x, out y);
        }

        if (Iteration.IsStandardKind(kind))
        {
            lastX = x;
            lastY = y;
        }

        return kind;
    }

    private void Flatten(double x1, double y1, double x2, double y2, double x3, double y3, bool cubic)
    {
        for (int i = 1; i <= Segments; i++)
        {
            double t = (double)i / Segments;
            double u = 1 - t;
            if (cubic)
            {
                pendingX[i - 1] = u * u * u * lastX + 3 * u * u * t * x1 + 3 * u * t * t * x2 + t * t * t * x3;
                pendingY[i - 1] = u * u * u * lastY + 3 * u * u * t * y1 + 3 * u * t * t * y2 + t * t * t * y3;
            }
            else
            {
                // E.g. from (0, 0) with control (1, 2) to (2, 0), t = 0.5 gives (1, 1), and t = 1
                // gives the end exactly.
                pendingX[i - 1] = u * u * lastX + 2 * u * t * x1 + t * t * x2;
                pendingY[i - 1] = u * u * lastY + 2 * u * t * y1 + t * t * y2;
            }
        }

        pendingCount = Segments;
        pendingIndex = 0;
    }
}
