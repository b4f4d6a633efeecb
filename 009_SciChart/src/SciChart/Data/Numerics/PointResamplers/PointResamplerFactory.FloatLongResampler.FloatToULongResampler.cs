/*
 * Downsamples series with float X values and signed or unsigned 64-bit integer Y values,
 * converting both to double as it goes. Execute clears the output series, checks whether
 * resampling is warranted, resolves Auto to a concrete mode from the data's category, sorted and
 * even-spacing flags, then hands off to one routine per mode. The Max, Min and Mid routines split
 * the index range into fixed-size buckets and emit one point per full bucket. The min-max paths
 * first fix an X window and a capacity of twice the viewport width plus one, then pass the work to
 * ResampleMinMaxWithinRange. The pointer scanners gather the minimum and maximum Y over a run of
 * consecutive points.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    /// <summary>
    /// Defines a PointResamplerFactory implementation for the IPointResamplerFactory interface that contains 
    /// default underlying implementations
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class FloatLongResampler : PointResamplerBase<float, long>
        {
            /// <summary>
            /// Fixes the X window with GetValueRange, sizes the output for twice the viewport width
            /// plus one (a width of 400 gives 801), and lets ResampleMinMaxWithinRange fill
            /// pointSeries over the index range. The same series instance that was passed in is
            /// returned.
            /// </summary>
            private IPointSeries ResampleMinMax(IList<float> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange,
                                     IPointSeries pointSeries)
            {
                double minX, maxX;
                this.GetValueRange(xValues, pointRange, visibleRange, out minX, out maxX);

                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int capacity = viewportWidth * 2 + 1;

                pointSeries.Capacity = capacity;
                ResampleMinMaxWithinRange(xValues, yValues, pointSeries, startIndex, endIndex, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// The window defaults to the X values at both ends of pointRange, so both indices must
            /// be valid in xValues. A visible range that is non-null and not an IndexRange (the
            /// type pointRange uses) replaces both ends with its own bounds converted to double.
            /// </summary>
            private void GetValueRange(IList<float> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ConvertFloatToDouble(xValues[pointRange.Min]);
                maxX = ConvertFloatToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }

                minX = visibleRange.Min.ToDouble();
                maxX = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Walks consecutive points from the two pointers, starting at data index index, while
            /// X stays at or below xLimit and fewer than maxPointCount points have been taken. It
            /// reports the smallest and largest Y, their indices and how many points were consumed,
            /// and returns true when the run held numbers rather than NaN. Both pointers must
            /// address at least one element, because the first pair is read before the loop.
            /// </summary>
            private static unsafe bool ScanMinMaxSigned(float* xPointer, long* yPointer, int index, int maxPointCount, double xLimit, out double minY, out double maxY,
                                                        out int minIndex, out int maxIndex, out int pointCount)
            {
                pointCount = 0;
                maxIndex = minIndex = index;

                var x = ConvertFloatToDouble(*xPointer);
                var y = ConvertLongToDouble(*yPointer);
                // Seeding from the first point means that if its X is already past xLimit, the
                // call still reports that Y at index, with pointCount 0 and a true result.
                maxY = minY = y;

                var isNaN = false;
                var hasMore = true;

                while (x <= xLimit && hasMore)
                {
                    var currentIsNaN = double.IsNaN(y);

                    // The first point decides whether the run is NaN or numeric. The scan stops at
                    // the first point that differs, so a run never mixes gaps with values, and
                    // that point is left for the next call.
                    if (pointCount == 0)
                        isNaN = currentIsNaN;
                    else if (isNaN != currentIsNaN)
                        break;

                    // Using <= and >= lets later ties win. For Y values 3, 1, 4, 1 starting at
                    // index 10, min is 1 at index 13, max is 4 at index 12, and pointCount is 4.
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

                    // The pointers advance only while another point is allowed, so at most
                    // maxPointCount elements are read from each.
                    hasMore = pointCount < maxPointCount;

                    if (hasMore)
                    {
                        x = ConvertFloatToDouble(*(++xPointer));
                        y = ConvertLongToDouble(*(++yPointer));
                    }
                }

                return !isNaN;
            }

            /// <summary>
            /// Widening float to double is exact, so X values keep their precision.
            /// </summary>
            private static double ConvertFloatToDouble(float value) => value;
            /// <summary>
            /// A long with magnitude above 2^53 is rounded to the nearest double.
            /// </summary>
            private static double ConvertLongToDouble(long value) => value;
        }

        private partial class FloatToULongResampler : PointResamplerBase<float, ulong>
        {
            public sealed override void Execute(IList<float> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode,
                                                IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means every path, including the early return below, starts from
                // an empty series.
                pointSeries.Clear(false);

                // When ShouldResample declines, every point in pointRange is copied unchanged, and
                // the caller's category flag is kept.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto picks MinMax for category data and for sorted, evenly spaced data. It picks
                // MinMaxWithUnevenSpacing for other sorted data, and None when X is unsorted.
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
                    else
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData
                            ? ResamplingMode.MinMax
                            : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    // MinMax and MinOrMax share one routine and differ only in the final flag.
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Splits pointRange into buckets of count / (2 × viewportWidth) points. For each full
            /// bucket it emits the largest Y with that point's index, placed at the X of the
            /// bucket's last point. For example, 1000 points at width 100 give 200 buckets of 5 and
            /// a capacity of 200.
            /// </summary>
            private void ResampleMax(IList<float> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;

                int count = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int pointsPerBucket = count / bucketCount;
                int capacity = count / pointsPerBucket;

                pointSeries.Capacity = capacity;

                // Resetting max to double.MinValue makes the first point of each bucket win, so
                // maxPointIndex always refers to the current bucket.
                double max = double.MinValue;
                int maxPointIndex = -1;
                // The array is read with the same absolute indices used for xValues.
                ulong[] yArray = yValues.ToUncheckedList();
                int bucketIndex = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    // A ulong above 2^53 is rounded when widened to double.
                    double y = yArray[i];

                    if (y >= max)
                    {
                        maxPointIndex = i;
                        max = y;
                    }

                    // Only a bucket that has gathered pointsPerBucket points emits. With 1003
                    // points and 5 per bucket, the last 3 points add nothing.
                    if (++bucketIndex < pointsPerBucket)
                    {
                        continue;
                    }

                    // For category data the data index itself serves as X.
                    double x = isCategoryData ? i : ConvertFloatToDoubleUnsigned(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxPointIndex, x, max);

                    max = double.MinValue;
                    bucketIndex = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMax but keeps the smallest Y of each full bucket. It starts from
            /// double.MaxValue so that the bucket's first point always replaces it.
            /// </summary>
            private void ResampleMin(IList<float> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;

                int count = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int pointsPerBucket = count / bucketCount;
                int capacity = count / pointsPerBucket;

                pointSeries.Capacity = capacity;

                double min = double.MaxValue;
                int minPointIndex = -1;
                ulong[] yArray = yValues.ToUncheckedList();
                int bucketIndex = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    double y = yArray[i];

                    // With <=, a tie moves minPointIndex to the later point.
                    if (y <= min)
                    {
                        min = y;
                        minPointIndex = i;
                    }

                    if (++bucketIndex < pointsPerBucket)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : ConvertFloatToDoubleUnsigned(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minPointIndex, x, min);

                    min = double.MaxValue;
                    bucketIndex = 0;
                }
            }

            /// <summary>
            /// Emits, for each full bucket, the midpoint of its smallest and largest Y, placed at
            /// the bucket's last index. A bucket of 2, 8, 5 yields 5.
            /// </summary>
            private void ResampleMid(IList<float> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;

                int count = endIndex - startIndex + 1;
                int bucketCount = 2 * viewportWidth;
                int pointsPerBucket = count / bucketCount;
                int capacity = count / pointsPerBucket;

                pointSeries.Capacity = capacity;

                double min = double.MaxValue;
                double max = double.MinValue;
                ulong[] yArray = yValues.ToUncheckedList();
                int bucketIndex = 0;

                for (int i = startIndex; i <= endIndex; i++)
                {
                    double y = yArray[i];

                    // Only the extreme values are tracked here, not their indices, since the
                    // emitted point always uses the last index i.
                    min = min < y ? min : y;
                    max = max > y ? max : y;

                    if (++bucketIndex < pointsPerBucket)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : ConvertFloatToDoubleUnsigned(xValues[i]);
                    // Once both values have been updated, min and max are finite, so the midpoint
                    // is finite too.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (max + min));

                    min = double.MaxValue;
                    max = double.MinValue;
                    bucketIndex = 0;
                }
            }

            /// <summary>
            /// Follows the same steps as the signed ResampleMinMax, but takes its X window from
            /// GetUnsignedValueRange.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<float> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData,
                                                      IRange visibleRange, IPointSeries pointSeries)
            {
                double minX, maxX;
                this.GetUnsignedValueRange(xValues, pointRange, visibleRange, out minX, out maxX);

                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                int capacity = viewportWidth * 2 + 1;

                pointSeries.Capacity = capacity;
                ResampleMinMaxWithinRange(xValues, yValues, pointSeries, startIndex, endIndex, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Applies the same rules as GetValueRange: the X values at the range ends are used,
            /// unless a non-null visible range that is not an IndexRange supplies the bounds.
            /// </summary>
            private void GetUnsignedValueRange(IList<float> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ConvertFloatToDoubleUnsigned(xValues[pointRange.Min]);
                maxX = ConvertFloatToDoubleUnsigned(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }

                minX = visibleRange.Min.ToDouble();
                maxX = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Unsigned counterpart of ScanMinMaxSigned, with the same stopping rules, tie handling
            /// and return value.
            /// </summary>
            private static unsafe bool ScanMinMaxUnsigned(float* xPointer, ulong* yPointer, int index, int maxPointCount, double xLimit, out double minY, out double maxY,
                                                          out int minIndex, out int maxIndex, out int pointCount)
            {
                pointCount = 0;
                maxIndex = minIndex = index;

                var x = ConvertFloatToDoubleUnsigned(*xPointer);
                var y = ConvertULongToDouble(*yPointer);
                maxY = minY = y;

                var isNaN = false;
                var hasMore = true;

                while (x <= xLimit && hasMore)
                {
                    var currentIsNaN = double.IsNaN(y);

                    if (pointCount == 0)
                        isNaN = currentIsNaN;
                    else if (isNaN != currentIsNaN)
                        break;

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

                    hasMore = pointCount < maxPointCount;

                    if (hasMore)
                    {
                        x = ConvertFloatToDoubleUnsigned(*(++xPointer));
                        y = ConvertULongToDouble(*(++yPointer));
                    }
                }

                return !isNaN;
            }

            private static double ConvertFloatToDoubleUnsigned(float value) => value;
            /// <summary>
            /// Every ulong becomes a non-negative double, and values above 2^53 are rounded.
            /// </summary>
            private static double ConvertULongToDouble(ulong value) => value;
        }
    }
}
