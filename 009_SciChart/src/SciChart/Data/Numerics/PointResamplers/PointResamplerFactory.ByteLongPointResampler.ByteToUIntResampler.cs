/*
 * Reduces a slice of a series with byte X values to about two output points per viewport pixel,
 * with one nested resampler for long Y values and one for uint Y values. Execute picks a
 * resampling mode, resolving Auto from the category, sorted and even-spacing flags, and hands the
 * index range to one helper per mode. The bucket helpers walk the range once, count points into
 * fixed-size groups and add one point per finished group to the IPointSeries. The uint resampler
 * also has range helpers: GetXValueRange chooses the X bounds, and FindMinMaxIndices scans raw
 * pointers up to an X limit, tracking the lowest and highest Y.
 */
#region

using System.Collections.Generic;

using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

#endregion

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Generates a <see cref="IPointResampler"/> which can be configured to eliminate redundant points when rendering a series of curves.
    /// You can use this class to improve performance if you are pushing too many point to pixel coordinates.
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Nested Classes


        private partial class ByteLongPointResampler : PointResamplerBase<byte, long>
        {
            /// <summary>
            /// Fills pointSeries with a reduced copy of the points in resamplingParams.PointRange.
            /// When ShouldResample declines, every point is copied unchanged. Otherwise Auto is
            /// turned into a concrete mode and the switch calls exactly one helper, which appends
            /// to the series.
            /// </summary>
            public sealed override void Execute(IList<byte> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;

                int width = resamplingParams.ViewportWidth;

                // The series is emptied before any branch, so every return path, including the
                // default case, leaves only points added by this call.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, range, width))
                {
                    ExecuteTrivial(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Category data is always resolved to MinMax. Non-category data that is sorted and
                // evenly spaced also gets MinMax. Sorted data with uneven spacing gets
                // MinMaxWithUnevenSpacing. Unsorted data gets None, which falls through to the
                // plain copy below.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
                        {
                            if (resamplingParams.IsEvenlySpacedData)
                            {
                                resamplingMode = ResamplingMode.MinMax;
                            }
                            else
                            {
                                resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                            }
                        }
                        else
                        {
                            resamplingMode = ResamplingMode.None;
                        }    
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                // Any mode value without a case here returns at once, so the series stays empty.
                switch (resamplingMode)
                {
                    default:
                        {
                            return;
                        }
                    case ResamplingMode.MinMax:
                        {
                            ExecuteMinMax(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries);
                            return;
                        }
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        {
                            // Only this mode receives VisibleRange, so its helper can bound the
                            // work by X value rather than by point count alone.
                            ResampleMinMax(xValues, yValues, range, width, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            return;
                        }
                    case ResamplingMode.Max:
                        {
                            ResampleMaxLong(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries);
                            return;
                        }
                    case ResamplingMode.MinOrMax:
                        {
                            ExecuteMinMax(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries, mergeIntoMinOrMax: true);
                            return;
                        }
                    case ResamplingMode.Min:
                        {
                            ResampleMinLong(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries);
                            return;
                        }
                    case ResamplingMode.Mid:
                        {
                            // Mid emits one point per group at the midpoint between the group's
                            // lowest and highest Y, not a pair of extremes.
                            ResampleMinMaxUnevenLong(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries);
                            return;
                        }
                    case ResamplingMode.None:
                        {
                            // Unlike the early trivial path above, this call passes false for the
                            // category flag whatever IsCategoryData holds.
                            ExecuteTrivial(xValues, yValues, range, false, pointSeries);
                            return;
                        }
                }
            }

            /// <summary>
            /// Keeps the largest Y of each group of consecutive points, placed at the X of the last
            /// point in the group. The group length is N / (2 * viewportWidth); for example 10,000
            /// points in a 500 pixel viewport gives groups of 10 points. N must be at least twice
            /// the width, or pointsPerBucket is zero and the division on the next lines throws.
            /// </summary>
            private void ResampleMaxLong(
                IList<byte> xValues, 
                IList<long> yValues, 
                IndexRange range, 
                int viewportWidth,
                bool isCategoryData,
                IPointSeries result)
            {
                int from = range.Min;
                int to = range.Max;
                int N = to - from + 1;
                int bucketCount = viewportWidth * 2;
                // The loop closes a group each time it has counted pointsPerBucket points.
                int pointsPerBucket = N / bucketCount;
                // For the example above, resampledCount is 10,000 / 10 = 1,000, the number of
                // groups, and it is used as the capacity hint.
                int resampledCount = N / pointsPerBucket;
                // double.MinValue is the most negative finite double, so the first value of each
                // group always passes the <= test. The value is restored after every emitted
                // group.
                double maxPrev = double.MinValue;

                result.Capacity = resampledCount;

                // The array is indexed by the absolute index i, starting at range.Min, not at
                // zero.
                long[] list = yValues.ToUncheckedList();

                int maxIndex = -1;
                int pointsInBucket = 0;

                for (int i = from; i <= to; i++)
                {
                    // Converting long to double rounds any magnitude above 2^53 to the nearest
                    // representable double, so very large Y values may shift slightly.
                    double currentYValue = list[i];
                    // Because the test is <=, a later equal value takes over maxIndex, so among
                    // tied maxima the last index is reported.
                    if (maxPrev <= currentYValue)
                    {
                        maxPrev = currentYValue;
                        maxIndex = i;
                    }

                    // Points left over after the last full group are never emitted. For example,
                    // 10,005 points at 500 pixels gives groups of 10 and 1,000 output points, and
                    // the final 5 points add nothing.
                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xVal = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(result, maxIndex, xVal, maxPrev);
                        maxPrev = double.MinValue;
                        pointsInBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMaxLong but keeps the smallest Y of each group. It uses the same
            /// group length and placement. minPrev starts at double.MaxValue, and the &gt;= test
            /// hands ties to the later index.
            /// </summary>
            private void ResampleMinLong(
                IList<byte> xValues,
                IList<long> yValues,
                IndexRange range,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries result)
            {
                int from = range.Min;
                int to = range.Max;
                int N = to - from + 1;
                int bucketCount = viewportWidth * 2;
                int pointsPerBucket = N / bucketCount;
                int resampledCount = N / pointsPerBucket;
                double minPrev = double.MaxValue;

                result.Capacity = resampledCount;

                long[] list = yValues.ToUncheckedList();

                int minIndex = -1;
                int pointsInBucket = 0;
                for (int i = from; i <= to; i++)
                {
                    double thisVal = list[i];
                    if (minPrev >= thisVal)
                    {
                        minPrev = thisVal;
                        minIndex = i;
                    }

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xVal = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(result, minIndex, xVal, minPrev);
                        minPrev = double.MaxValue;
                        pointsInBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Each group emits its index and X at the group's last point, with the Y halfway
            /// between the group's lowest and highest values. For example, a group with Y values 3,
            /// 9 and 5 gives 0.5 * (3 + 9) = 6.
            /// </summary>
            private void ResampleMinMaxUnevenLong(
                IList<byte> xValues, 
                IList<long> yValues, 
                IndexRange range, 
                int viewportWidth,
                bool isCategoryData,
                IPointSeries result)
            {
                int from = range.Min;
                int to = range.Max;
                int N = to - from + 1;
                int bucketCount = viewportWidth * 2;
                int pointsPerBucket = N / bucketCount;
                int resampledCount = N / pointsPerBucket;
                double minPrev = double.MaxValue;
                double maxPrev = double.MinValue;

                result.Capacity = resampledCount;

                long[] list = yValues.ToUncheckedList();

                int pointsInBucket = 0;
                for (int i = from; i <= to; i++)
                {
                    double nextMin = list[i];
                    minPrev = minPrev < nextMin ? minPrev : nextMin;
                    maxPrev = maxPrev > nextMin ? maxPrev : nextMin;

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xVal = isCategoryData ? i : ByteToDouble(xValues[i]);
                        // The sum is taken in double, so two large long extremes near
                        // long.MaxValue add to about 1.8e19 without the wraparound a long sum
                        // would suffer.
                        PointSeriesExtensions.AddPoint(result, i, xVal, (0.5 * (minPrev + maxPrev)));
                        
                        minPrev = double.MaxValue;
                        maxPrev = double.MinValue;
                        pointsInBucket = 0;
                    }
                }
            }
        }

        private partial class ByteToUIntResampler : PointResamplerBase<byte, uint>
        {
            /// <summary>
            /// Same grouping as the long version. Every uint converts to double exactly, because
            /// all uint values fit within the 53-bit mantissa, so the Y values carry no rounding.
            /// </summary>
            private void ResampleMaxUInt(
                IList<byte> xValues,
                IList<uint> yValues,
                IndexRange range,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries result)
            {
                int from = range.Min;
                int to = range.Max;
                int N = to - from + 1;
                int bucketCount = viewportWidth * 2;
                int pointsPerBucket = N / bucketCount;
                int resampledCount = N / pointsPerBucket;
                double maxPrev = double.MinValue;

                result.Capacity = resampledCount;

                uint[] list = yValues.ToUncheckedList();

                int maxIndex = -1;
                int pointsInBucket = 0;

                for (int i = from; i <= to; i++)
                {
                    double currentYValue = list[i];
                    if (maxPrev <= currentYValue)
                    {
                        maxPrev = currentYValue;
                        maxIndex = i;
                    }

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xVal = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(result, maxIndex, xVal, maxPrev);
                        maxPrev = double.MinValue;
                        pointsInBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Keeps the smallest Y per group, with the same group length, leftover rule and
            /// last-index tie-breaking as ResampleMaxUInt.
            /// </summary>
            private void ResampleMinUInt(
                IList<byte> xValues,
                IList<uint> yValues,
                IndexRange range,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries result)
            {
                int from = range.Min;
                int to = range.Max;
                int N = to - from + 1;
                int bucketCount = viewportWidth * 2;
                int pointsPerBucket = N / bucketCount;
                int resampledCount = N / pointsPerBucket;
                double minPrev = double.MaxValue;

                result.Capacity = resampledCount;

                uint[] list = yValues.ToUncheckedList();

                int minIndex = -1;
                int pointsInBucket = 0;
                for (int i = from; i <= to; i++)
                {
                    double thisVal = list[i];
                    if (minPrev >= thisVal)
                    {
                        minPrev = thisVal;
                        minIndex = i;
                    }

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xVal = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(result, minIndex, xVal, minPrev);
                        minPrev = double.MaxValue;
                        pointsInBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Emits the min/max midpoint per group, as the long version does. uint extremes are at
            /// most about 4.3e9, so their double sum is exact.
            /// </summary>
            private void ResampleMinMaxUnevenUInt(
                IList<byte> xValues,
                IList<uint> yValues,
                IndexRange range,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries result)
            {
                int from = range.Min;
                int to = range.Max;
                int N = to - from + 1;
                int bucketCount = viewportWidth * 2;
                int pointsPerBucket = N / bucketCount;
                int resampledCount = N / pointsPerBucket;
                double minPrev = double.MaxValue;
                double maxPrev = double.MinValue;

                result.Capacity = resampledCount;

                uint[] list = yValues.ToUncheckedList();

                int pointsInBucket = 0;
                for (int i = from; i <= to; i++)
                {
                    double nextMin = list[i];
                    minPrev = minPrev < nextMin ? minPrev : nextMin;
                    maxPrev = maxPrev > nextMin ? maxPrev : nextMin;

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xVal = isCategoryData ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(result, i, xVal, (0.5 * (minPrev + maxPrev)));
                            
                        minPrev = double.MaxValue;
                        maxPrev = double.MinValue;
                        pointsInBucket = 0;
                    }
                }
            }


            /// <summary>
            /// Gets the X bounds from GetXValueRange and sizes the result for 2 * viewportWidth + 1
            /// points. For example, 500 pixels gives a capacity of 1,001. FillResult then adds the
            /// points, and the same result instance that was passed in is returned.
            /// </summary>
            private IPointSeries ResamplePointsInRange(
                IList<byte> xValues,
                IList<uint> yValues,
                IndexRange range,
                int viewportWidth,
                bool isCategoryData,
                IRange visibleXRange,
                IPointSeries result)
            {
                double xMinValue, xMaxValue;
                GetXValueRange(xValues, range, visibleXRange, out xMinValue, out xMaxValue);

                int from = range.Min;
                int to = range.Max;

                int n = viewportWidth * 2 + 1;

                result.Capacity = n;

                FillResult(xValues, yValues, result, from, to, xMinValue, xMaxValue, viewportWidth, isCategoryData);
                return result;
            }

            private void GetXValueRange(IList<byte> xValues, IndexRange range, IRange visibleXRange, out double xMinValue, out double xMaxValue)
            {
                // Both ends are read before the branch, so xValues must hold entries at range.Min
                // and range.Max even when the visible range is used instead.
                double actualXMin = ByteToDouble(xValues[range.Min]);
                double actualXMax = ByteToDouble(xValues[range.Max]);

                if (visibleXRange == null || visibleXRange is IndexRange)
                {
                    xMinValue = actualXMin;
                    xMaxValue = actualXMax;
                }
                else
                {
                    xMinValue = visibleXRange.Min.ToDouble();
                    xMaxValue = visibleXRange.Max.ToDouble();
                }
            }


            /// <summary>
            /// Scans forward from the given pointers, reading at most count points and stopping
            /// once X exceeds xMaxValue. It records the lowest and highest Y and their indices,
            /// starting from index. pointsRead tells the caller how many points were used. The
            /// first point is read before any check, so count must be at least 1.
            /// </summary>
            private static unsafe bool FindMinMaxIndices(
                byte* xValues,
                uint* yValues,
                int index,
                int count,
                double xMaxValue,
                out double minY,
                out double maxY,
                out int minIndex,
                out int maxIndex,
                out int pointsRead)
            {
                pointsRead = 0;
                // Extremes and indices are seeded from the first point. If that point's X already
                // exceeds xMaxValue, the loop never runs: pointsRead stays 0 and both extremes are
                // the first point.
                minIndex = maxIndex = index;

                double xx = ByteToDouble(*xValues);
                double yy = UIntToDouble(*yValues);
                minY = maxY = yy;

                bool isNaNRun = false;
                bool hasMore = true;

                // The non-short-circuit & evaluates both sides. Both are plain comparisons, so the
                // outcome equals &&.
                while (xx <= xMaxValue & hasMore)
                {
                    // The first point fixes whether the run is NaN or numeric, and the loop stops
                    // where that changes. With uint input, UIntToDouble never yields NaN, so in
                    // this class the run never splits and the method returns true.
                    bool isNaN = double.IsNaN(yy);
                    if (pointsRead == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // The <= and >= tests let later equal values take the index. For example, Y
                    // values 4, 2, 2 report the third point as the minimum.
                    if (yy <= minY)
                    {
                        minIndex = index;
                        minY = yy;
                    }
                    if (yy >= maxY)
                    {
                        maxIndex = index;
                        maxY = yy;
                    }

                    index++;
                    pointsRead++;
                    // The pointers advance only when another point will be read, so no element
                    // past count is dereferenced.
                    hasMore = pointsRead < count;

                    if (hasMore)
                    {
                        xx = ByteToDouble(*(xValues = xValues + 1));
                        yy = UIntToDouble(*(yValues = yValues + 1));
                    }
                }

                // True when the scanned run held numbers rather than NaN.
                return !isNaNRun;
            }


            /// <summary>
            /// Widening conversion, exact for every byte from 0 to 255, so X comparisons and output
            /// X values work in double.
            /// </summary>
            private static double ByteToDouble(byte x)
            {
                return x;
            }

            /// <summary>
            /// Exact widening conversion. The result is never NaN, which is why FindMinMaxIndices
            /// always returns true here.
            /// </summary>
            private static double UIntToDouble(uint y)
            {
                return y;
            }
        }
        #endregion
    }
}
