using System;
using System.Windows;

internal static class CircleMath
{
    private const int CachedNumberOfPoints = 720;

    /// <summary> Calculates the minimum number of cached circle points needed to paint chord of length 'chordLength' on circle of radius 'radius' (in pixels) </summary>
    public static int GetMinNumberOfCachedCircleData(double radius, double chordLength, int minimum, int maximum)
    {
        // Circumference divided by chord length, e.g. radius 100 and chord 10 give round(62.83) =
        // 63, then clamped to [minimum, maximum].
        int pointCount = (int)Math.Round(Math.PI * 2.0 * radius / chordLength);
        return Math.Max(minimum, Math.Min(maximum, pointCount));
    }

    /// <summary> Returns the cached point on the unit circle centered at (0, 0) for 'currentIteration' of a circle split into 'numberOfSegmentsInCircle' segments </summary>
    public static Point GetCachedCircleData(int currentIteration, int numberOfSegmentsInCircle)
    {
        // Maps the segment index onto the 720-entry table, e.g. iteration 5 of 8 segments gives 5
        // * 720 / 8 = 450; integer division floors when 720 is not a multiple of the segment
        // count.
        int absoluteCircleIndex = currentIteration % numberOfSegmentsInCircle * CachedNumberOfPoints / numberOfSegmentsInCircle;
        return CachedCircleData[absoluteCircleIndex];
    }

    /// <summary>
    /// Point i sits at angle 2πi/n radians, counter-clockwise from (1, 0) in maths terms.
    /// </summary>
    private static Point[] CreateCircleData(int cachedNoOfPoints)
    {
        var cachedCirclePoints = new Point[cachedNoOfPoints];

        int count = 0;
        double n;
        while (count < cachedNoOfPoints)
        {
            n = Math.PI * 2.0 * count / cachedNoOfPoints;
            cachedCirclePoints[count] = new Point(Math.Cos(n), Math.Sin(n));
            ++count;
        }

        return cachedCirclePoints;
    }

    private static readonly Point[] CachedCircleData = CreateCircleData(CachedNumberOfPoints);
}
