/*
 * Resamples series with DateTime X values and ushort or byte Y values into a point series sized to
 * the viewport. Each Execute clears the output, falls back to None when ShouldResample declines,
 * turns Auto into a concrete mode from the category, sorted and evenly spaced flags, and then
 * dispatches. The Max, Min and Mid paths cut the index range into fixed buckets of count / (2 *
 * viewportWidth) points and emit one point per full bucket. The uneven path first works out an X
 * window and then hands off to ResampleUnevenSpacing. X is the DateTime in ticks, or the raw index
 * for category data.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Returns a point resampler which is customized by type, so that there is no lazy allocations per call, fast.
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {

        private partial class DateTimeUShortResampler : PointResamplerBase<DateTime, ushort>
        {

            /// <summary>
            /// Resolves the mode and fills pointSeries for the index range in
            /// resamplingParams.PointRange.
            /// </summary>
            public sealed override void Execute(IList<DateTime> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                int viewportWidth;
                IndexRange indexRange = resamplingParams.PointRange;
                
                viewportWidth = resamplingParams.ViewportWidth;

                // The output is cleared before any branch runs, so even the early None path writes
                // into an empty series.
                pointSeries.Clear(false);

                // When resampling is not worth doing for this mode, range and width, every point
                // in the range is passed through unchanged and the method returns.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    None(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category data, because indices are evenly spaced by
                // definition. For value data it becomes None when the data is unsorted, MinMax
                // when the data is evenly spaced and MinMaxWithUnevenSpacing otherwise.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                        resamplingMode = !resamplingParams.IsSortedData ? ResamplingMode.None : (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing);
                    else
                        resamplingMode = ResamplingMode.MinMax;
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // The trailing flag separates plain MinMax (false) from MinOrMax (true);
                        // both share DoMinMaxResample.
                        DoMinMaxResample(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this path needs VisibleRange, because uneven buckets are laid out
                        // by X value rather than by point count.
                        ResampleUnevenUShort(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxUShort(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        DoMinMaxResample(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinUShort(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidUShort(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // An explicit None ignores the category flag and always passes false.
                        None(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Emits the largest Y of each bucket, paired with that value's index but with the X of
            /// the bucket's last point.
            /// </summary>
            private void ResampleMaxUShort(IList<DateTime> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                // Two buckets per pixel. For example, 1000 points over a 100-pixel viewport gives
                // 200 buckets of 5 points, and a capacity of 200.
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double maxY = double.MinValue;
                int maxIndex = -1;
                // The Y values are read through an array indexed by absolute position i, not by
                // the offset from min.
                ushort[] yArray = yValues.ToUncheckedList<ushort>();
                int pointsInBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // Written as a negated greater-than, so ties replace the current maximum and
                    // the later index wins.
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }
                    // Points left in a final partial bucket never reach this point. For example,
                    // 1003 points in buckets of 5 leave the last 3 points unemitted.
                    if (++pointsInBucket < bucketSize)
                        continue;
                    double x = isCategoryData ? i : ToTicks(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                    // Resetting to MinValue makes the first point of the next bucket always become
                    // its maximum, so maxIndex needs no reset.
                    maxY = double.MinValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Mirror of ResampleMaxUShort: keeps the smallest Y of each bucket and its index, with
            /// the X of the bucket's last point.
            /// </summary>
            private void ResampleMinUShort(IList<DateTime> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                int minIndex = -1;
                ushort[] yArray = yValues.ToUncheckedList<ushort>();
                int pointsInBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // The negated less-than lets equal values replace the minimum, so the last
                    // index of a tie is kept.
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = i;
                    }
                    if (++pointsInBucket < bucketSize)
                        continue;
                    double x = isCategoryData ? i : ToTicks(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                    minY = double.MaxValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Emits one point per bucket whose Y is the midpoint of the bucket's Y range. Both the
            /// index and X come from the bucket's last point.
            /// </summary>
            private void ResampleMidUShort(IList<DateTime> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                ushort[] yArray = yValues.ToUncheckedList<ushort>();
                int pointsInBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;
                    if (++pointsInBucket < bucketSize)
                        continue;
                    double x = isCategoryData ? i : ToTicks(xValues[i]);
                    // For example, bucket values 3, 9 and 4 give 0.5 * (9 + 3) = 6.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Sizes the output for two points per pixel plus one, then lets ResampleUnevenSpacing
            /// bucket the range by X between minX and maxX.
            /// </summary>
            private IPointSeries ResampleUnevenUShort(IList<DateTime> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX, maxX;
                GetXRange(xValues, pointRange, visibleRange, out minX, out maxX);
                int max = pointRange.Max;
                int min = pointRange.Min;
                int capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;
                ResampleUnevenSpacing(xValues, yValues, pointSeries, min, max, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Defaults the X window to the ticks of the first and last points in the range. The
            /// visible range replaces it when one is given.
            /// </summary>
            private void GetXRange(IList<DateTime> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ToTicks(xValues[pointRange.Min]);
                maxX = ToTicks(xValues[pointRange.Max]);
                // An IndexRange holds indices rather than X values, so it cannot serve as an X
                // window. The defaults are kept for it, and also for a null range.
                if (visibleRange == null || visibleRange is IndexRange)
                    return;
                minX = visibleRange.Min.ToDouble();
                maxX = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Scans one run of points from xPtr and yPtr, starting at absolute index, until X
            /// passes xMax or count points are used. It reports the min and max Y with their
            /// indices, and in processed how many points it consumed.
            /// </summary>
            private static unsafe bool FindMinMaxUnsafe(DateTime* xPtr, ushort* yPtr, int index, int count, double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int processed)
            {
                processed = 0;
                maxIndex = minIndex = index;
                // The first point is read before any check, so callers must pass count of at least
                // 1. If its X already exceeds xMax, processed stays 0 and the outputs describe
                // that point alone.
                double x = ToTicks(*xPtr);
                double y = ToDoubleValue(*yPtr);
                maxY = minY = y;
                bool isNaN = false;
                bool hasMore = true;
                while (x <= xMax && hasMore)
                {
                    bool currentIsNaN = double.IsNaN(y);
                    // The first point fixes whether the run is NaN or not. The scan stops at the
                    // first point that differs, so a run never mixes NaN and real values.
                    if (processed == 0)
                        isNaN = currentIsNaN;
                    else if (isNaN != currentIsNaN)
                        break;

                    // Non-strict comparisons let later equal values take over minIndex and
                    // maxIndex.
                    if (y <= minY)
                    {
                        minIndex = index;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        maxIndex = index;
                        maxY = y;
                    }
                    index++;
                    processed++;
                    hasMore = processed < count;
                    // The pointers advance only while points remain, so nothing past count is
                    // read.
                    if (hasMore)
                    {
                        x = ToTicks(*++xPtr);
                        y = ToDoubleValue(*++yPtr);
                    }
                }
                // True means the run held real values. False means it was a run of NaN Y values.
                return !isNaN;
            }

            /// <summary>
            /// Ticks are the X unit for non-category data throughout this class.
            /// </summary>
            private static double ToTicks(DateTime dt) => dt.Ticks;

            private static double ToDoubleValue(ushort us) => us;
        }

        private partial class DateTimeByteResampler : PointResamplerBase<DateTime, byte>
        {
            /// <summary>
            /// Same flow as the ushort version, for byte Y values. Here the Auto rules are written
            /// as one expression that checks the category flag first.
            /// </summary>
            public sealed override void Execute(
                IList<DateTime> xValues,
                IList<byte> yValues,
                ResamplingParams resamplingParams,
                ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                int viewportWidth;
                IndexRange pointRange = resamplingParams.PointRange;
                viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    this.None(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    if (resamplingMode == ResamplingMode.Auto)
                        resamplingMode = resamplingParams.IsCategoryData ? ResamplingMode.MinMax : (!resamplingParams.IsSortedData ? ResamplingMode.None : (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing));
                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            this.DoMinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            this.ResampleByteUnevenMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            this.ResampleMaxByte(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            this.DoMinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            this.ResampleByteMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            this.ResampleByteMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            this.None(xValues, yValues, pointRange, false, pointSeries);
                            break;
                    }
                }
            }

            /// <summary>
            /// Byte counterpart of ResampleMaxUShort, with the same buckets and tie rule. X comes
            /// from DateTimeToDouble rather than ToTicks.
            /// </summary>
            private void ResampleMaxByte(IList<DateTime> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                // The capacity equals the number of full buckets. For example, 1000 points and a
                // viewport width of 100 give 200.
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double maxY = double.MinValue;
                int maxIndex = -1;
                byte[] yArray = yValues.ToUncheckedList<byte>();
                int pointsInBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }
                    // As in the ushort version, a trailing partial bucket adds no point.
                    if (++pointsInBucket < bucketSize)
                        continue;
                    double x = isCategoryData ? i : DateTimeToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                    maxY = double.MinValue;
                    pointsInBucket = 0;
                }
            }
        }
    }
}
