/*
 * Reduces a range of chart points to about two output points per pixel column of the viewport, for
 * series with ushort X and sbyte Y values and for series with byte X and double Y values. Each
 * Execute first clears the target point series, then either copies the range through FixedResample
 * or resolves Auto into a concrete mode and dispatches to one bucketing routine. The Max, Min and
 * Mid routines cut the index range into equal-sized buckets and emit one point for each full
 * bucket, passing the source index with each point. The uneven-spacing path works out X bounds
 * from the data or the visible range and hands them to ResampleUnevenBuckets. TryGetFiniteRange
 * scans a single bucket through raw pointers, gathering its Y extremes and where they occur.
 */
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using System.Collections.Generic;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UShortSByteResampler : PointResamplerBase<ushort, sbyte>
        {
            /// <summary>
            /// Entry point for this type pair: pointSeries is emptied, then refilled by exactly one
            /// of the resampling routines or by FixedResample.
            /// </summary>
            public sealed override void Execute(IList<ushort> xValues, IList<sbyte> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                int viewportWidth;
                var pointRange = resamplingParams.PointRange;

                viewportWidth = resamplingParams.ViewportWidth;
                // Clearing first means every branch below only appends, so stale points from an
                // earlier call never mix with the new output.
                pointSeries.Clear(false);

                // When ShouldResample says no, the range is copied point for point and the mode is
                // never inspected.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    FixedResample(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto is turned into a concrete mode here: category data gets MinMax, unsorted
                // data gets no reduction, and sorted data gets MinMax or MinMaxWithUnevenSpacing
                // depending on whether X is evenly spaced.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        // Bucketing assumes X increases with index, so unsorted data falls through
                        // to the None case and is copied unchanged.
                        resamplingMode = ResamplingMode.None;
                    }
                    else
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData
                                             ? ResamplingMode.MinMax
                                             : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                // A mode with no case here adds nothing, which leaves pointSeries empty after the
                // Clear above.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                       pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                              resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax runs the same routine as MinMax, only with its final flag set
                        // to true.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries,
                                       true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        FixedResample(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Emits one point per full bucket: the largest Y in the bucket, together with the
            /// index where it was found. For example, 1000 points on a 100-pixel viewport give 1000
            /// / 200 = 5 points per bucket and 200 output points. If the count does not divide
            /// evenly, say 1003 points, the 3 left after the last full bucket produce no output.
            /// </summary>
            private void ResampleMax(IList<ushort> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                // READ THIS ALGORITHM CAREFULLY !!
                int finishRange = pointRange.Max;
                int startRange = pointRange.Min;
                int pointsCount = finishRange - startRange + 1;
                // Integer division rounds down, so fewer than 2 * viewportWidth points would make
                // this 0 and the next line would divide by zero.
                int numPointsPerBucket = pointsCount / (2 * viewportWidth);
                int numBuckets = pointsCount / numPointsPerBucket;
                // Capacity is preset to the exact number of full buckets so the series need not
                // grow while points are added.
                pointSeries.Capacity = numBuckets;

                // Starting from double.MinValue lets the first sbyte of each bucket always replace
                // it, so indexMaxValue is always set again before the bucket is emitted.
                double maxValuePerBucket = double.MinValue;
                int indexMaxValue = -1;
                var yValuesArray = yValues.ToUncheckedList();
                int countPerBucket = 0;

                for (int i = startRange; i <= finishRange; i++)
                {
                    double yValue = yValuesArray[i];
                    // Written as "not greater" so that equal values move the index forward; a
                    // bucket of 3, 7, 7 reports the second 7.
                    if (!(maxValuePerBucket > yValue))
                    {
                        maxValuePerBucket = yValue;
                        indexMaxValue = i;
                    }

                    // The point is added only once the bucket is full, on its last index.
                    if (++countPerBucket < numPointsPerBucket)
                    {
                        continue;
                    }

                    // X comes from the bucket's last index rather than from where the maximum
                    // sits. Category data uses the index itself as X.
                    double resultX = isCategory ? i : ConvertXToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, indexMaxValue, resultX, maxValuePerBucket);
                    // Only the value and the counter are reset; indexMaxValue is overwritten by
                    // the first point of the next bucket.
                    maxValuePerBucket = double.MinValue;
                    countPerBucket = 0;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax: one point per full bucket, holding the smallest Y and its
            /// index, with the same bucket sizing and the same dropped remainder.
            /// </summary>
            private void ResampleMin(IList<ushort> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                // READ THIS ALGORITHM CAREFULLY !!
                int finishRange = pointRange.Max;
                int startRange = pointRange.Min;
                int pointsCount = finishRange - startRange + 1;
                int numPointsPerBucket = pointsCount / (2 * viewportWidth);
                int numBuckets = pointsCount / numPointsPerBucket;
                pointSeries.Capacity = numBuckets;

                // double.MaxValue guarantees the first sbyte of each bucket becomes the running
                // minimum.
                double minValuePerBucket = double.MaxValue;
                int indexMinValue = -1;
                var yValuesArray = yValues.ToUncheckedList();
                int countPerBucket = 0;

                for (int i = startRange; i <= finishRange; i++)
                {
                    double yValue = yValuesArray[i];
                    // "Not less" makes ties take the later index; a bucket of -2, -5, -5 reports
                    // the second -5.
                    if (!(minValuePerBucket < yValue))
                    {
                        minValuePerBucket = yValue;
                        indexMinValue = i;
                    }

                    if (++countPerBucket < numPointsPerBucket)
                    {
                        continue;
                    }

                    double resultX = isCategory ? i : ConvertXToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, indexMinValue, resultX, minValuePerBucket);
                    minValuePerBucket = double.MaxValue;
                    countPerBucket = 0;
                }
            }

            /// <summary>
            /// Emits one point per full bucket at the midpoint between that bucket's minimum and
            /// maximum Y. This routine only tracks the two extremes, not the position of either.
            /// </summary>
            private void ResampleMid(IList<ushort> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategory, IPointSeries pointSeries)
            {
                // READ THIS ALGORITHM CAREFULLY !!
                int finishRange = pointRange.Max;
                int startRange = pointRange.Min;
                int pointsCount = finishRange - startRange + 1;
                int numPointsPerBucket = pointsCount / (2 * viewportWidth);
                int numBuckets = pointsCount / numPointsPerBucket;
                pointSeries.Capacity = numBuckets;

                double minValuePerBucket = double.MaxValue;
                double maxValuePerBucket = double.MinValue;
                var yValuesArray = yValues.ToUncheckedList();
                int countPerBucket = 0;

                for (int i = startRange; i <= finishRange; i++)
                {
                    double val = yValuesArray[i];
                    minValuePerBucket = minValuePerBucket < val ? minValuePerBucket : val;
                    maxValuePerBucket = maxValuePerBucket > val ? maxValuePerBucket : val;

                    if (++countPerBucket < numPointsPerBucket)
                    {
                        continue;
                    }

                    double resultX = isCategory ? i : ConvertXToDouble(xValues[i]);
                    // For a bucket of 2, -4 and 6, the midpoint is 0.5 * (6 + -4) = 1. The index
                    // passed is the bucket's last index, i.
                    PointSeriesExtensions.AddPoint(pointSeries, i, resultX, 0.5 * (maxValuePerBucket + minValuePerBucket));
                    minValuePerBucket = double.MaxValue;
                    maxValuePerBucket = double.MinValue;
                    countPerBucket = 0;
                }
            }

            /// <summary>
            /// Chooses the X bounds, sizes the series for 2 * viewportWidth + 1 points, and leaves
            /// the per-bucket work to ResampleUnevenBuckets. Execute ignores the series it returns.
            /// </summary>
            private IPointSeries ResampleUnevenSpacing(IList<ushort> xValues, IList<sbyte> yValues,
                IndexRange pointRange, int viewportWidth, bool isCategory, IRange resamplingRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetViewportBounds(xValues, pointRange, resamplingRange, out xMin, out xMax);

                int finishRange = pointRange.Max;
                int startRange = pointRange.Min;
                // For a 400-pixel viewport, capacity is 801.
                var numBuckets = viewportWidth * 2 + 1;
                pointSeries.Capacity = numBuckets;

                ResampleUnevenBuckets(xValues, yValues, pointSeries, startRange, finishRange, xMin, xMax, viewportWidth, isCategory);

                return pointSeries;
            }

            /// <summary>
            /// By default the bounds are the X values at the first and last index of pointRange.
            /// </summary>
            private void GetViewportBounds(IList<ushort> xValues, IndexRange pointRange, IRange resamplingRange, out double xMin, out double xMax)
            {
                xMin = ConvertXToDouble(xValues[pointRange.Min]);
                xMax = ConvertXToDouble(xValues[pointRange.Max]);

                // A resampling range that is not an IndexRange replaces the data bounds with its
                // own Min and Max, converted to double. A null range or an IndexRange keeps the
                // data bounds.
                if (resamplingRange != null && !(resamplingRange is IndexRange))
                {
                    xMin = resamplingRange.Min.ToDouble();
                    xMax = resamplingRange.Max.ToDouble();
                }
            }

            // Collects min and max of one bucket; stops at the bucket end, after maxCount points,
            // or where the data switches between NaN and non-NaN values.
            // Returns false if the bucket holds NaN values
            private static unsafe bool TryGetFiniteRange(ushort* xValues, sbyte* yValues, int index, int maxCount, double bucketEnd,
                out double min, out double max, out int minIndex, out int maxIndex, out int count)
            {
                // count stays 0 and both indices stay at the starting index if the first X is
                // already beyond bucketEnd.
                count = 0;
                maxIndex = minIndex = index;

                // The first point is read before the loop, so min and max start at its Y even when
                // the loop never runs. In that case the method returns true with count 0.
                double xValue = ConvertXToDouble(*xValues);
                double yValue = ConvertYToDouble(*yValues);
                max = min = yValue;

                bool isNanBucket = false;
                bool hasMore = true;

                // The loop stops when X passes bucketEnd or when maxCount points have been
                // consumed, whichever comes first.
                while (xValue <= bucketEnd && hasMore)
                {
                    bool isNan = double.IsNaN(yValue);
                    // The first point decides whether this is a NaN bucket. A later point of the
                    // other kind ends the bucket without being counted, so the caller can start a
                    // new bucket there. Widened sbyte values are never NaN, so with this type pair
                    // the bucket always counts as finite.
                    if (count == 0)
                    {
                        isNanBucket = isNan;
                    }
                    else if (isNanBucket != isNan)
                    {
                        break;
                    }

                    // Using <= and >= lets ties move minIndex and maxIndex to the later point.
                    if (yValue <= min)
                    {
                        minIndex = index;
                        min = yValue;
                    }

                    if (yValue >= max)
                    {
                        maxIndex = index;
                        max = yValue;
                    }

                    index++;
                    count++;
                    hasMore = count < maxCount;

                    // The pointers advance only while more points are allowed, so nothing is read
                    // after the maxCount-th point.
                    if (hasMore)
                    {
                        xValue = ConvertXToDouble(*(++xValues));
                        yValue = ConvertYToDouble(*(++yValues));
                    }
                }

                // True means the bucket held ordinary values and min and max can be plotted.
                return !isNanBucket;
            }

            /// <summary>
            /// Widening ushort to double is exact, so X ordering and equality are kept.
            /// </summary>
            private static double ConvertXToDouble(ushort value)
            {
                return value;
            }

            /// <summary>
            /// Widening sbyte to double is exact and cannot produce NaN.
            /// </summary>
            private static double ConvertYToDouble(sbyte value)
            {
                return value;
            }
        }

        private partial class ByteDoubleResampler : PointResamplerBase<byte, double>
        {
            /// <summary>
            /// Same flow as the ushort/sbyte Execute: clear, decide whether to resample, resolve
            /// Auto, and dispatch, here over byte X and double Y.
            /// </summary>
            public sealed override void Execute(IList<byte> xValues, IList<double> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                int viewportWidth;
                var pointRange = resamplingParams.PointRange;

                viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);

                // With ResampleMax below, the double Y values here can be NaN, which changes how
                // the bucket maximum comes out.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    FixedResample(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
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
                    else
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData
                                             ? ResamplingMode.MinMax
                                             : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                       pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                              resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries,
                                       true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        FixedResample(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Same bucketing as the sbyte version: pointsCount / (2 * viewportWidth) points per
            /// bucket, one point per full bucket, and no point for the leftover tail.
            /// </summary>
            private void ResampleMax(IList<byte> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategory,
                                     IPointSeries pointSeries)
            {
                // READ THIS ALGORITHM CAREFULLY !!
                int finishRange = pointRange.Max;
                int startRange = pointRange.Min;
                int pointsCount = finishRange - startRange + 1;
                int numPointsPerBucket = pointsCount / (2 * viewportWidth);
                int numBuckets = pointsCount / numPointsPerBucket;
                pointSeries.Capacity = numBuckets;

                double maxValuePerBucket = double.MinValue;
                int indexMaxValuePerBucket = -1;
                var yValuesArray = yValues.ToUncheckedList();
                int countPerBucket = 0;

                for (int i = startRange; i <= finishRange; i++)
                {
                    double max = yValuesArray[i];
                    // Any comparison with NaN is false, so a NaN always becomes the bucket maximum
                    // and the next value then replaces it again. A bucket of 1, NaN, 3 gives 3,
                    // while 1, 3, NaN gives NaN at the last index.
                    if (!(maxValuePerBucket > max))
                    {
                        maxValuePerBucket = max;
                        indexMaxValuePerBucket = i;
                    }

                    if (++countPerBucket < numPointsPerBucket)
                    {
                        continue;
                    }

                    // Non-category X goes through ByteToDouble at the bucket's last index.
                    // Category data uses the index itself.
                    double resultX = isCategory ? i : ByteToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, indexMaxValuePerBucket, resultX, maxValuePerBucket);
                    maxValuePerBucket = double.MinValue;
                    countPerBucket = 0;
                }
            }
        }
    }
}
