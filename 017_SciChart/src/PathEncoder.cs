/*
 * Drives per-pixel sampling through a projective mapping between a rectangle and an arbitrary
 * quadrilateral. For each span it projects the start and end points into 1/256-unit target
 * coordinates. It also derives per-axis scale factors at both ends by mapping a 1/256 step back
 * through the inverse matrix. It seeds four BitStream objects with these start and end values over
 * the span length, and GetFirstPair and GetSecondPair read them back. BuildCells must run before
 * any other stream call, because the streams are null until then.
 */
using System;

internal class PathEncoder : IPathSink
{
    /// <summary>
    /// forward maps source points to the destination quad, and inverse maps the destination back to
    /// the source.
    /// </summary>
    private ProjectiveMatrix forward;
    private ProjectiveMatrix inverse;
    private BitStream coordX;
    private BitStream coordY;
    private BitStream scaleX;
    private BitStream scaleY;
    private const int SubpixelShift = 8;
    private const int SubpixelScale = 256;

    public PathEncoder()
    {
        forward = new ProjectiveMatrix();
        inverse = new ProjectiveMatrix();
    }

    public PathEncoder(double[] source, double[] destination)
        : this()
    {
        LoadPairs(source, destination);
    }

    public PathEncoder(double x1, double y1, double x2, double y2, double[] quad)
        : this()
    {
        InitFromCorners(x1, y1, x2, y2, quad);
    }

    public PathEncoder(double[] quad, double x1, double y1, double x2, double y2)
        : this()
    {
        InitFromPoints(quad, x1, y1, x2, y2);
    }

    /// <summary>
    /// Both matrices are built from the same point pairs in opposite directions, so each undoes the
    /// other.
    /// </summary>
    public void LoadPairs(double[] source, double[] destination)
    {
        forward.TryMapQuad(source, destination);
        inverse.TryMapQuad(destination, source);
    }

    public void InitFromCorners(double x1, double y1, double x2, double y2, double[] quad)
    {
        // The corners are packed as (x1,y1), (x2,y1), (x2,y2), (x1,y2), and the forward matrix
        // maps this rectangle onto the quad.
        double[] array = new double[8];
        array[7] = y2;
        array[5] = y2;
        array[3] = y1;
        array[1] = y1;
        array[4] = x2;
        array[2] = x2;
        array[6] = x1;
        array[0] = x1;
        LoadPairs(array, quad);
    }

    /// <summary>
    /// Same corner order, but the quad is the source here, so forward maps the quad onto the
    /// rectangle.
    /// </summary>
    public void InitFromPoints(double[] quad, double x1, double y1, double x2, double y2)
    {
        double[] array = new double[8];
        array[7] = y2;
        array[5] = y2;
        array[3] = y1;
        array[1] = y1;
        array[4] = x2;
        array[2] = x2;
        array[6] = x1;
        array[0] = x1;
        LoadPairs(quad, array);
    }

    /// <summary>
    /// Depends only on the forward matrix; inverse was built separately by LoadPairs.
    /// </summary>
    public bool IsReady()
    {
        return forward.HasInverse();
    }

