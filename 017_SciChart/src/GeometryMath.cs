using System;

/// <summary>
/// Plane geometry on double coordinates.
/// </summary>
internal static class GeometryMath
{
    public static double Distance(double x1, double y1, double x2, double y2)
    {
        double dx = x2 - x1;
        double dy = y2 - y1;
        return Math.Sqrt(dx * dx + dy * dy);
    }
}
