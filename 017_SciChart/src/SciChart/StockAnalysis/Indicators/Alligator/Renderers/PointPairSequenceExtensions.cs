/*
 * Splits a sequence of point pairs into lazy runs of consecutive pairs whose first point has no
 * NaN coordinate; the second point is never checked. Example: first points A, B, NaN, C give the
 * runs [A, B] and [C]. Leading NaNs are dropped, and an empty or all-NaN source yields no runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace SciChart.StockAnalysis.Indicators.Alligator.Renderers
{
    internal static class PointPairSequenceExtensions
    {
        internal static IEnumerable<IEnumerable<Tuple<Point, Point>>> SplitAtNaN(this IEnumerable<Tuple<Point, Point>> source)
        {
            IEnumerator<Tuple<Point, Point>> enumerator = source.GetEnumerator();
            if (!enumerator.MoveNext())
                yield break;
            while (PointPairSequenceExtensions.MoveToValid(enumerator))
            {
                // Every run reads the same enumerator, so each run must be fully enumerated before
                // the outer sequence moves on. If a run is skipped, the outer loop restarts at the
                // next pair.
                yield return PointPairSequenceExtensions.TakeValidRun(enumerator);
                // After a run ends, Current is either the NaN pair that stopped it or past the end
                // of the source. This MoveNext steps over the NaN pair or detects the end.
                if (!enumerator.MoveNext())
                    yield break;
            }
        }

        /// <summary>
        /// Returns true with Current on the first valid pair at or after the current one, or false
        /// once the source runs out.
        /// </summary>
        private static bool MoveToValid(IEnumerator<Tuple<Point, Point>> enumerator)
        {
            if (!Double.IsNaN(enumerator.Current.Item1.X))
            {
                if (!Double.IsNaN(enumerator.Current.Item1.Y))
                    return true;
            }
            // Skip NaNs
            while (enumerator.MoveNext())
            {
                if (!Double.IsNaN(enumerator.Current.Item1.X))
                {
                    if (!Double.IsNaN(enumerator.Current.Item1.Y))
                        return true;
                }
            }
            return false;
        }

        private static IEnumerable<Tuple<Point, Point>> TakeValidRun(IEnumerator<Tuple<Point, Point>> enumerator)
        {
            if (!Double.IsNaN(enumerator.Current.Item1.X) && !Double.IsNaN(enumerator.Current.Item1.Y))
            {
                yield return enumerator.Current;
                // Skip through non-NaNs
                while (enumerator.MoveNext())
                {
                    if (!Double.IsNaN(enumerator.Current.Item1.X) && !Double.IsNaN(enumerator.Current.Item1.Y))
                        yield return enumerator.Current;
                    else
                        break;
                }
            }
        }
    }
}
