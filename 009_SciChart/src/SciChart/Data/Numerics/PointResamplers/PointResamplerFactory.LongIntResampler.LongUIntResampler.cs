/*
 * Downsamples long x-values paired with int or uint y-values into an IPointSeries, each nested
 * resampler working only on the IndexRange slice it is given. For uint data, Execute clears the
 * output, passes the slice through unchanged when PointResamplerBase.ShouldResample declines,
 * turns Auto into a concrete mode from the category, sorted and evenly-spaced flags, and
 * dispatches to one mode. The Min, Max and Mid modes walk the slice in fixed-size groups and add
 * one point per full group. The uneven mode works out x bounds with GetBounds and hands them to
 * MinMaxBucketsUneven. ScanSegment walks raw x and y pointers in step and records the lowest and
 * highest y of a run and where they sit.
 */
using System;
using System.Collections.Generic;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Core.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class LongIntResampler : PointResamplerBase<long, int>
        {
            /// <summary>
            /// Adds one point per group of numBuckets consecutive source points, placed at the
            /// group's last index and x, with y halfway between the group's lowest and highest
            /// value. For example, n = 1000 and pixelsPerBucket = 100 give pointsPerBucket 200,
            /// numBuckets 5 and capacity 200, so a point is added after every fifth source point. A
            /// group holding 2, 8, 5 yields 0.5 * (2 + 8) = 5.
            /// </summary>
            private void ResampleMid(IList<long> xValues, IList<int> yValues, IndexRange range, int pixelsPerBucket, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsPerBucket = 2 * pixelsPerBucket;
                int n = range.Max - range.Min + 1;
                int numBuckets = n / pointsPerBucket;
                // Capacity equals the number of full groups, which is how many points the loop
                // below adds.
                int capacity = n / numBuckets;
                pointSeries.Capacity = capacity;

                double min = Double.MaxValue;
                double max = Double.MinValue;

                int[] yValuesArr = yValues.ToUncheckedList();
                // range.Max is inclusive, so the loop visits every index from range.Min through
                // range.Max.
                int size = range.Max;

                for (int i = range.Min, bucketCount = 0; i <= size; ++i)
                {
                    double y = yValuesArr[i];
                    min = Math.Min(min, y);
                    max = Math.Max(max, y);

                    // Source points after the last full group do not add a point.
                    if (++bucketCount >= numBuckets)
                    {
                        // Category data is plotted at its index rather than at its stored x-value.
                        double x = (isCategoryData) ? i : ConvertLong(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (min + max));
                        // Both extremes are reset so the next group starts with no carried-over
                        // values.
                        min = Double.MaxValue;
                        max = Double.MinValue;
                        bucketCount = 0;
                    }
                }
            }

            /// <summary>
            /// Reserves 2 * pixelsPerBucket + 1 points, resolves the x window through GetBounds,
            /// and then hands the whole slice to MinMaxBucketsUneven, returning the same series it
            /// was given.
            /// </summary>
            private IPointSeries ResampleUneven(IList<long> xValues, IList<int> yValues,  IndexRange range, int pixelsPerBucket, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetBounds(xValues, range, visibleRange, out xMin, out xMax);

                int min = range.Min;
                int max = range.Max;
                int pointsPerBucket = pixelsPerBucket * 2 + 1;

                pointSeries.Capacity = pointsPerBucket;
                MinMaxBucketsUneven(xValues, yValues, pointSeries, min, max, xMin, xMax, pixelsPerBucket, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Only a non-null visible range that is not an IndexRange overrides both bounds.
            /// Otherwise xMin and xMax are the x-values at range.Min and range.Max, so the slice's
            /// own first and last x frame the window.
            /// </summary>
            private void GetBounds(IList<long> xValues, IndexRange range, IRange visibleRange, out double xMin, out double xMax)
            {
                double xValMin = ConvertLong(xValues[range.Min]);
                double xValMax = ConvertLong(xValues[range.Max]);
                xMax = xValMax;

                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
                else
                {
                    xMin = xValMin;
                }
            }

            /// <summary>
            /// Scans forward from the given pointers while x stays at or below xEnd and fewer than
            /// maxCount points are taken. It reports the lowest and highest y, their absolute
            /// indexes starting from yIndex, and how many points were consumed.
            /// </summary>
            private static unsafe bool ScanSegment(long* xPointer, int* yPointer, int yIndex, int maxCount,
                double xEnd, out double yMin, out double yMax, out int indexMin, out int indexMax, out int count)
            {
                count = 0;
                indexMin = indexMax = yIndex;

                // The first element is read before the loop checks anything, so both pointers must
                // address at least one valid element.
                double xVal = ConvertLong(*xPointer);
                double yVal = ConvertInt(*yPointer);
                yMin = yMax = yVal;

                bool inNaNLoop = false;
                bool hasMore = true;

                while (xVal <= xEnd && hasMore)
                {
                    // Stop when the y-values swap between NaN and finite values
                    bool isNaN = double.IsNaN(yVal);
                    // The first point decides whether this run is a NaN run or a finite run.
                    if (count == 0)
                    {
                        inNaNLoop = isNaN;
                    }
                    else if (inNaNLoop != isNaN)
                    {
                        // A change between NaN and finite ends the run early, so one call never
                        // mixes the two kinds.
                        break;
                    }

                    // Using <= and >= means that on equal values the later index is kept.
                    if (yVal <= yMin)
                    {
                        indexMin = yIndex;
                        yMin = yVal;
                    }

                    if (yVal >= yMax)
                    {
                        indexMax = yIndex;
                        yMax = yVal;
                    }

                    ++yIndex;
                    ++count;
                    // Pointers advance only when another element is allowed, so no more than
                    // maxCount elements are ever read.
                    hasMore = count < maxCount;

                    if (hasMore)
                    {
                        xVal = ConvertLong(*(++xPointer));
                        yVal = ConvertInt(*(++yPointer));
                    }
                }

                // Returns true for a finite run. If the first x already lies beyond xEnd, count
                // stays 0 and yMin and yMax hold that first value.
                return !inNaNLoop;
            }

            /// <summary>
            /// The implicit long-to-double conversion is exact only up to 2^53 in magnitude and
            /// rounds beyond that.
            /// </summary>
            private static double ConvertLong(long val)
            {
                return val;
            }

            private static double ConvertInt(int val)
            {
                return val;
            }
        }

        /// <summary>
        /// Resamples long x-values with uint y-values
        /// </summary>
        private partial class LongUIntResampler : PointResamplerBase<long, uint>
        {
            /// <summary>
            /// Performs resampling on the input xValues and yValues, using the passed ResamplingParams and ResamplingMode to
            /// determine the amount of points to use for the output, and the allowable bounds along the x-axis.
            /// Stores the resulting points into the output <paramref name="pointSeries"/>
            /// </summary>
            /// <param name="xValues">The x-values. Constrained by using the PointRange from the <paramref name="resamplingParams"/></param>
            /// <param name="yValues">The y-values. Constrained by using the PointRange</param>
            /// <param name="resamplingParams">The resampling parameters</param>
            /// <param name="resamplingMode">The resampling mode to use</param>
            /// <param name="pointSeries">The output</param>
            public override sealed void Execute(
                IList<long> xValues, 
                IList<uint> yValues, 
                ResamplingParams resamplingParams, 
                ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                int width = resamplingParams.ViewportWidth;

                // The series is cleared first so that, on every path below, it holds only points
                // from this call.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, range, width))
                {
                    PerformNoResampling(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto picks MinMax for category or evenly spaced sorted data, and the uneven
                // variant for other sorted data. Unsorted non-category data is not resampled.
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

                // A mode not listed here leaves the series empty, as it was cleared above.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, range, width, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;                       
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, range, width, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        PerformNoResampling(xValues, yValues, range, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Keeps, for each group of numBuckets source points, the largest y and the index where
            /// it occurred, with x taken from the group's last point. The sizing works as in
            /// ResampleMid: n = 1000 with pixelsPerBucket 100 gives groups of 5 and 200 points.
            /// </summary>
            private void ResampleMax(IList<long> xValues, IList<uint> yValues, IndexRange range, int pixelsPerBucket, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsPerBucket = 2 * pixelsPerBucket;
                int n = range.Max - range.Min + 1;
                int numBuckets = n / pointsPerBucket;
                int capacity = n / numBuckets;
                pointSeries.Capacity = capacity;

                double max = Double.MinValue;

                // iMax is not reset between groups. The first point of each group always
                // overwrites it, because any uint converted to double is >= Double.MinValue.
                int iMax = -1;

                uint[] yValuesArr = yValues.ToUncheckedList();
                int size = range.Max;

                for (int i = range.Min, bucketCount = 0; i <= size; ++i)
                {
                    double y = yValuesArr[i];
                    // With >=, ties go to the later index in the group.
                    if (y >= max)
                    {
                        max = y;
                        iMax = i;
                    }

                    if (++bucketCount >= numBuckets)
                    {
                        double x = (isCategoryData) ? i : ConvertLong(xValues[i]);
                        // The point pairs iMax with the x of the group's last point, so the index
                        // and the x may refer to different source points.
                        PointSeriesExtensions.AddPoint(pointSeries, iMax, x, max);
                        max = Double.MinValue;
                        bucketCount = 0;
                    }
                }
            }

            /// <summary>
            /// The mirror of ResampleMax: for each group of numBuckets source points it keeps the
            /// smallest y and its index, with x taken from the group's last point.
            /// </summary>
            private void ResampleMin(IList<long> xValues, IList<uint> yValues, IndexRange range, int pixelsPerBucket, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsPerBucket = 2 * pixelsPerBucket;
                int n = range.Max - range.Min + 1;
                int numBuckets = n / pointsPerBucket;
                int capacity = n / numBuckets;
                pointSeries.Capacity = capacity;

                double min = Double.MaxValue;

                // iMin needs no reset between groups, because every converted uint is <=
                // Double.MaxValue and so replaces it on the group's first point.
                int iMin = -1;

                uint[] yValuesArr = yValues.ToUncheckedList();
                int size = range.Max;

                for (int i = range.Min, bucketCount = 0; i <= size; ++i)
                {
                    double y = yValuesArr[i];
                    if (y <= min)
                    {
                        min = y;
                        iMin = i;
                    }

                    if (++bucketCount >= numBuckets)
                    {
                        double x = (isCategoryData) ? i : ConvertLong(xValues[i]);
                        // As in ResampleMax, the index is where the minimum occurred, while x
                        // comes from the group's last point.
                        PointSeriesExtensions.AddPoint(pointSeries, iMin, x, min);
                        min = Double.MaxValue;
                        bucketCount = 0;
                    }
                }
            }

            /// <summary>
            /// Same grouping as the int version. Each full group of numBuckets points adds one
            /// point at its last index, with y at the midpoint of the group's extremes.
            /// </summary>
            private void ResampleMid(IList<long> xValues, IList<uint> yValues, IndexRange range, int pixelsPerBucket, bool isCategoryData, IPointSeries pointSeries)
            {
                int pointsPerBucket = 2 * pixelsPerBucket;
                int n = range.Max - range.Min + 1;
                int numBuckets = n / pointsPerBucket;
                int capacity = n / numBuckets;
                pointSeries.Capacity = capacity;

                double min = Double.MaxValue;
                double max = Double.MinValue;

                uint[] yValuesArr = yValues.ToUncheckedList();
                int size = range.Max;

                for (int i = range.Min, bucketCount = 0; i <= size; ++i)
                {
                    double y = yValuesArr[i];
                    min = Math.Min(min, y);
                    max = Math.Max(max, y);

                    if (++bucketCount >= numBuckets)
                    {
                        double x = (isCategoryData) ? i : ConvertLong(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (min + max));
                        min = Double.MaxValue;
                        max = Double.MinValue;
                        bucketCount = 0;
                    }
                }
            }

            /// <summary>
            /// Reserves 2 * pixelsPerBucket + 1 points and passes the x window from GetBounds,
            /// along with the whole slice, to MinMaxBucketsUneven.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<long> xValues, IList<uint> yValues, IndexRange range, int pixelsPerBucket, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetBounds(xValues, range, visibleRange, out xMin, out xMax);

                int min = range.Min;
                int max = range.Max;
                int pointsPerBucket = pixelsPerBucket * 2 + 1;
                
                pointSeries.Capacity = pointsPerBucket;
                MinMaxBucketsUneven(xValues, yValues, pointSeries, min, max, xMin, xMax, pixelsPerBucket, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// A non-IndexRange visible range sets both bounds. Otherwise the x-values at the ends
            /// of the slice are used.
            /// </summary>
            private void GetBounds(IList<long> xValues, IndexRange range, IRange visibleRange, out double xMin, out double xMax)
            {
                double xValMin = ConvertLong(xValues[range.Min]);
                double xValMax = ConvertLong(xValues[range.Max]);
                xMax = xValMax;

                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
                else
                {
                    xMin = xValMin;
                }
            }

            /// <summary>
            /// Same run scan as the int variant: it stops at xEnd, after maxCount points, or on a
            /// change between NaN and finite y, and keeps the later index on ties.
            /// </summary>
            private static unsafe bool ScanSegment(
                long* xPointer, uint* yPointer, int yIndex, int maxCount,
                double xEnd, out double yMin, out double yMax, out int indexMin, out int indexMax, out int count)
            {
                count = 0;
                indexMin = indexMax = yIndex;

                double xVal = ConvertLong(*xPointer);
                double yVal = ConvertUInt(*yPointer);
                yMin = yMax = yVal;

                bool inNaNLoop = false;
                bool hasMore = true;

                while (xVal <= xEnd && hasMore)
                {
                    // Stop when the y-values swap between NaN and finite values
                    bool isNaN = double.IsNaN(yVal);
                    if (count == 0)
                    {
                        inNaNLoop = isNaN;
                    }
                    else if (inNaNLoop != isNaN)
                    {
                        break;
                    }

                    if (yVal <= yMin)
                    {
                        indexMin = yIndex;
                        yMin = yVal;
                    }

                    if (yVal >= yMax)
                    {
                        indexMax = yIndex;
                        yMax = yVal;
                    }

                    ++yIndex;
                    ++count;
                    hasMore = count < maxCount;

                    if (hasMore)
                    {
                        xVal = ConvertLong(*(++xPointer));
                        yVal = ConvertUInt(*(++yPointer));
                    }
                }

                return !inNaNLoop;
            }

            private static double ConvertLong(long val)
            {
                return val;
            }

            /// <summary>
            /// Every uint converts to double exactly, so y extremes are compared without rounding.
            /// </summary>
            private static double ConvertUInt(uint val)
            {
                return val;
            }
        }
    }
}
