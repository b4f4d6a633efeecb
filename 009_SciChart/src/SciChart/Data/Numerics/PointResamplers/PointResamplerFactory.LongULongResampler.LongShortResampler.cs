/*
 * Resamples series with long x values and either ulong or short y values down to about two points
 * per viewport pixel, writing the result into a point series supplied by the caller. Execute,
 * shown for the short case, clears the series and hands off to ResampleNone when ShouldResample
 * declines. Otherwise it turns Auto into a concrete mode and dispatches to one resampler. The
 * evenly spaced resamplers cut the range into buckets of k points and emit one point per full
 * bucket. The uneven variants size the series for 2 * viewportWidth + 1 points, work out the x
 * bounds and delegate to ResampleMinMaxUnevenlySpacedInternal.
 */
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using System.Collections.Generic;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class LongULongResampler : PointResamplerBase<long, ulong>
        {
            // Min mip-map resampler
            private void ResampleUInt64Min(IList<long> xcoords, IList<ulong> ycoords, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var pointCount = pointRange.Max - pointRange.Min + 1;
                var pointsPerPixel = 2 * viewportWidth;
                // k is the bucket size: point count over two points per pixel, rounded down.
                // Example: Min 0, Max 999 and viewportWidth 100 give pointCount 1000,
                // pointsPerPixel 200, k 5 and capacity 200; with 1003 points k is still 5 and the
                // last 3 points never fill a bucket, so they add nothing.
                var k = pointCount / pointsPerPixel;
                var capacity = pointCount / k;
                pointSeries.Capacity = capacity;
                var ycoordsT = ycoords.ToUncheckedList();
                var i = pointRange.Min;
                var j = 0;
                var idx = -1;
                // Starts at double.MaxValue, above every widened ulong, so the first value of each
                // bucket always replaces it.
                var yMin = double.MaxValue;
                while (i <= pointRange.Max)
                {
                    double y = ycoordsT[i];
                    // The negated test takes y when it is at or below the running minimum, so
                    // among equal minima the last index in the bucket wins.
                    if (!(yMin < y))
                    {
                        idx = i;
                        yMin = y;
                    }
                    j++;
                    if (j >= k)
                    {
                        // A full bucket emits idx of its minimum but the x of the bucket's last
                        // index i, not the x at idx; for category data x is the index itself.
                        var x = isCategoryData ? i : ConvertLongToDouble(xcoords[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, idx, x, yMin);
                        // idx is not reset here because the first value of the next bucket always
                        // overwrites it.
                        yMin = double.MaxValue;
                        j = 0;
                    }
                    i++;
                }
            }

            // Mid mip-map resampler
            private void ResampleUInt64MinMax(IList<long> xcoords, IList<ulong> ycoords, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var pointCount = pointRange.Max - pointRange.Min + 1;
                var pointsPerPixel = 2 * viewportWidth;
                var k = pointCount / pointsPerPixel;
                var capacity = pointCount / k;
                pointSeries.Capacity = capacity;
                var yMin = double.MaxValue;
                // double.MinValue is the most negative double, so any widened ulong exceeds it and
                // the first value seeds both extremes.
                var yMax = double.MinValue;
                var ycoordsT = ycoords.ToUncheckedList();
                var i = pointRange.Min;
                var j = 0;
                while (i <= pointRange.Max)
                {
                    double y = ycoordsT[i];
                    yMin = yMin < y ? yMin : y;
                    yMax = yMax > y ? yMax : y;
                    j++;
                    if (j >= k)
                    {
                        var x = isCategoryData ? i : ConvertLongToDouble(xcoords[i]);
                        // Emits index and x of the bucket's last point with y halfway between the
                        // bucket extremes; values 2, 10, 4 with k 3 emit (10 + 2) * 0.5 = 6 at the
                        // third index.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, (yMax + yMin) * 0.5);
                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        j = 0;
                    }
                    i++;
                }
            }

            private IPointSeries ResampleUInt64MinMaxUneven(IList<long> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange xRange, IPointSeries pointSeries)
            {
                ComputeViewportRange(xValues, pointRange, xRange, out var xAxisMin, out var xAxisMax);

                int arrayRangeMin;
                int capacity;
                arrayRangeMin = pointRange.Min;
                // Capacity is two points per pixel plus one, fixed by the viewport rather than by
                // how many points are in range.
                capacity = (viewportWidth * 2) + 1;
                pointSeries.Capacity = capacity;
                // The whole pointRange goes to the shared internal routine along with the x bounds
                // from ComputeViewportRange; that routine fills pointSeries.
                ResampleMinMaxUnevenlySpacedInternal(xValues, yValues, pointSeries, arrayRangeMin, pointRange.Max, xAxisMin, xAxisMax, viewportWidth, isCategoryData);

                // Returns the same series instance it was given.
                return pointSeries;
            }

            private void ComputeViewportRange(IList<long> xValues, IndexRange pointRange, IRange xRange, out double xAxisMin, out double xAxisMax)
            {
                // The x values at both ends of pointRange; they are the data's lowest and highest
                // x only when x is sorted ascending.
                double xDataMin = ConvertLongToDouble(xValues[pointRange.Min]);
                double xDataMax = ConvertLongToDouble(xValues[pointRange.Max]);
                if (xRange is null || xRange is IndexRange)
                {
                    xAxisMin = xDataMin;
                    xAxisMax = xDataMax;
                }
                else
                {
                    xAxisMin = xRange.Min.ToDouble();
                    xAxisMax = xRange.Max.ToDouble();
                }
            }

            // Scans consecutive points up to xRight (at most count of them) and returns the extremes found.
            // Stops when the values switch between NaN and non-NaN. Returns false if the scanned run was NaN.
            private static unsafe bool FindExtremaIndices(long* xPtr, ulong* yPtr, int index, int count, double xRight, out double minY, out double maxY, out int minIndex, out int maxIndex, out int processedCount)
            {
                processedCount = 0;
                minIndex = maxIndex = index;
                // The first x and y are read before the loop, so the pointers must be valid and
                // count at least one; minIndex and maxIndex both start at index.
                var x = ConvertLongToDouble(*xPtr);
                var y = ConvertULongToDouble(*yPtr);
                minY = maxY = y;
                var isNaNRun = false;
                var hasMore = true;
                // If the first x already exceeds xRight nothing is processed: processedCount stays
                // 0 and minY and maxY hold that first y.
                while (x <= xRight && hasMore)
                {
                    var isNaN = double.IsNaN(y);
                    // The first processed point fixes whether the run is NaN; a later point of the
                    // other kind ends the run and is neither compared nor counted.
                    if (processedCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= lets later equal values move minIndex and maxIndex forward.
                    // A NaN y fails both tests, so in a NaN run both indices stay at the starting
                    // index.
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
                    processedCount++;
                    // The pointers advance only while points remain, so no more than count
                    // elements are read. Example: count 3, x values 1, 2, 5 and xRight 3 process
                    // two points, read x 5, then stop with processedCount 2.
                    hasMore = processedCount < count;
                    if (hasMore)
                    {
                        xPtr++;
                        yPtr++;
                        x = ConvertLongToDouble(*xPtr);
                        y = ConvertULongToDouble(*yPtr);
                    }
                }
                // True for a non-NaN run; a ulong widened to double is never NaN, so with these
                // types the run is never NaN.
                return !isNaNRun;
            }

            /// <summary>
            /// Implicit widening; longs beyond 2^53 in magnitude round to the nearest representable
            /// double.
            /// </summary>
            private static double ConvertLongToDouble(long value)
            {
                return value;
            }

            /// <summary>
            /// Implicit widening; ulongs above 2^53 round to the nearest representable double.
            /// </summary>
            private static double ConvertULongToDouble(ulong value)
            {
                return value;
            }
        }

        private partial class LongShortResampler : PointResamplerBase<long, short>
        {
            public sealed override void Execute(IList<long> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                // Execute the algorithm
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means every path, including a mode the switch does not match,
                // leaves only this call's points.
                pointSeries.Clear(false);

                // Validate mode can't even do resampling
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // The points go to ResampleNone with the category flag from the parameters,
                    // and nothing else runs.
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Override the resamplingMode for Auto mode
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Categorical data uses MinMax; sorted data uses MinMax or its uneven variant; anything else is not resampled
                    resamplingMode = resamplingParams.IsCategoryData ? ResamplingMode.MinMax :
                        (resamplingParams.IsSortedData ?
                        (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing) : ResamplingMode.None);
                }

                // A mode matched by no case below adds no points, leaving the cleared series
                // empty.
                switch (resamplingMode)
                {
                    // No resampling is needed
                    case ResamplingMode.None:
                        // This call passes false for the category flag, where the early
                        // ResampleNone call passes IsCategoryData.
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;

                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share ResampleMinMax and differ only in its last
                        // argument, false here and true for MinOrMax.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // The uneven path takes VisibleRange as the source of its x bounds.
                        this.ResampleInt16MinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        this.ResampleInt16Max(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        this.ResampleInt16Min(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        this.ResampleInt16Mid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                }
            }

            // Max mip-map resampler
            private void ResampleInt16Max(IList<long> xcoords, IList<short> ycoords, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var pointCount = pointRange.Max - pointRange.Min + 1;
                var pointsPerPixel = 2 * viewportWidth;
                var k = pointCount / pointsPerPixel;
                // Example: 4000 points and viewportWidth 200 give pointsPerPixel 400, k 10 and
                // capacity 400.
                var capacity = pointCount / k;
                pointSeries.Capacity = capacity;
                var ycoordsT = ycoords.ToUncheckedList();
                var i = pointRange.Min;
                var j = 0;
                var idx = -1;
                // Starts at double.MinValue, below every widened short, so the first value of each
                // bucket always replaces it.
                var yMax = double.MinValue;
                while (i <= pointRange.Max)
                {
                    double y = ycoordsT[i];
                    // Takes y when it is at least the running maximum, so ties go to the last
                    // index in the bucket.
                    if (!(yMax > y))
                    {
                        idx = i;
                        yMax = y;
                    }
                    j++;
                    if (j >= k)
                    {
                        // x comes from the bucket's last index through ConvertX, while the emitted
                        // index is that of the maximum.
                        var x = isCategoryData ? i : ConvertX(xcoords[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, idx, x, yMax);
                        // idx needs no reset because the next bucket's first value always
                        // overwrites it.
                        yMax = double.MinValue;
                        j = 0;
                    }
                    i++;
                }
            }

            // Min mip-map resampler
            private void ResampleInt16Min(IList<long> xcoords, IList<short> ycoords, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var pointCount = pointRange.Max - pointRange.Min + 1;
                var pointsPerPixel = 2 * viewportWidth;
                var k = pointCount / pointsPerPixel;
                var capacity = pointCount / k;
                pointSeries.Capacity = capacity;
                var ycoordsT = ycoords.ToUncheckedList();
                var i = pointRange.Min;
                var j = 0;
                var idx = -1;
                var yMin = double.MaxValue;
                while (i <= pointRange.Max)
                {
                    double y = ycoordsT[i];
                    // Mirror of the max scan: a value at or below the running minimum takes over,
                    // ties going to the later index.
                    if (!(yMin < y))
                    {
                        idx = i;
                        yMin = y;
                    }
                    j++;
                    if (j >= k)
                    {
                        var x = isCategoryData ? i : ConvertX(xcoords[i]);
                        // Emits the minimum's index and value with the x of the bucket's last
                        // index.
                        PointSeriesExtensions.AddPoint(pointSeries, idx, x, yMin);
                        yMin = double.MaxValue;
                        j = 0;
                    }
                    i++;
                }
            }

            // Mid mip-map resampler
            private void ResampleInt16Mid(IList<long> xcoords, IList<short> ycoords, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var pointCount = pointRange.Max - pointRange.Min + 1;
                var pointsPerPixel = 2 * viewportWidth;
                var k = pointCount / pointsPerPixel;
                var capacity = pointCount / k;
                pointSeries.Capacity = capacity;
                var yMin = double.MaxValue;
                var yMax = double.MinValue;
                var ycoordsT = ycoords.ToUncheckedList();
                var i = pointRange.Min;
                var j = 0;
                while (i <= pointRange.Max)
                {
                    double y = ycoordsT[i];
                    // Both extremes are kept across the bucket so only their midpoint is emitted.
                    yMin = yMin < y ? yMin : y;
                    yMax = yMax > y ? yMax : y;
                    j++;
                    if (j >= k)
                    {
                        var x = isCategoryData ? i : ConvertX(xcoords[i]);
                        // With k 4 and values -3, 7, 1, 5 the bucket emits (7 + -3) * 0.5 = 2 at
                        // its fourth index.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, (yMax + yMin) * 0.5);
                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        j = 0;
                    }
                    i++;
                }
            }

            private IPointSeries ResampleInt16MinMaxUneven(IList<long> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange xRange, IPointSeries pointSeries)
            {
                // ComputeRange fills the x bounds here, where the ulong variant uses
                // ComputeViewportRange.
                ComputeRange(xValues, pointRange, xRange, out var xAxisMin, out var xAxisMax);

                int arrayRangeMin;
                int capacity;
                arrayRangeMin = pointRange.Min;
                // Same fixed capacity as the ulong variant: two points per pixel plus one.
                capacity = (viewportWidth * 2) + 1;
                pointSeries.Capacity = capacity;
                ResampleMinMaxUnevenlySpacedInternal(xValues, yValues, pointSeries, arrayRangeMin, pointRange.Max, xAxisMin, xAxisMax, viewportWidth, isCategoryData);

                // The series passed in is filled and handed back.
                return pointSeries;
            }
        }
    }
}
