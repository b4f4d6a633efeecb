/*
 * Reduces series with unsigned 64-bit X values to about two points per pixel of viewport width
 * before drawing, working over the index range in the resampling parameters. Each Execute clears
 * the output series and copies points unchanged when resampling is not needed. Otherwise it
 * resolves Auto mode from the category, sorted and evenly spaced flags and dispatches to one
 * window-based reducer. The Max, Min and Mid reducers cut the range into fixed-count windows and
 * add one point per window, while the uneven-spacing path first derives an X range and then runs a
 * min/max pass bounded by it. TryGetMinMaxIndices walks raw X and Y pointers in step to find one
 * window's extremes, and all values are widened to double before they are compared or output.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UInt64ToUInt32Resampler : PointResamplerBase<ulong, uint>
        {
            /// <summary>
            /// Scans forward from start, moving the X and Y pointers together. It stops once X
            /// passes xEnd, once maxCount points are taken, or once a point's NaN state differs
            /// from the first point's. It reports the window's min and max Y, their indices and the
            /// count consumed, and returns false only when the window was a NaN run. The first pair
            /// is read before any check, so both pointers must address a valid element. Example: X
            /// values 1, 2, 5 with xEnd 4 and maxCount 3 take two points and stop at 5.
            /// </summary>
            private unsafe static bool TryGetMinMaxIndices(
                ulong* xPtr,
                uint* yPtr,
                int start,
                int maxCount,
                double xEnd,
                out double minY,
                out double maxY,
                out int minIndex,
                out int maxIndex,
                out int windowCount)
            {
                windowCount = 0;
                // Seeding from the first point means that when the first X is already beyond xEnd,
                // both indices are start, min and max are that point's Y, and windowCount is 0.
                minIndex = maxIndex = start;
                var x = ConvertUInt64(*xPtr);
                var y = ConvertUInt32(*yPtr);
                maxY = minY = y;
                var isNaNWindow = false;
                var canContinue = true;
                while (x <= xEnd && canContinue)
                {
                    var isNaN = double.IsNaN(y);
                    // The first point fixes whether this window is a NaN run, and a later point of
                    // the other kind ends the window, so NaN gaps and real values never share a
                    // window.
                    if (windowCount == 0)
                    {
                        isNaNWindow = isNaN;
                    }
                    else if (isNaNWindow != isNaN)
                    {
                        break;
                    }
                    // Using <= and >= lets ties move the index to the latest equal point; for NaN
                    // both comparisons are false, so a NaN run keeps start as both indices.
                    if (y <= minY)
                    {
                        minIndex = start;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        maxIndex = start;
                        maxY = y;
                    }
                    ++start;
                    ++windowCount;
                    canContinue = windowCount < maxCount;
                    // The pointers advance only while another point is allowed, so no more than
                    // maxCount elements are read from the starting position.
                    if (canContinue)
                    {
                        x = ConvertUInt64(*++xPtr);
                        y = ConvertUInt32(*++yPtr);
                    }
                }
                return !isNaNWindow;
            }

            /// <summary>
            /// The implicit ulong to double conversion rounds values above 2^53 to the nearest
            /// representable double, so distinct large X values can compare equal.
            /// </summary>
            private static double ConvertUInt64(ulong value)
            {
                return value;
            }

            /// <summary>
            /// Every uint fits exactly in a double.
            /// </summary>
            private static double ConvertUInt32(uint value)
            {
                return value;
            }
        }
        private partial class UInt64ToInt64Resampler : PointResamplerBase<ulong, long>
        {
            /// <summary>
            /// Fills pointSeries from the points in resamplingParams.PointRange, either unchanged
            /// or reduced by the chosen mode. The series is cleared first, so each call replaces
            /// earlier output rather than adding to it.
            /// </summary>
            public sealed override void Execute(
              IList<ulong> xValues,
              IList<long> yValues,
              ResamplingParams resamplingParams,
              ResamplingMode resamplingMode,
              IPointSeries pointSeries)
            {
                pointSeries.Clear(false);
                // When ShouldResample says no, points are copied across as they are and none of
                // the mode logic runs.
                if (!PointResamplerBase.ShouldResample(resamplingMode, resamplingParams.PointRange, resamplingParams.ViewportWidth))
                {
                    // ignore resampling
                    this.AppendNoResamplingResults(xValues, yValues, resamplingParams.PointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                // Auto becomes a concrete mode: category data uses MinMax, unsorted data falls
                // back to None, and sorted data picks MinMax or the uneven-spacing variant
                // depending on whether spacing is even.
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

                // Auto never reaches this switch, and a mode with no case leaves the cleared
                // series empty.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinOrMax below makes the same call and differs only in passing true as
                        // the last argument.
                        AppendMinMaxOverFixedRanges(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        AppendMinMaxOverFixedRanges(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        AppendNoResamplingResults(xValues, yValues, resamplingParams.PointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Splits the range into consecutive windows of pointsPerWindow points. For each window
            /// it adds one point holding the largest Y and that point's index, placed at the X of
            /// the window's last point, or at its index for category data. Example: 1000 points and
            /// viewportWidth 200 give windowSize 400, pointsPerWindow 2 and capacity 500.
            /// pointCount must be at least 2 * viewportWidth; otherwise pointsPerWindow is 0 and
            /// computing capacity throws DivideByZeroException.
            /// </summary>
            private void ResampleMax(
              IList<ulong> xValues,
              IList<long> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                int min = pointRange.Min;
                int max = pointRange.Max;
                int pointCount = max - min + 1;
                int windowSize = 2 * viewportWidth;
                int pointsPerWindow = pointCount / windowSize;
                int capacity = pointCount / pointsPerWindow;
                pointSeries.Capacity = capacity;
                double maxY = double.MinValue;
                int maxIndex = -1;
                long[] array = yValues.ToUncheckedList();
                int windowCount = 0;
                for (int i = min; i <= max; ++i)
                {
                    double y = array[i];
                    // !(maxY > y) accepts ties, so the latest of equal maxima wins. Every long
                    // lies above double.MinValue, so the first point of each window always sets
                    // maxIndex after the reset.
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    // Integer division can leave a remainder, and a trailing partial window adds
                    // nothing. For example, with 1001 points and two per window, the last point is
                    // not emitted.
                    if (++windowCount >= pointsPerWindow)
                    {
                        double x = isCategoryData
                            ? (double)i
                            : ConvertUInt64(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        maxY = double.MinValue;
                        windowCount = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax but keeps each window's smallest Y, with the same window sizing,
            /// the same divide-by-zero precondition and the same dropped trailing partial window.
            /// </summary>
            private void ResampleMin(
              IList<ulong> xValues,
              IList<long> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                int min = pointRange.Min;
                int max = pointRange.Max;
                int pointCount = max - min + 1;
                int windowSize = 2 * viewportWidth;
                int pointsPerWindow = pointCount / windowSize;
                int capacity = pointCount / pointsPerWindow;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                int minIndex = -1;
                long[] array = yValues.ToUncheckedList();
                int windowCount = 0;
                for (int i = min; i <= max; ++i)
                {
                    double y = array[i];
                    // Ties go to the latest index, and every long lies below double.MaxValue, so
                    // each window's first point always sets minIndex.
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = i;
                    }

                    if (++windowCount >= pointsPerWindow)
                    {
                        double x = isCategoryData
                            ? (double)i
                            : ConvertUInt64(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        minY = double.MaxValue;
                        windowCount = 0;
                    }
                }
            }

            /// <summary>
            /// Adds one point per window whose Y is the midpoint of the window's minimum and
            /// maximum, and whose index and X are those of the window's last point. Example: a
            /// window with Y values 2, 8 and 4 emits 5 at the index of the 4.
            /// </summary>
            private void ResampleMid(
              IList<ulong> xValues,
              IList<long> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                var min = pointRange.Min;
                var max = pointRange.Max;
                var pointCount = max - min + 1;
                var windowSize = 2 * viewportWidth;
                var pointsPerWindow = pointCount / windowSize;
                var capacity = pointCount / pointsPerWindow;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                long[] array = yValues.ToUncheckedList();
                var windowCount = 0;
                for (int i = min; i <= max; ++i)
                {
                    double y = array[i];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;

                    if (++windowCount >= pointsPerWindow)
                    {
                        double x = isCategoryData ? i : ConvertUInt64(xValues[i]);
                        // Both extremes are already doubles, so maxY + minY cannot overflow the
                        // way a long sum of two values near long.MaxValue would.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        windowCount = 0;
                    }
                }
            }

            /// <summary>
            /// Sizes the output for 2 * viewportWidth + 1 points, for example 601 for a 300-pixel
            /// viewport. It then runs the min/max pass with both the index bounds and the X range
            /// from GetXRange. The series is filled in place and also returned.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(
              IList<ulong> xValues,
              IList<long> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IRange visibleRange,
              IPointSeries resultPointSeries)
            {
                GetXRange(xValues, pointRange, visibleRange, out var minX, out var maxX);
                int max = pointRange.Max;
                int min = pointRange.Min;
                int capacity = viewportWidth * 2 + 1;
                resultPointSeries.Capacity = capacity;
                AppendMinMaxOverFixedRanges(xValues, yValues, resultPointSeries, min, max, minX, maxX, viewportWidth, isCategoryData);
                return resultPointSeries;
            }

            /// <summary>
            /// Takes the X values at the two ends of the point range unless a non-null visible
            /// range is given. An IndexRange holds indices rather than X values, so one passed here
            /// is ignored and the data-end values stand.
            /// </summary>
            private void GetXRange(
              IList<ulong> xValues,
              IndexRange pointRange,
              IRange visibleRange,
              out double minX,
              out double maxX)
            {
                // Reading xValues at both ends requires both pointRange bounds to be valid indices
                // into the list.
                minX = ConvertUInt64(xValues[pointRange.Min]);
                maxX = ConvertUInt64(xValues[pointRange.Max]);
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same scan as the uint version with long Y values, so the same stopping rules, tie
            /// handling and return value apply.
            /// </summary>
            private unsafe static bool TryGetMinMaxIndices(
                ulong* xPtr,
                long* yPtr,
                int start,
                int maxCount,
                double xEnd,
                out double minY,
                out double maxY,
                out int minIndex,
                out int maxIndex,
                out int windowCount)
            {
                windowCount = 0;
                minIndex = maxIndex = start;
                var x = ConvertUInt64(*xPtr);
                var y = ConvertInt64(*yPtr);
                maxY = minY = y;
                var isNaNWindow = false;
                var canContinue = true;
                while (x <= xEnd && canContinue)
                {
                    var isNaN = double.IsNaN(y);
                    if (windowCount == 0)
                    {
                        isNaNWindow = isNaN;
                    }
                    else if (isNaNWindow != isNaN)
                    {
                        break;
                    }
                    if (y <= minY)
                    {
                        minIndex = start;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        maxIndex = start;
                        maxY = y;
                    }
                    ++start;
                    ++windowCount;
                    canContinue = windowCount < maxCount;
                    if (canContinue)
                    {
                        x = ConvertUInt64(*++xPtr);
                        y = ConvertInt64(*++yPtr);
                    }
                }
                return !isNaNWindow;
            }

            private static double ConvertUInt64(ulong value)
            {
                return value;
            }

            /// <summary>
            /// Longs beyond 2^53 in magnitude lose precision when widened, so nearby large Y values
            /// may tie.
            /// </summary>
            private static double ConvertInt64(long value)
            {
                return value;
            }
        }
        private partial class UInt64Resampler : PointResamplerBase<ulong, ulong> {
            /// <summary>
            /// Resolves Auto and dispatches exactly as the long-Y variant does, using an else
            /// branch instead of an early return; here the uneven-spacing mode goes to Resample.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries) {
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, resamplingParams.PointRange, resamplingParams.ViewportWidth)) {
                    AppendNoResamplingResults(xValues, yValues, resamplingParams.PointRange, resamplingParams.IsCategoryData, pointSeries);
                } else {
                    if (resamplingMode == ResamplingMode.Auto) {
                        if (resamplingParams.IsCategoryData) {
                            resamplingMode = ResamplingMode.MinMax;
                        } else if (!resamplingParams.IsSortedData) {
                            resamplingMode = ResamplingMode.None;
                        } else {
                            resamplingMode = resamplingParams.IsEvenlySpacedData
                                ? ResamplingMode.MinMax
                                : ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                    }

                    switch (resamplingMode) {
                        case ResamplingMode.MinMax:
                            AppendMinMaxOverFixedRanges(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            Resample(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            ResampleMax(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            AppendMinMaxOverFixedRanges(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            ResampleMin(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            ResampleMid(xValues, yValues, resamplingParams.PointRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            AppendNoResamplingResults(xValues, yValues, resamplingParams.PointRange, false, pointSeries);
                            break;
                    }
                }
            }
        }
    }
}
