/*
 * Integer point whose Z is overwritten by IsCloseTo with the rounded distance to another point;
 * IsCloseTo returns true above 128.
 */
using System;

internal struct Vertex
{
    public int X;
    public int Y;
    public int Z;

    public Vertex(int x, int y)
    {
        this.X = x;
        this.Y = y;
        this.Z = 0;
    }

    public bool IsCloseTo(Vertex item)
    {
        double dx = item.X - this.X;
        double dy = item.Y - this.Y;

        this.Z = ArrayOps.RoundToUInt(Math.Sqrt(dx * dx + dy * dy));
        return this.Z > 128;
    }
}
