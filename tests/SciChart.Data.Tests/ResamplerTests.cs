/*
 * Checks the point resamplers the factory returns, on 10000 points with X equal to the index and
 * scattered distinct Y values, thinned for a 100-pixel viewport. Resample builds the parameters
 * for the whole point range, runs the factory's resampler into a fresh series and returns it; the
 * tests then compare the kept indexes with expectations built separately by grouping the source
 * indexes with LINQ. Further tests cover uneven X spacing, the cases Auto leaves unthinned, the
 * uniform-X resampler, reuse of an output series, ring buffer reads and DateTime stepping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Data.Model;
using SciChart.Data.Numerics.GenericMath;
using SciChart.Data.Numerics.PointResamplers;
using Xunit;

#pragma warning disable 618 // PointResamplerFactory is marked obsolete; the charting part still registers it.

namespace SciChart.Data.Tests
{
    public class ResamplerTests
    {
        /// <summary>
        /// With 100 pixels, evenly spaced MinMax buckets hold 10000 / 100 = 100 points each.
        /// </summary>
        private const int PointCount = 10000;
        private const int Width = 100;

        // Distinct values in a scattered order: 10007 is prime.
        private static readonly double[] Ys = Enumerable.Range(0, PointCount).Select(i => (double)(i * 7919L % 10007)).ToArray();
        private static readonly double[] Xs = Enumerable.Range(0, PointCount).Select(i => (double)i).ToArray();

        /// <summary>
        /// Only the uneven-spacing tests pass a visible range; isSorted and isEvenlySpaced are
        /// copied into the parameters so a test can steer which mode Auto picks.
        /// </summary>
        private static Point2DSeries Resample<TX, TY>(IList<TX> xs, IList<TY> ys, ResamplingMode mode, IRange visibleRange = null, bool isSorted = true, bool isEvenlySpaced = true)
            where TX : IComparable where TY : IComparable
        {
            var resamplingParams = new ResamplingParams
            {
                PointRange = new IndexRange(0, xs.Count - 1),
                ViewportWidth = Width,
                VisibleRange = visibleRange,
                IsSortedData = isSorted,
                IsEvenlySpacedData = isEvenlySpaced,
            };
            var pointSeries = new Point2DSeries(0);
            new PointResamplerFactory().GetPointResampler<TX, TY>().Execute(xs, ys, resamplingParams, mode, pointSeries);
            return pointSeries;
        }

        /// <summary>
        /// Reads the kept source indexes, Count of them, from the series.
        /// </summary>
        private static int[] Indexes(IPointSeries series)
        {
            return Enumerable.Range(0, series.Count).Select(i => series.Indexes[i]).ToArray();
        }

        /// <summary>
        /// The min and max of each run of indexes (grouped by key), in index order.
        /// </summary>
        private static int[] ExtremesByGroup(IEnumerable<int> indexes, Func<int, double> key)
        {
            // Distinct keeps a point once when it is both the group's minimum and maximum, as in a
            // one-point group; the pair is then put back in index order.
            return indexes.GroupBy(key)
                .SelectMany(g => new[] { g.OrderBy(i => Ys[i]).First(), g.OrderBy(i => Ys[i]).Last() }.Distinct().OrderBy(i => i))
                .ToArray();
        }

        [Fact]
        public void MinMaxKeepsEachBucketsMinAndMaxInXOrder()
        {
            var series = Resample(Xs, Ys, ResamplingMode.MinMax);

            int bucketSize = PointCount / Width;
            // Each 100-point bucket should give its minimum and maximum Y in index order, so 200
            // indexes in all because the Y values are distinct.
            Assert.Equal(ExtremesByGroup(Enumerable.Range(0, PointCount), i => i / bucketSize), Indexes(series));
            for (int i = 0; i < series.Count; i++)
            {
                // Each kept point carries the X and Y of the source point at its index.
                Assert.Equal(Xs[series.Indexes[i]], series.XValues[i]);
                Assert.Equal(Ys[series.Indexes[i]], series.YValues[i]);
            }
        }

        [Fact]
        public void NoneMidMaxAndMinKeepWhatTheirNamesSay()
        {
            var none = Resample(Xs, Ys, ResamplingMode.None);
            Assert.Equal(Enumerable.Range(0, PointCount), Indexes(none));
            // Items is read only up to Count.
            Assert.Equal(Ys, none.YValues.Items.Take(none.Count));

            // Max, Min and Mid thin to one point per group of length / (2 * width) points, at the
            // X of the group's last point.
            int groupSize = PointCount / (2 * Width);
            // 10000 / (2 * 100) = 50 points per group, making 200 groups.
            var groups = Enumerable.Range(0, 2 * Width).Select(g => Enumerable.Range(g * groupSize, groupSize).ToArray()).ToArray();
            var max = Resample(Xs, Ys, ResamplingMode.Max);
            var min = Resample(Xs, Ys, ResamplingMode.Min);
            var mid = Resample(Xs, Ys, ResamplingMode.Mid);
            Assert.Equal(groups.Select(g => g.OrderBy(i => Ys[i]).Last()), Indexes(max));
            Assert.Equal(groups.Select(g => g.OrderBy(i => Ys[i]).First()), Indexes(min));
            // Mid keeps the midpoint of each group's Y extremes, not a mean.
            Assert.Equal(groups.Select(g => (g.Min(i => Ys[i]) + g.Max(i => Ys[i])) / 2), mid.YValues.Items.Take(mid.Count));
            Assert.Equal(groups.Select(g => Xs[g.Last()]), max.XValues.Items.Take(max.Count));

            // A pair with no helpers of its own thins the same way.
            var maxOfULongs = Resample(Xs, Ys.Select(y => (ulong)y).ToArray(), ResamplingMode.Max);
            // Y values cast to ulong keep their order, so the same indexes are kept.
            Assert.Equal(Indexes(max), Indexes(maxOfULongs));
        }

        [Fact]
        public void UnevenSpacingBucketsPointsByX()
        {
            // The spacing grows along the series: the first pixel column holds about a thousand
            // points, the last ones a handful.
            var xs = Enumerable.Range(0, PointCount).Select(i => i * (double)i / 1000).ToArray();
            double minX = xs[0], maxX = xs[PointCount - 1];
            // X runs from 0 to 99980.001, so each of the 100 columns spans about 999.8 X units.
            double columnWidth = (maxX - minX) / Width;

            var series = Resample(xs, Ys, ResamplingMode.MinMaxWithUnevenSpacing, new DoubleRange(minX, maxX), isEvenlySpaced: false);

            // Point i falls in column floor(i * i / 1000 / 999.8), so column 0 takes indexes 0 to
            // 999.
            Assert.Equal(ExtremesByGroup(Enumerable.Range(0, PointCount), i => Math.Floor((xs[i] - minX) / columnWidth)), Indexes(series));

            // Auto picks the same mode for sorted data that is not evenly spaced.
            var auto = Resample(xs, Ys, ResamplingMode.Auto, new DoubleRange(minX, maxX), isEvenlySpaced: false);
            Assert.Equal(Indexes(series), Indexes(auto));
        }

        [Fact]
        public void AutoCopiesUnsortedDataAndRangesTooSmallToThin()
        {
            // Unsorted data under Auto comes back with all 10000 points.
            Assert.Equal(PointCount, Resample(Xs, Ys, ResamplingMode.Auto, isSorted: false).Count);

            var few = Xs.Take(4 * Width).ToArray();
            // 400 points, four per pixel, come back whole even under MinMax.
            Assert.Equal(few.Length, Resample(few, Ys.Take(few.Length).ToArray(), ResamplingMode.MinMax).Count);
        }

        [Fact]
        public void UniformResamplerWritesEachColumnsMinAndMax()
        {
            var resamplingParams = new ResamplingParams
            {
                ResamplingMode = ResamplingMode.MinMax,
                PointRange = new IndexRange(0, PointCount - 1),
                VisibleRange = new DoubleRange(0, PointCount - 1),
                ViewportWidth = Width,
            };
            var pointSeries = new UniformXyPointSeries(0, 1, 0);
            new PointResamplerFactory().GetUniformPointResampler<double>().Execute(0, 1, Ys, pointSeries, resamplingParams);

            // The columns the points span, from the first point's pixel to the last one's.
            Assert.Equal(2 * (Width + 1), pointSeries.Count);
            var indexes = Indexes(pointSeries);
            // The indexes must ascend, and the overall extremes of Ys must be among them.
            Assert.Equal(indexes.OrderBy(i => i), indexes);
            Assert.Contains(Array.IndexOf(Ys, Ys.Max()), indexes);
            Assert.Contains(Array.IndexOf(Ys, Ys.Min()), indexes);
            Assert.Equal(indexes.Select(i => Ys[i]), pointSeries.YValues.Items.Take(pointSeries.Count));
        }

        [Fact]
        public void ReusedSeriesIsRefilledRingsReadAndCopyInOrderAndDateTimeStepsOneTick()
        {
            // A redraw below the threshold replaces the reused series' points.
            var resamplingParams = new ResamplingParams { PointRange = new IndexRange(0, 9), ViewportWidth = Width };
            var pointSeries = new Point2DSeries(0);
            var resampler = new PointResamplerFactory().GetPointResampler<byte, float>();
            var bytes = new byte[10];
            var floats = new float[10];
            // The second run over the same ten points leaves 10, not 20: the series is refilled,
            // not appended to.
            resampler.Execute(bytes, floats, resamplingParams, ResamplingMode.MinMax, pointSeries);
            resampler.Execute(bytes, floats, resamplingParams, ResamplingMode.MinMax, pointSeries);
            Assert.Equal(10, pointSeries.Count);

            // A ring of one item reads that item alone.
            var one = new RingBuffer<double>(4);
            one.Add(5d);
            double min, max;
            one.GetMinMax(out min, out max);
            Assert.Equal(5d, min);

            // CopyTo copies Count items, oldest first, at arrayIndex.
            var ring = new RingBuffer<int>(3);
            ring.AddRange(new[] { 1, 2, 3 });
            ring.Add(4);
            var array = new int[5];
            ring.CopyTo(array, 1);
            // The ring holds 2, 3, 4 after 4 overwrote 1; they land at indexes 1 to 3 and both
            // ends keep their zeros.
            Assert.Equal(new[] { 0, 2, 3, 4, 0 }, array);

            var math = GenericMathExt<DateTime>.Math;
            var value = new DateTime(100);
            // DateTime Inc and Dec step by a single tick: 100 to 101, then down twice to 99.
            math.Inc(ref value);
            Assert.Equal(new DateTime(101), value);
            math.Dec(ref value);
            math.Dec(ref value);
            Assert.Equal(new DateTime(99), value);
        }
    }
}
