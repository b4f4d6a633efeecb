/*
 * Reduces a window of X/Y samples to roughly two points per viewport pixel, for short X with ulong
 * Y and for short X with short Y. Each Execute empties the output series, copies every point when
 * ShouldResample says no reduction is needed, and otherwise resolves Auto into a concrete mode and
 * switches to one helper. The segment helpers walk the inclusive index range in fixed-size blocks.
 * Each finished block appends one reduced point to the shared IPointSeries. The uneven-spacing
 * path first works out an X interval from the data or the visible range, then hands that interval
 * on.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class Int16UInt64PointResampler : PointResamplerBase<short, ulong>
        {
            /// <summary>
            /// Picks and runs one reduction for the ulong-Y series. The output series is cleared
            /// before any branch, so the early-return copy path and the switch both start from an
            /// empty series.
            /// </summary>
            public sealed override void Execute(IList<short> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // ShouldResample decides from the mode, the index range and the pixel width alone.
                // When it returns false, every point in the range is copied and Auto is never
                // resolved.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto picks the concrete mode from the data flags. Category data always gets
                // MinMax, whatever its ordering. Non-category unsorted data gets None, which
                // becomes a full copy. Sorted data gets MinMax if evenly spaced and
                // MinMaxWithUnevenSpacing otherwise.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                        resamplingMode = ResamplingMode.MinMax;
                    else if (!resamplingParams.IsSortedData)
                        resamplingMode = ResamplingMode.None;
                    else
                        resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                }

                // Each case hands off to one helper. A mode with no case here adds nothing, so the
                // series stays empty after the earlier Clear.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share ResampleMinAndMax and differ only in the final
                        // boolean argument.
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // The None copy passes false for the category flag, whereas the copy at
                        // the top of Execute passes IsCategoryData through.
                        CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            #region MinMax Resampling

            /// <summary>
            /// Maximum resampling of the XY data within IndexRange indexRange
            /// </summary>
            /// <param name="xValues">XData</param>
            /// <param name="yValues">YData</param>
            /// <param name="indexRange">The IndexRange to include</param>
            /// <param name="viewportWidth">The pixel width</param>
            /// <param name="isCategoryData">The IsCategory flag</param>
            /// <param name="pointSeries">The point series to return</param>
            private void ResampleMax(IList<short> xValues, IList<ulong> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Max and Min both come from the IndexRange and are inclusive, so range is the
                // number of points. For example, Min 0, Max 9999 and width 1000 give range 10000,
                // segmentCount 2000, pointsPerSegment 5 and capacity 2000.
                var max = indexRange.Max;
                var x0 = indexRange.Min;

                var range = max - x0 + 1;
                var segmentCount = 2 * viewportWidth; // 2 points per pixel, one of max, one of min
                // Integer division sets the block size. With range 10003 and 2000 segments,
                // pointsPerSegment is still 5, and the trailing 3 points never fill a block, so no
                // point is appended for them.
                int pointsPerSegment = range / segmentCount;

                int capacity = range / pointsPerSegment;
                pointSeries.Capacity = capacity;

                var ymax = double.MinValue;
                var xmax = -1;

                var x = x0;
                var yData = yValues.ToUncheckedList();
                int j = 0;
                while (x <= max)
                {
                    double y = yData[x];
                    // The test uses less-than-or-equal, so on a tie the later index wins as the
                    // block's maximum.
                    if (ymax <= y)
                    {
                        xmax = x;
                        ymax = y;
                    }

                    if (++j >= pointsPerSegment)
                    {
                        // The appended X-value comes from the block's last index x, not from xmax.
                        // For category data that last index itself is the X-value. The index
                        // passed alongside it is xmax, where the maximum was found.
                        var xValue = (isCategoryData) ? x : ShortToDouble(xValues[x]);

                        PointSeriesExtensions.AddPoint(pointSeries, xmax, xValue, ymax);

                        // Only ymax is reset. Any converted ulong is at least double.MinValue, so
                        // the first point of the next block always overwrites xmax.
                        ymax = double.MinValue;
                        j = 0;
                    }

                    ++x;
                }
            }

            /// <summary>
            /// Minimum resampling of the XY data within IndexRange indexRange
            /// </summary>
            /// <param name="xValues">XData</param>
            /// <param name="yValues">YData</param>
            /// <param name="indexRange">The IndexRange to include</param>
            /// <param name="viewportWidth">The pixel width</param>
            /// <param name="isCategoryData">The IsCategory flag</param>
            /// <param name="pointSeries">The point series to return</param>
            private void ResampleMin(IList<short> xValues, IList<ulong> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = indexRange.Max;
                var x0 = indexRange.Min;

                // Block sizing matches ResampleMax: range counts the inclusive indices and
                // pointsPerSegment = range / (2 * viewportWidth).
                var range = max - x0 + 1;
                var segmentCount = 2 * viewportWidth; // 2 points per pixel, one of max, one of min
                int pointsPerSegment = range / segmentCount;

                int capacity = range / pointsPerSegment;
                pointSeries.Capacity = capacity;

                var ymin = double.MaxValue;
                var xmin = -1;

                var x = x0;
                var yData = yValues.ToUncheckedList();
                int j = 0;
                while (x <= max)
                {
                    double y = yData[x];
                    // The test uses greater-than-or-equal, so on a tie the later index is kept as
                    // the block's minimum.
                    if (ymin >= y)
                    {
                        xmin = x;
                        ymin = y;
                    }

                    if (++j >= pointsPerSegment)
                    {
                        var xValue = (isCategoryData) ? x : ShortToDouble(xValues[x]);

                        // As with the maximum, the X-value comes from the block's last index while
                        // the recorded index is that of the minimum.
                        PointSeriesExtensions.AddPoint(pointSeries, xmin, xValue, ymin);

                        // Resetting ymin to double.MaxValue guarantees the next block's first
                        // value replaces it and resets xmin too.
                        ymin = double.MaxValue;
                        j = 0;
                    }

                    ++x;
                }
            }

            /// <summary>
            /// Mid-point resampling of the XY data within IndexRange indexRange
            /// </summary>
            /// <param name="xValues">XData</param>
            /// <param name="yValues">YData</param>
            /// <param name="indexRange">The IndexRange to include</param>
            /// <param name="viewportWidth">The pixel width</param>
            /// <param name="isCategoryData">The IsCategory flag</param>
            /// <param name="pointSeries">The point series to return</param>
            private void ResampleMid(IList<short> xValues, IList<ulong> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = indexRange.Max;
                var x0 = indexRange.Min;

                var range = max - x0 + 1;
                var segmentCount = 2 * viewportWidth; // 2 points per pixel, one of max, one of min
                int pointsPerSegment = range / segmentCount;

                int capacity = range / pointsPerSegment;
                pointSeries.Capacity = capacity;

                var ymin = double.MaxValue;
                var ymax = double.MinValue;

                var x = x0;
                var yData = yValues.ToUncheckedList();
                int j = 0;
                while (x <= max)
                {
                    double y = yData[x];
                    // Both extremes are tracked per block so their average can be emitted. For
                    // example, a block with Y values 2, 8 and 5 has minimum 2 and maximum 8, and
                    // emits 5.
                    ymin = ymin < y ? ymin : y;
                    ymax = ymax > y ? ymax : y;

                    if (++j >= pointsPerSegment)
                    {
                        var xValue = (isCategoryData) ? x : ShortToDouble(xValues[x]);

                        // The index passed here is the block's last index x rather than the index
                        // of either extreme.
                        PointSeriesExtensions.AddPoint(pointSeries, x, xValue, 0.5 * (ymax + ymin));

                        // Both trackers are reset together, so each block's midpoint depends only
                        // on that block's values.
                        ymin = double.MaxValue;
                        ymax = double.MinValue;
                        j = 0;
                    }

                    ++x;
                }
            }

            /// <summary>
            /// Minimum and Maximum resampling of the XY data within IndexRange indexRange, for unevenly spaced data
            /// </summary>
            /// <param name="xValues">XData</param>
            /// <param name="yValues">YData</param>
            /// <param name="indexRange">The IndexRange to include</param>
            /// <param name="viewportWidth">The pixel width</param>
            /// <param name="isCategoryData">The IsCategory flag</param>
            /// <param name="visibleRange">The visible X range</param>
            /// <param name="pointSeries">The point series to return</param>
            /// <returns></returns>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<short> xValues, IList<ulong> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double x0, x1;
                // Works out the X interval [x0, x1] that the downstream scan uses as its limits.
                GetClampedRange(xValues, indexRange, visibleRange, out x0, out x1);

                var max = indexRange.Max;
                var min = indexRange.Min;

                // The capacity is two points per pixel plus one, based on width alone rather than
                // on the size of the index range.
                pointSeries.Capacity = viewportWidth * 2 + 1;

                MinMaxUnevenSpacing(xValues, yValues, pointSeries, min, max, x0, x1, viewportWidth, isCategoryData);
                return pointSeries;
            }

            private void GetClampedRange(IList<short> xValues, IndexRange indexRange, IRange visibleRange, out double x0, out double x1)
            {
                // The defaults are the X-values at the two ends of the index range, read directly
                // by index.
                var x0test = ShortToDouble(xValues[indexRange.Min]);
                var x1test = ShortToDouble(xValues[indexRange.Max]);

                x0 = x0test;
                x1 = x1test;

                if (visibleRange != null && visibleRange is IndexRange == false)
                {
                    x0 = visibleRange.Min.ToDouble();
                    x1 = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans consecutive points while their X-value is within the limit, tracking the Y minimum and maximum
            /// </summary>
            /// <param name="xPtr">Pointer to the first X-value</param>
            /// <param name="yPtr">Pointer to the first Y-value</param>
            /// <param name="index">The index of the first point</param>
            /// <param name="count">The maximum number of points to scan</param>
            /// <param name="xLimit">The X-value up to which points are scanned</param>
            /// <param name="yMin">The minimum Y-value found</param>
            /// <param name="yMax">The maximum Y-value found</param>
            /// <param name="yMinIndex">The index of the minimum Y-value</param>
            /// <param name="yMaxIndex">The index of the maximum Y-value</param>
            /// <param name="scanned">The number of points scanned</param>
            /// <returns>False if the scanned points are NaN</returns>
            private static unsafe bool ScanMinMax(short* xPtr, ulong* yPtr, int index, int count, double xLimit, out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int scanned)
            {
                // Both indices start at the first point, so when nothing is scanned the caller
                // still gets a valid index and that first point's Y as both extremes.
                scanned = 0;
                yMinIndex = yMaxIndex = index;

                // The first X and Y are read before the loop without any check, so callers must
                // pass count of at least one and pointers to valid elements.
                var x = ShortToDouble(*xPtr);
                var y = UInt64ToDouble(*yPtr);

                yMax = yMin = y;

                var isNaNRun = false;
                var hasMore = true;

                // The scan stops at the first X beyond xLimit or after count points, whichever
                // comes first. If the very first X already exceeds xLimit, scanned stays 0.
                while (x <= xLimit & hasMore)
                {
                    var isNaN = double.IsNaN(y);
                    // The first point fixes whether this run is NaN or not. A later point whose
                    // NaN status differs ends the run, so one call never mixes NaN and numeric
                    // values. With ulong Y the converted value is never NaN.
                    if (scanned == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // On the first pass y equals both yMin and yMax, so both indices are set to
                    // the starting index. After that, ties move each index to the later point.
                    if (y <= yMin)
                    {
                        yMinIndex = index;
                        yMin = y;
                    }

                    if (y >= yMax)
                    {
                        yMaxIndex = index;
                        yMax = y;
                    }

                    index++;
                    scanned++;

                    // With count 3, hasMore becomes false after the third point, so the pointers
                    // advance only twice and no fourth element is read.
                    hasMore = scanned < count;
                    if (hasMore)
                    {
                        x = ShortToDouble(*++xPtr);
                        y = UInt64ToDouble(*++yPtr);
                    }
                }

                // The result is true for a numeric run and false when the scanned run was NaN.
                return !isNaNRun;
            }

            #endregion

            #region Utility methods

            /// <summary>
            /// The conversion is an implicit widening, and every short is represented exactly as a
            /// double.
            /// </summary>
            private static double ShortToDouble(short value)
            {
                return value;
            }

            /// <summary>
            /// A ulong converts implicitly to double. Values above 2^53 are rounded to the nearest
            /// representable double, so nearby large Y values can compare equal.
            /// </summary>
            private static double UInt64ToDouble(ulong value)
            {
                return value;
            }

            #endregion Utility methods
        }

        private partial class Int16PointResampler : PointResamplerBase<short, short>
        {
            /// <summary>
            /// Follows the same clear, copy-or-resolve and dispatch sequence as the ulong variant,
            /// for short Y data, but routes several modes to differently named helpers.
            /// </summary>
            public sealed override void Execute(IList<short> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolution is identical to the other Execute: category data gives MinMax,
                // unsorted data gives None, and sorted data chooses by even spacing.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                        resamplingMode = ResamplingMode.MinMax;
                    else if (!resamplingParams.IsSortedData)
                        resamplingMode = ResamplingMode.None;
                    else
                        resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleWithRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxInt16(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMaxOnly(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMinMaxBands(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // As in the other Execute, None copies with the category flag forced to
                        // false.
                        CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Maximum resampling of the XY data within IndexRange indexRange
            /// </summary>
            /// <param name="xValues">XData</param>
            /// <param name="yValues">YData</param>
            /// <param name="indexRange">The IndexRange to include</param>
            /// <param name="viewportWidth">The pixel width</param>
            /// <param name="isCategoryData">The IsCategory flag</param>
            /// <param name="pointSeries">The point series to return</param>
            private void ResampleMaxInt16(IList<short> xValues, IList<short> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = indexRange.Max;
                var x0 = indexRange.Min;

                // Sizing matches ResampleMax: for example, indices 100 to 1099 with width 250 give
                // range 1000, 500 segments, 2 points per block and capacity 500.
                var range = max - x0 + 1;
                var segmentCount = 2 * viewportWidth; // 2 points per pixel, one of max, one of min
                int pointsPerSegment = range / segmentCount;

                int capacity = range / pointsPerSegment;
                pointSeries.Capacity = capacity;

                var ymax = double.MinValue;
                var xmax = -1;

                var x = x0;
                var yData = yValues.ToUncheckedList();
                int j = 0;
                while (x <= max)
                {
                    // A short Y widens to double exactly, so comparisons here match comparisons of
                    // the raw values.
                    double y = yData[x];
                    if (ymax <= y)
                    {
                        xmax = x;
                        ymax = y;
                    }

                    if (++j >= pointsPerSegment)
                    {
                        var xValue = (isCategoryData) ? x : ToDoubleX(xValues[x]);

                        PointSeriesExtensions.AddPoint(pointSeries, xmax, xValue, ymax);

                        // Only the maximum is reset. Every short is at least double.MinValue, so
                        // the next block's first point always replaces xmax.
                        ymax = double.MinValue;
                        j = 0;
                    }

                    ++x;
                }
            }
        }
    }
}
