/// <summary>
/// An immutable start and end point pair for one drawable piece of a line.
/// </summary>
internal struct LineSegment
{
    internal readonly double StartX;
    internal readonly double StartY;

    internal readonly double EndX;
    internal readonly double EndY;

    internal LineSegment(double x1, double y1, double x2, double y2)
    {
        StartX = x1;
        StartY = y1;

        EndX = x2;
        EndY = y2;
    }
}
