/*
 * Reduces a window of x/y samples to a bounded number of points for drawing, with one nested
 * resampler for uint x with sbyte y and one for long x with double y. LongDoubleResampler.Execute
 * clears the output series, either copies the window unchanged or chooses a concrete mode (turning
 * Auto into one based on the category, sorted and evenly spaced flags), and then runs that mode's
 * method. The Max, Min and Mid methods walk the index window in fixed-size groups and emit one
 * point per group. The uneven-spacing paths first work out x bounds, then size the output at two
 * slots per pixel plus one before filling it. Each ScanExtremes reads one bucket through raw
 * pointers and reports its y extremes, their absolute indexes and how many points it used.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Provides an implementation of <see cref="SciChart.Data.Numerics.PointResamplers.IPointResamplerFactory"/>
    /// which generates resamplers for IPointSeries. 
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UIntSByteResampler : PointResamplerBase<uint, sbyte>
        {
            /// <summary>
            /// Works on the inclusive index window range.Min..range.Max, takes its x limits from
            /// ComputeXBounds, and returns the same series object that was passed in after
            /// ResampleUIntSByteLttb fills it.
            /// </summary>
            private IPointSeries ResampleIndexRange(IList<uint> xValues, IList<sbyte> yValues, IndexRange range,
                int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries resampledPoints)
            {
                double minX, maxX;
                this.ComputeXBounds(xValues, range, visibleRange, out minX, out maxX);

                int min = range.Min;
                int max = range.Max;

                // This algorithm should return 2 points per pixel
                int capacity = viewportWidth * 2 + 1; 

                // Preallocating some memory to work with, and to generate the output series
                resampledPoints.Capacity = capacity;

                // The capacity is set before this call, so a viewport 800 pixels wide reserves
                // 1601 slots.
                ResampleUIntSByteLttb(xValues, yValues, resampledPoints, min, max, minX, maxX, viewportWidth, isCategoryData);

                return resampledPoints;
            }
            
            /// <summary>
            /// Both bounds start as the widened x values at the two ends of the index window, so
            /// pointRange.Min and pointRange.Max must be valid indexes into xValues.
            /// </summary>
            private void ComputeXBounds(IList<uint> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ConvertX(xValues[pointRange.Min]);
                maxX = ConvertX(xValues[pointRange.Max]);

                // A visible range replaces those bounds only when it is non-null and is not an
                // IndexRange, so an index-based range never supplies x limits.
                if (visibleRange != null && visibleRange is IndexRange == false)
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans one bucket of the x and y arrays, starting at `index`, the absolute index
            /// of *xPtr. It stops at the first x beyond xMax, after maxCount points, or when NaN
            /// and non-NaN y values would mix. It always reads the first element, so the caller
            /// must pass at least one valid element. Returns false when the bucket is made of NaN y
            /// values.
            /// </summary>
            private static unsafe bool ScanExtremes(uint* xPtr, sbyte* yPtr, int index, int maxCount, double xMax, out double minY, out double maxY, out int indexMin, out int indexMax, out int pointCount)
            {
                // min and max are seeded from the first element before the loop. If that first x
                // is already above xMax, the method returns true with pointCount 0 and both
                // extremes equal to that first y, so callers must check pointCount.
                pointCount = 0;
                // Indexes reported here are absolute, so both start at the first scanned point and
                // move forward with `index`.
                indexMin = (indexMax = index);

                double tX = ConvertX(*xPtr);
                double tY = ConvertY(*yPtr);
                minY = (maxY = tY);

                // The first point in the loop decides whether the bucket is a NaN bucket or a
                // value bucket. Every later point must match that choice.
                bool isNan = false;
                bool hasMore = true;
                while (tX <= xMax && hasMore)
                {
                    bool isCurrentNan = Double.IsNaN(tY);
                    if (pointCount == 0)
                    {
                        isNan = isCurrentNan;
                    }
                    else if (isCurrentNan != isNan)
                    {
                        // No mixed NaN/non-NaN chunks
                        break;
                    }

                    // Because of <= and >=, a later equal value takes the index. For y values 3,
                    // 1, 1, 5 starting at index 20, indexMin ends as 22 and indexMax as 23. A NaN
                    // y fails both tests, so an all-NaN bucket keeps both indexes at the start and
                    // both extremes as NaN.
                    if (tY <= minY)
                    {
                        indexMin = index;
                        minY = tY;
                    }

                    if (tY >= maxY)
                    {
                        indexMax = index;
                        maxY = tY;
                    }

                    // `index` is a by-value copy, so advancing it here only tracks the absolute
                    // index of the current point and never changes the caller's variable.
                    index++;
                    // pointCount counts only accepted points. A point that stops the scan because
                    // it is NaN/non-NaN mixed, or because it is beyond xMax, is left for the next
                    // bucket.
                    pointCount++;
                    hasMore = pointCount < maxCount;
                    // The pointers only advance while another point is allowed, so the read never
                    // goes past maxCount elements from the start.
                    if (hasMore)
                    {
                        xPtr++;
                        yPtr++;
                        tX = ConvertX(*xPtr);
                        tY = ConvertY(*yPtr);
                    }
                }

                // false marks a bucket that consists only of NaN y values. Its pointCount still
                // tells the caller how far to skip.
                return !isNan;
            }

            /// <summary>
            /// Every uint and sbyte value widens to double exactly, so no rounding happens here.
            /// </summary>
            private static double ConvertX(uint val) => val;

            private static double ConvertY(sbyte val) => val;
        }

        private partial class LongDoubleResampler : PointResamplerBase<long, double>
        {
            /// <summary>
            /// Runs at most one mode per call and writes all output into pointSeries.
            /// </summary>
            public sealed override void Execute(IList<long> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Runs before any branch, so the early no-resampling return and every mode start
                // filling the same freshly cleared series.
                pointSeries.Clear(false);

                // When ShouldResample says no, the window is copied with the caller's category
                // flag and Auto is never resolved.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category data. It becomes None for unsorted data, MinMax
                // for evenly spaced sorted data, and MinMaxWithUnevenSpacing for any other sorted
                // data. The category test comes first, so category data still takes MinMax even
                // when it is unsorted.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax; 
                    }
                    else if (resamplingParams.IsSortedData == false)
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
                        // MinMax and MinOrMax both call ResampleMinMaxFirstValue and differ only
                        // in the final flag, which is false here and true below.
                        ResampleMinMaxFirstValue(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this mode receives VisibleRange, which can replace the x limits
                        // taken from the data.
                        ResampleMinMaxLttb(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        ResampleMinMaxFirstValue(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMiddle(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // This path passes false for the category flag instead of
                        // resamplingParams.IsCategoryData.
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                }
            }

            /// <summary>
            /// Splits the inclusive window into groups of pixelStep consecutive indexes and emits
            /// the largest y of each full group. For 10000 points and a width of 1000,
            /// viewportPointCount is 2000, pixelStep is 10000 / 2000 = 5 and viewportStep is 2000.
            /// </summary>
            private void ResampleMax(IList<long> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries resampledPoints)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                var step = maxIndex - minIndex + 1;
                var viewportPointCount = 2 * viewportWidth;

                // Number of indexes which will be added to each 1 pixel
                var pixelStep = step / viewportPointCount;

                // Actual value of step
                var viewportStep = step / pixelStep;

                // viewportStep is the number of full groups, which is the number of points this
                // method adds.
                resampledPoints.Capacity = viewportStep;

                // Because the start value is double.MinValue, the first value of every group
                // always replaces it. maxYIndex therefore never reaches AddPoint as -1 and needs
                // no reset between groups.
                var maxY = double.MinValue;
                var maxYIndex = -1;
                var yRawList = yValues.ToUncheckedList();
                var index = minIndex;
                int j = 0;

                while (index <= maxIndex)
                {
                    var tempY = yRawList[index];
                    // The negated test also accepts ties and NaN, so the later of two equal maxima
                    // is kept. A NaN is taken, but the next value then replaces it, because
                    // comparisons against NaN are false; a NaN survives only as the last value of
                    // a group.
                    if (!(maxY > tempY))
                    {
                        maxY = tempY;
                        maxYIndex = index;
                    }

                    j++;
                    if (j >= pixelStep)
                    {
                        // The x of the emitted point belongs to the last index of the group, while
                        // the recorded index is that of the maximum. For category data, that last
                        // index is the x value.
                        var x = isCategoryData ? (double)index : ConvertToAxisValueLong(xValues[index]);
                        PointSeriesExtensions.AddPoint(resampledPoints, maxYIndex, x, maxY);

                        maxY = double.MinValue;
                        j = 0;
                    }

                    index++;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest y of each full group, with the same
            /// group sizes and the same point count.
            /// </summary>
            private void ResampleMin(IList<long> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries resampledPoints)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                var step = maxIndex - minIndex + 1;
                var viewportPointCount = 2 * viewportWidth;

                // Number of indexes which will be added to each 1 pixel
                var pixelStep = step / viewportPointCount;

                // Actual value of step
                var viewportStep = step / pixelStep;

                resampledPoints.Capacity = viewportStep;

                // Seeding with double.MaxValue guarantees that the first value of each group
                // replaces it, so minYIndex is set before the first AddPoint.
                var minY = double.MaxValue;
                var minYIndex = -1;
                var yRawList = yValues.ToUncheckedList();
                var index = minIndex;
                int j = 0;

                while (index <= maxIndex)
                {
                    var tempY = yRawList[index];
                    // As in ResampleMax, ties go to the later index. A NaN is replaced by the next
                    // value and only survives as the last value of a group.
                    if (!(minY < tempY))
                    {
                        minY = tempY;
                        minYIndex = index;
                    }

                    j++;
                    if (j >= pixelStep)
                    {
                        var x = isCategoryData ? (double)index : ConvertToAxisValueLong(xValues[index]);
                        PointSeriesExtensions.AddPoint(resampledPoints, minYIndex, x, minY);

                        minY = double.MaxValue;
                        j = 0;
                    }

                    index++;
                }
            }

            /// <summary>
            /// Uses the same grouping as ResampleMax but emits the midpoint of each group's y
            /// range, with the group's last index serving as both the point index and the x source.
            /// </summary>
            private void ResampleMiddle(IList<long> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries resampledPoints)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                var step = maxIndex - minIndex + 1;
                var viewportPointCount = 2 * viewportWidth;

                // Number of indexes which will be added to each 1 pixel
                var pixelStep = step / viewportPointCount;

                // Actual value of step
                var viewportStep = step / pixelStep;

                resampledPoints.Capacity = viewportStep;

                var minY = double.MaxValue;
                var maxY = double.MinValue;
                var yRawList = yValues.ToUncheckedList();
                var index = minIndex;
                int j = 0;

                while (index <= maxIndex)
                {
                    var tempY = yRawList[index];
                    // A NaN taken into minY or maxY is replaced by the next value, because
                    // comparisons against NaN are false. A NaN that is last in its group makes the
                    // midpoint NaN.
                    minY = minY < tempY ? minY : tempY;
                    maxY = maxY > tempY ? maxY : tempY;

                    j++;
                    if (j >= pixelStep)
                    {
                        var x = isCategoryData ? (double)index : ConvertToAxisValueLong(xValues[index]);
                        // For a group with y values 2, 8, 5, the emitted y is 0.5 * (8 + 2) = 5.
                        PointSeriesExtensions.AddPoint(resampledPoints, index, x, 0.5 * (maxY + minY));

                        minY = double.MaxValue;
                        // Both trackers reset after each emit, so groups never share extremes.
                        maxY = double.MinValue;
                        j = 0;
                    }

                    index++;
                }
            }

            /// <summary>
            /// Follows the same steps as the uint/sbyte path: x limits, then two slots per pixel
            /// plus one, then ResampleLongDoubleLttb fills the series that is passed in and
            /// returned.
            /// </summary>
            private IPointSeries ResampleMinMaxLttb(IList<long> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries resampledPoints)
            {
                double minX, maxX;
                GetMinMaxX(xValues, pointRange, visibleRange, out minX, out maxX);

                int min = pointRange.Min;
                int max = pointRange.Max;

                // This algorithm should return 2 points per pixel
                int capacity = 2 * viewportWidth + 1; 

                // Preallocating some memory to work with, and to generate the output series
                resampledPoints.Capacity = capacity;

                ResampleLongDoubleLttb(xValues, yValues, resampledPoints, min, max, minX, maxX, viewportWidth, isCategoryData);

                return resampledPoints;
            }

            /// <summary>
            /// Same rule as the uint/sbyte bounds: the data endpoints are used unless a non-null
            /// visible range that is not an IndexRange supplies the limits.
            /// </summary>
            private void GetMinMaxX(IList<long> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ConvertToAxisValueLong(xValues[pointRange.Min]);
                maxX = ConvertToAxisValueLong(xValues[pointRange.Max]);

                if (visibleRange != null && visibleRange is IndexRange == false)
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same bucket scan as for uint and sbyte data. `index` is the absolute index of
            /// *xPtr, and at least one element must be readable.
            /// </summary>
            private static unsafe bool ScanExtremes(
                long* xPtr, double* yPtr, int index, int maxCount, double xMax, 
                out double minY, out double maxY, out int indexMin, out int indexMax, out int pointCount)
            {
                pointCount = 0;
                // Both indexes start at the absolute index of the first scanned point, and ties
                // later move them forward, as in the uint/sbyte scan.
                indexMin = (indexMax = index);

                double tX = ConvertToAxisValueLong(*xPtr);
                double tY = ConvertToAxisValueDouble(*yPtr);
                minY = (maxY = tY);

                // The NaN state of the bucket is fixed by its first accepted point. A later point
                // whose NaN state differs ends the scan without being counted.
                bool isNan = false;
                bool hasMore = true;
                while (tX <= xMax && hasMore)
                {
                    bool isYNan = Double.IsNaN(tY);
                    if (pointCount == 0)
                    {
                        isNan = isYNan;
                    }
                    else if (isYNan != isNan)
                    {
                        // No mixed NaN/non-NaN chunks
                        break;
                    }

                    // NaN never passes these comparisons, so an all-NaN bucket reports NaN
                    // extremes at its starting index and then returns false.
                    if (tY <= minY)
                    {
                        indexMin = index;
                        minY = tY;
                    }

                    if (tY >= maxY)
                    {
                        indexMax = index;
                        maxY = tY;
                    }

                    index++;
                    pointCount++;
                    // Caps the bucket at maxCount points even when more x values fall at or
                    // below xMax.
                    hasMore = pointCount < maxCount;
                    if (hasMore)
                    {
                        xPtr++;
                        yPtr++;
                        // This read happens only after pointCount has grown and is still below
                        // maxCount, so a scan touches at most maxCount elements.
                        tX = ConvertToAxisValueLong(*xPtr);
                        tY = ConvertToAxisValueDouble(*yPtr);
                    }
                }

                return !isNan;
            }

            /// <summary>
            /// A long above 2^53 in magnitude can round when converted to double, so nearby large x
            /// values may map to the same axis value.
            /// </summary>
            private static double ConvertToAxisValueLong(long val) => val;

            /// <summary>
            /// Identity conversion, kept so y values pass through the same kind of helper as x
            /// values.
            /// </summary>
            private static double ConvertToAxisValueDouble(double val) => val;
        }
    }
}
