/*
 * Finds the two points in a list that lie closest together, either by checking every pair or by a
 * divide-and-conquer search over the points sorted by X. The sorted search splits the list in half
 * and recurses on each half. It keeps the shorter of the two results, then scans a vertical strip
 * around the dividing X, sorted by Y, for closer pairs that cross the halves. Lists of four or
 * fewer points use the exhaustive check, which throws when given fewer than two points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

internal static class ClosestPointPairs
{
    public static PointSegment FindClosestPairBruteForce(List<Point> points)
    {
        var count = points.Count;

        // Each index pair with x < y appears once; for three points these are (0,1), (0,2) and
        // (1,2).
        var pairs = Enumerable.Range(0, count - 1).SelectMany(x => Enumerable.Range(x + 1, count - (x + 1)).Select(y => new PointSegment(points[x], points[y])));

        return pairs.OrderBy(x => x.LengthSquared()).First();
    }

    public static PointSegment FindClosestPair(List<Point> points)
    {
        return FindClosestPairSorted(points.OrderBy(x => x.X).ToList());
    }

    private static PointSegment FindClosestPairSorted(List<Point> sortedPoints)
    {
        var count = sortedPoints.Count;

        if (count <= 4)
        {
            return FindClosestPairBruteForce(sortedPoints);
        }

        var leftHalf = sortedPoints.Take(count / 2).ToList();

        var leftBest = FindClosestPairSorted(leftHalf);
        var rightBest = FindClosestPairSorted(sortedPoints.Skip(count / 2).ToList());

        var best = rightBest.Length() < leftBest.Length() ? rightBest : leftBest;

        // The dividing line sits at the largest X of the left half.
        var midX = leftHalf.Last().X;
        var halfWidth = best.Length();

        var strip = sortedPoints.Where(p => Math.Abs(midX - p.X) <= halfWidth).OrderBy(p => p.Y).ToArray();

        var last = strip.Length - 1;

        for (var i = 0; i < last; i++)
        {
            var first = strip[i];

            for (var j = i + 1; j <= last; j++)
            {
                var second = strip[j];

                // The strip is sorted by Y, so every later point is at least this far away and the
                // inner loop can stop.
                if (second.Y - first.Y >= best.Length())
                {
                    break;
                }

                var candidate = new PointSegment(first, second);

                if (candidate.Length() < best.Length())
                {
                    best = candidate;
                }
            }
        }

        return best;
    }
}
