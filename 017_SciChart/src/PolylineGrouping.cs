/*
 * Splits a sequence of point pairs into runs. A pair whose first point has a NaN X or Y ends a run
 * and is dropped; Item2 is never checked. For example, first points (1,1), (2,2), (NaN,0), (3,3)
 * give two runs of two pairs and one pair. Every run reads the same enumerator, so each inner
 * sequence must be enumerated in full before the next is requested.
 */
using System;
using System.Collections.Generic;
using System.Windows;

internal static class PolylineGrouping
{
    internal static IEnumerable<IEnumerable<Tuple<Point, Point>>> GroupSegments(this IEnumerable<Tuple<Point, Point>> pointpairs)
    {
        var enumerator = pointpairs.GetEnumerator();

        if (!enumerator.MoveNext())
        {
            yield break;
        }

        while (SkipToValidSegment(enumerator))
        {
            yield return TakeValidSegments(enumerator);

            // After a run the enumerator sits on the NaN pair that ended it, or is exhausted, and
            // this steps past it.
            if (!enumerator.MoveNext())
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// Leaves the enumerator on the first pair with a valid first point, and returns false if none
    /// remains.
    /// </summary>
    private static bool SkipToValidSegment(IEnumerator<Tuple<Point, Point>> enumerator)
    {
        do
        {
            var point = enumerator.Current.Item1;

            if (!double.IsNaN(point.X) && !double.IsNaN(point.Y))
            {
                return true;
            }
        }
        while (enumerator.MoveNext());

        return false;
    }

    private static IEnumerable<Tuple<Point, Point>> TakeValidSegments(IEnumerator<Tuple<Point, Point>> enumerator)
    {
        var point = enumerator.Current.Item1;

        if (double.IsNaN(point.X) || double.IsNaN(point.Y))
        {
            yield break;
        }

        yield return enumerator.Current;

        while (enumerator.MoveNext())
        {
            point = enumerator.Current.Item1;

            if (double.IsNaN(point.X) || double.IsNaN(point.Y))
            {
                yield break;
            }

            yield return enumerator.Current;
        }
    }
}