    /// <summary>
    /// Start and end are projected to integer coordinates scaled by 256. The span end is x + length
    /// along the source row.
    /// </summary>
    public void BuildCells(double x, double y, int length)
    {
        double xt = x;
        double yt = y;
        forward.ProjectPoint(ref xt, ref yt);
        int x1 = ArrayOps.RoundToNearestInt(xt * SubpixelScale);
        int y1 = ArrayOps.RoundToNearestInt(yt * SubpixelScale);

        // Stepping 1/256 in target space and mapping back measures how far that step is in source
        // space. For an identity mapping this distance is 1/256, giving 256 / (1/256) = 65536, and
        // the shift by 8 gives 256, that is 1.0 in 8.8 form. A mapping that doubles x gives 512.
        double delta = 1.0 / SubpixelScale;
        double dx = xt + delta;
        double dy = yt;
        inverse.ProjectPoint(ref dx, ref dy);
        dx -= x;
        dy -= y;
        int scaleX1 = ArrayOps.RoundToUInt(SubpixelScale / Math.Sqrt(dx * dx + dy * dy)) >> SubpixelShift;

        dx = xt;
        dy = yt + delta;
        inverse.ProjectPoint(ref dx, ref dy);
        dx -= x;
        dy -= y;
        int scaleY1 = ArrayOps.RoundToUInt(SubpixelScale / Math.Sqrt(dx * dx + dy * dy)) >> SubpixelShift;

        // From here x is the span end, so the end scales are measured relative to it.
        x += length;
        xt = x;
        yt = y;
        forward.ProjectPoint(ref xt, ref yt);
        int x2 = ArrayOps.RoundToNearestInt(xt * SubpixelScale);
        int y2 = ArrayOps.RoundToNearestInt(yt * SubpixelScale);

        dx = xt + delta;
        dy = yt;
        inverse.ProjectPoint(ref dx, ref dy);
        dx -= x;
        dy -= y;
        int scaleX2 = ArrayOps.RoundToUInt(SubpixelScale / Math.Sqrt(dx * dx + dy * dy)) >> SubpixelShift;

        dx = xt;
        dy = yt + delta;
        inverse.ProjectPoint(ref dx, ref dy);
        dx -= x;
        dy -= y;
        int scaleY2 = ArrayOps.RoundToUInt(SubpixelScale / Math.Sqrt(dx * dx + dy * dy)) >> SubpixelShift;

        coordX = new BitStream(x1, x2, length);
        coordY = new BitStream(y1, y2, length);
        scaleX = new BitStream(scaleX1, scaleX2, length);
        scaleY = new BitStream(scaleY1, scaleY2, length);
    }

    /// <summary>
    /// Start values come from the current read positions of the existing streams, so a new run
    /// continues from where the previous one stopped. Only the end point and its scales are
    /// computed fresh.
    /// </summary>
    public void BuildCellsInverse(double x, double y, int length)
    {
        int x1 = coordX.cqr();
        int y1 = coordY.cqr();
        int scaleX1 = scaleX.cqr();
        int scaleY1 = scaleY.cqr();

        double xt = x;
        double yt = y;
        forward.ProjectPoint(ref xt, ref yt);
        int x2 = ArrayOps.RoundToNearestInt(xt * SubpixelScale);
        int y2 = ArrayOps.RoundToNearestInt(yt * SubpixelScale);

        double delta = 1.0 / SubpixelScale;
        double dx = xt + delta;
        double dy = yt;
        inverse.ProjectPoint(ref dx, ref dy);
        dx -= x;
        dy -= y;
        int scaleX2 = ArrayOps.RoundToUInt(SubpixelScale / Math.Sqrt(dx * dx + dy * dy)) >> SubpixelShift;

        dx = xt;
        dy = yt + delta;
        inverse.ProjectPoint(ref dx, ref dy);
        dx -= x;
        dy -= y;
        int scaleY2 = ArrayOps.RoundToUInt(SubpixelScale / Math.Sqrt(dx * dx + dy * dy)) >> SubpixelShift;

        coordX = new BitStream(x1, x2, length);
        coordY = new BitStream(y1, y2, length);
        scaleX = new BitStream(scaleX1, scaleX2, length);
        scaleY = new BitStream(scaleY1, scaleY2, length);
    }

    public void ResetCells()
    {
        coordX.cqk();
        coordY.cqk();
        scaleX.cqk();
        scaleY.cqk();
    }

    /// <summary>
    /// Returns the target position in 1/256 units, as the coordinate streams were seeded in those
    /// units.
    /// </summary>
    public void GetFirstPair(out int x, out int y)
    {
        x = coordX.cqr();
        y = coordY.cqr();
    }

    public void GetSecondPair(out int first, out int second)
    {
        first = scaleX.cqr();
        second = scaleY.cqr();
    }

    /// <summary>
    /// Applies the full forward projective mapping in place.
    /// </summary>
    public void Rotate(ref double x, ref double y)
    {
        forward.ProjectPoint(ref x, ref y);
    }
}
