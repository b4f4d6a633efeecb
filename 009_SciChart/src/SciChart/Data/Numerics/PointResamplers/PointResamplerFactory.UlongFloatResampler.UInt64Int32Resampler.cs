/*
 * Reduces a range of ulong X values paired with float or int Y values to a smaller point series
 * for drawing, with one nested class per Y type. Execute clears the target series and copies
 * points unreduced when ShouldResample says no. Otherwise it turns Auto into a concrete mode from
 * the category, sorted and even-spacing flags, then hands off to a bucket method. The bucket
 * methods split the index range into buckets of count/(2*viewportWidth) points and add one point
 * each time a bucket fills. The uneven-spacing path instead bounds X by the visible range and
 * calls ResampleUnevenCore; ScanPointsUnsafe gathers Y extremes for a run of points through raw
 * pointers.
 */
using System.Collections;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UlongFloatResampler : PointResamplerBase<ulong, float>
        {
            /// <summary>
            /// Reads PointRange and ViewportWidth once, and may reassign the resamplingMode
            /// parameter while resolving Auto, so the switch only ever sees a concrete mode or an
            /// unknown value.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                // Clearing happens before any branch, so every path, including the early unreduced
                // copy, fills the series from empty.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // This path passes the real IsCategoryData flag, whereas the explicit None
                    // case further down passes false.
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Resolution order matters: category data is checked first, so it gets MinMax even
                // when unsorted; sorted, evenly spaced data also gets MinMax, sorted uneven data
                // gets MinMaxWithUnevenSpacing, and unsorted non-category data is left unreduced.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share ResampleMinMax and differ only in this final
                        // flag, false here and true for MinOrMax.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only the uneven mode uses VisibleRange, which GetXRange turns into X
                        // bounds for the buckets.
                        ResampleUnevenMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        return;
                    case ResamplingMode.Auto:
                        return;
                    default:
                        return;
                }
            }

            /// <summary>
            /// Walks the range in fixed-size buckets, tracking the largest Y and its index, and
            /// adds one point whenever a bucket fills.
            /// </summary>
            private void ResampleMax(IList<ulong> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                // For example, 10000 points on a 500-pixel viewport give a bucketSize of
                // 10000/1000 = 10 and a capacity of 10000/10 = 1000 points.
                int bucketSize = count / (2 * viewportWidth);
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;

                double maxY = double.MinValue;
                int maxIndex = -1;
                float[] yArray = ListExtensions.ToUncheckedList<float>(yValues);
                int bucketCount = 0;

                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // The negated comparison replaces the running maximum on ties and on NaN, so
                    // equal values keep the later index and a NaN stays only if no later point in
                    // the bucket replaces it.
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    if (++bucketCount >= bucketSize)
                    {
                        // X comes from i, the bucket's last index, while the stored index is
                        // maxIndex, so the point's X and index can refer to different source
                        // points.
                        double x = isCategoryData ? i : ConvertXToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        // maxIndex is not reset, but the first finite or NaN Y of the next bucket
                        // always beats double.MinValue and overwrites it.
                        maxY = double.MinValue;
                        bucketCount = 0;
                    }
                }
            }

            /// <summary>
            /// Mirror of ResampleMax: tracks the smallest Y per bucket, with the same bucket size,
            /// capacity and X choice.
            /// </summary>
            private void ResampleMin(IList<ulong> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketSize = count / (2 * viewportWidth);
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;

                double minY = double.MaxValue;
                int minIndex = -1;
                float[] yArray = ListExtensions.ToUncheckedList<float>(yValues);
                int bucketCount = 0;

                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // As in ResampleMax, ties and NaN replace the running minimum, so the later
                    // index wins.
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = i;
                    }

                    if (++bucketCount >= bucketSize)
                    {
                        double x = isCategoryData ? i : ConvertXToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        minY = double.MaxValue;
                        bucketCount = 0;
                    }
                }
            }

            /// <summary>
            /// Emits, for each full bucket, the midpoint between its smallest and largest Y.
            /// </summary>
            private void ResampleMid(IList<ulong> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketSize = count / (2 * viewportWidth);
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                float[] yArray = ListExtensions.ToUncheckedList<float>(yValues);
                int bucketCount = 0;

                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // A NaN Y becomes both extremes, but the next comparison against a number
                    // picks the number, so NaN survives only as the bucket's last value.
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;

                    if (++bucketCount >= bucketSize)
                    {
                        double x = isCategoryData ? i : ConvertXToDouble(xValues[i]);
                        // For a bucket whose Y values range from 2 to 8, this adds Y = 0.5 * (8 +
                        // 2) = 5 at the bucket's last index i.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        bucketCount = 0;
                    }
                }
            }

            /// <summary>
            /// Sizes the series for at most two points per pixel plus one, then lets
            /// ResampleUnevenCore bucket by X value between minX and maxX.
            /// </summary>
            private IPointSeries ResampleUnevenMinMax(IList<ulong> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX, maxX;
                GetXRange(xValues, pointRange, visibleRange, out minX, out maxX);

                int max = pointRange.Max;
                int min = pointRange.Min;
                // A 500-pixel viewport reserves 500 * 2 + 1 = 1001 points.
                pointSeries.Capacity = viewportWidth * 2 + 1;

                ResampleUnevenCore(xValues, yValues, pointSeries, min, max, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Starts with the X values at the first and last indices of pointRange, then replaces
            /// both with the visible range's bounds when one is supplied.
            /// </summary>
            private void GetXRange(IList<ulong> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ConvertXToDouble(xValues[pointRange.Min]);
                maxX = ConvertXToDouble(xValues[pointRange.Max]);

                // A null range or an IndexRange leaves the data-derived bounds in place; only
                // other range types supply the X bounds.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minX = IComparableExtensions.ToDouble(visibleRange.Min);
                    maxX = IComparableExtensions.ToDouble(visibleRange.Max);
                }
            }

            /// <summary>
            /// Starting at xPtr and yPtr, which point at element index, scans forward while X stays
            /// at or below xEnd, at most count points, and stops early when the points change
            /// between NaN and non-NaN Y. It returns true for a run of numbers and false for a run
            /// of NaNs.
            /// </summary>
            private static unsafe bool ScanPointsUnsafe(ulong* xPtr, float* yPtr, int index, int count, double xEnd, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointCount)
            {
                pointCount = 0;
                minIndex = maxIndex = index;

                // The first X and Y are read before any bound check, so the caller must pass count
                // of at least 1 and valid pointers.
                double x = ConvertXToDouble(*xPtr);
                double y = ConvertYToDouble(*yPtr);
                // Seeding both extremes with the first Y means a NaN run reports NaN for both,
                // because no later comparison with NaN succeeds.
                minY = maxY = y;

                bool isNaNRun = false;
                bool hasMore = true;

                while (x <= xEnd && hasMore)
                {
                    bool isNaN = double.IsNaN(y);
                    // The first point decides whether the run is NaN or numeric; a later point of
                    // the other kind ends the scan without being counted.
                    if (pointCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= lets the later index win on equal values; for Y values 4, 4,
                    // the minIndex and maxIndex both end on the second point.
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
                    pointCount++;
                    hasMore = pointCount < count;

                    // Pointers advance only while points remain, so the scan never reads past
                    // count elements.
                    if (hasMore)
                    {
                        x = ConvertXToDouble(*++xPtr);
                        y = ConvertYToDouble(*++yPtr);
                    }
                }

                // If the first X already exceeds xEnd, pointCount stays 0 and the result is true,
                // with both extremes equal to the first Y.
                return !isNaNRun;
            }

            /// <summary>
            /// Implicit ulong-to-double conversion rounds values above 2^53 to the nearest
            /// representable double.
            /// </summary>
            private static double ConvertXToDouble(ulong value)
            {
                return value;
            }

            /// <summary>
            /// Every float value is exactly representable as a double, so this widening loses
            /// nothing.
            /// </summary>
            private static double ConvertYToDouble(float value)
            {
                return value;
            }
        }

        private partial class UInt64Int32Resampler : PointResamplerBase<ulong, int>
        {
            /// <summary>
            /// Same flow as the float Execute above, except that the uneven, Min and Mid modes call
            /// ResampleUnevenPoints, ResampleMaxPoints and ResampleMidPoints.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenPoints(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMaxPoints(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMidPoints(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        return;
                    case ResamplingMode.Auto:
                        return;
                    default:
                        return;
                }
            }

            /// <summary>
            /// Same bucket-maximum algorithm as the float version; each int Y converts to double
            /// exactly, so comparisons never round.
            /// </summary>
            private void ResampleMax(IList<ulong> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketSize = count / (2 * viewportWidth);
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;

                double maxY = double.MinValue;
                int maxIndex = -1;
                int[] yArray = ListExtensions.ToUncheckedList<int>(yValues);
                int bucketCount = 0;

                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    if (++bucketCount >= bucketSize)
                    {
                        double x = isCategoryData ? i : ToDoubleFromX(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        maxY = double.MinValue;
                        bucketCount = 0;
                    }
                }
            }
        }
    }
}
