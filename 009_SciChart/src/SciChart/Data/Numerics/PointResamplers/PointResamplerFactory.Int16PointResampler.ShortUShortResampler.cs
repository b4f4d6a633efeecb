/*
 * Reduces point series with Int16 X values (and Int16 or UInt16 Y values) to a size suited to the
 * viewport width, writing the chosen points into the caller's IPointSeries. For the Int16/UInt16
 * pair, Execute clears the output, uses ResamplingParams to decide whether and how to resample,
 * and dispatches to one mode-specific method. The bucket methods split the index range into equal
 * groups of numInput / (2 * viewportWidth) points and emit one point per full group. The
 * range-based methods work out X bounds, set the capacity to 2 * viewportWidth + 1, and pass the
 * rest to a target-width routine. ScanForExtremes walks raw pointers over one run and reports its
 * extremes and length, so a caller can continue right after it.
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
        #region PointResampler XY: Int16/Int16
        private partial class Int16PointResampler : PointResamplerBase<short, short>
        {
            /// <summary>
            /// Emits one point per group, holding the group's smallest Y, that point's index, and
            /// the X of the group's last point. Example: 10000 inputs and viewportWidth 500 give
            /// groupSize 10000 / 1000 = 10 and 1000 output points; with 10005 inputs, the final 5
            /// points never fill a group and add nothing.
            /// </summary>
            private void ResampleMaxOnly(IList<short> xValues, IList<short> yValues, IndexRange rangeToSearch, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var numInput = rangeToSearch.Max - rangeToSearch.Min + 1;
                var bucketSizeFactor = 2 * viewportWidth;
                // This is integer division, so numInput must be at least 2 * viewportWidth;
                // otherwise groupSize is 0 and the next line divides by zero.
                var groupSize = numInput / bucketSizeFactor;
                var numToResampleTo = numInput / groupSize;
                
                pointSeries.Capacity = numToResampleTo;

                int i, cnt, indMin;
                double xValue, yValue, yMin;

                yMin = double.MaxValue;
                indMin = -1;
                var yValsUnChecked = yValues.ToUncheckedList();

                for (i = rangeToSearch.Min, cnt = 0; i <= rangeToSearch.Max; ++i)
                {
                    yValue = yValsUnChecked[i];
                    // Using >= means a tie moves indMin to the later point, so the reported index
                    // is the last occurrence of the minimum in the group; every short is below
                    // double.MaxValue, so each group's first point always sets indMin.
                    if (yMin >= yValue)
                    {
                        yMin = yValue;
                        indMin = i;
                    }

                    // Create point
                    if (++cnt >= groupSize)
                    {
                        // Category data uses the index itself as X; otherwise the X of the group's
                        // last point is used rather than the X at indMin, so the X and the index
                        // can belong to different points.
                        xValue = isCategoryData ? i : ToDoubleX(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, indMin, xValue, yMin);

                        // Reset
                        yMin = double.MaxValue;
                        // Together with the yMin reset above, this starts a fresh group; indMin
                        // needs no reset because the next group's first point always replaces it.
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Uses the same grouping as the method above, but each point's Y is the midpoint of
            /// the group's min and max, and its index is the group's last index. Example: a group
            /// with Y values 3, 7, 5 gives 0.5 * (7 + 3) = 5.
            /// </summary>
            private void ResampleMinMaxBands(IList<short> xValues, IList<short> yValues, IndexRange rangeToSearch, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var numInput = rangeToSearch.Max - rangeToSearch.Min + 1;
                var bucketSizeFactor = 2 * viewportWidth;
                var groupSize = numInput / bucketSizeFactor;
                var numToResampleTo = numInput / groupSize;

                pointSeries.Capacity = numToResampleTo;

                int i, cnt;
                double xValue, yValue, yMin, yMax;

                yMin = double.MaxValue;
                // double.MinValue is the most negative double, so the first value of each group
                // always replaces it.
                yMax = double.MinValue;
                var yValsUnChecked = yValues.ToUncheckedList();

                for (i = rangeToSearch.Min, cnt = 0; i <= rangeToSearch.Max; ++i)
                {
                    yValue = yValsUnChecked[i];

                    yMin = (yMin < yValue) ? yMin : yValue;
                    yMax = (yMax > yValue) ? yMax : yValue;

                    // Create point
                    if (++cnt >= groupSize)
                    {
                        xValue  = isCategoryData ? i : ToDoubleX(xValues[i]);
                        // The stored index is i, the group's last point, not the position of
                        // either extreme.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (yMax + yMin));

                        // Reset
                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Computes the X bounds, reserves 2 * viewportWidth + 1 slots, and leaves point
            /// selection over indices imin..imax to ExtremesToTargetWidth; the same series object
            /// it was given is returned.
            /// </summary>
            private IPointSeries ResampleWithRange(IList<short> xValues, IList<short> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX;
                double maxX;
                this.ComputeXBounds(xValues, range, visibleRange, out minX, out maxX);

                var imax = range.Max;
                var imin = range.Min;
                pointSeries.Capacity = viewportWidth * 2 + 1;

                ExtremesToTargetWidth(xValues, yValues, pointSeries, imin, imax, minX, maxX, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// A null visible range, or one that is an IndexRange, falls back to the X of the first
            /// and last points in range; any other visible range supplies its own Min and Max,
            /// which may lie outside the data. Example: X values 100 and 140 at the range ends with
            /// a visible range of 90..150 give minX 90 and maxX 150.
            /// </summary>
            private void ComputeXBounds(IList<short> xValues, IndexRange range, IRange visibleRange, out double minX, out double maxX)
            {
                var firstItem = ToDoubleX(xValues[range.Min]);
                var lastItem = ToDoubleX(xValues[range.Max]);

                minX = visibleRange == null || visibleRange is IndexRange
                           ? firstItem
                           : visibleRange.Min.ToDouble();

                maxX = visibleRange == null || visibleRange is IndexRange
                           ? lastItem
                           : visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Scans a run of points up to xMax, recording the extremes of the run
            /// </summary>
            private static unsafe bool ScanForExtremes(short* xValues, short* yValues, int index, int maxCount, double xMax, out double yMin, out double yMax, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                double xValue, yValue;
                bool isNaNRun = false, hasMore = true, isNaN;

                // Both indices start at the first point, so a run that ends after one point
                // reports that point for both extremes.
                minIndex = maxIndex = index;

                // Read values from pointers
                xValue = ToDoubleX(*xValues);
                // The first point is read before xMax or maxCount is checked, so both pointers
                // must address at least one valid element; seeding yMin and yMax from it avoids
                // sentinel values.
                yValue = ToDoubleY(*yValues);
                yMin = yMax = yValue;

                // The loop ends at the first X beyond xMax, after maxCount points, or where a NaN
                // run meets a real run (or the reverse); count tells the caller how many points
                // were consumed, so the next call starts right after them.
                while (xValue <= xMax && hasMore)
                {
                    // Here Y comes from a short, which never converts to NaN, so every run this
                    // type scans is a real-value run.
                    isNaN = double.IsNaN(yValue);

                    // A run holds either only NaN or only real values
                    if (count == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Because the comparisons are <= and >=, ties move the index to the later
                    // point. Example: from index 10, with X 1, 2, 3, 4, Y 5, 9, 2, 2, and xMax 3,
                    // the scan gives yMax 9 at 11, yMin 2 at 12, and count 3, stopping at X 4.
                    if (yValue <= yMin)
                    {
                        minIndex = index;
                        yMin = yValue;
                    }
                    if (yValue >= yMax)
                    {
                        maxIndex = index;
                        yMax = yValue;
                    }
                    ++index;

                    ++count;
                    // maxCount is a count of points from index, not an absolute index: the scan
                    // stops after maxCount points and never reads past the pointers' last valid
                    // element.
                    hasMore = count < maxCount;

                    if (hasMore)
                    {
                        // Increment ptrs
                        xValue = ToDoubleX(*(++xValues));
                        // Both pointers advance together, so each X stays paired with its Y.
                        yValue = ToDoubleY(*(++yValues));
                    }
                }
                
                // Returns true for a real-value run and false for a NaN run; when the first X
                // already exceeds xMax, the loop never runs and the result is true with count 0.
                return !isNaNRun;
            }

            /// <summary>
            /// An identity widening: every short value is exactly representable as a double.
            /// </summary>
            private static double ToDoubleX(short value)
            {
                return value;
            }

            private static double ToDoubleY(short value)
            {
                return value;
            }
        }
        #endregion

        #region PointResampler XY: Int16/UInt16
        private partial class ShortUShortResampler : PointResamplerBase<short, ushort>
        {
            /// <summary>
            /// Dispatches one resampling pass for Int16 X and UInt16 Y data, filling pointSeries
            /// with the chosen points according to the mode and data layout described by
            /// resamplingParams.
            /// </summary>
            public sealed override void Execute(IList<short> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var rangeToSearch = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                var isCategoryData = resamplingParams.IsCategoryData;

                // Clearing first means every path starts from an empty series, including the early
                // Extremes return and a mode value that matches no case below.
                pointSeries.Clear(false);                
                
                // When no resampling is needed, all points in range go to Extremes with the
                // caller's category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, rangeToSearch, viewportWidth))
                {
                    Extremes(xValues, yValues, rangeToSearch, isCategoryData, pointSeries);
                    return;
                }
                // In Auto mode, category data and sorted, evenly spaced data use MinMax; sorted
                // but uneven data uses MinMaxWithUnevenSpacing; unsorted data falls back to None.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (isCategoryData == false)
                    {
                        if (resamplingParams.IsSortedData && resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        else if (resamplingParams.IsSortedData)
                        {
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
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
                switch (resamplingMode)
                {
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, rangeToSearch, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share MinMaxPointSeries and differ only in the final
                        // flag passed, false here and true there.
                        MinMaxPointSeries(xValues, yValues, rangeToSearch, viewportWidth, isCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, rangeToSearch, viewportWidth, isCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, rangeToSearch, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMaxPointSeries(xValues, yValues, rangeToSearch, viewportWidth, isCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, rangeToSearch, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // Unlike the early return above, this call always passes false for the
                        // category flag, whatever isCategoryData holds.
                        Extremes(xValues, yValues, rangeToSearch, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Keeps the largest Y per group, with the same group sizing as the other bucket
            /// methods; &lt;= sends ties to the later index. Example: a group with Y values 4, 8, 8
            /// gives yMax 8 at the third index.
            /// </summary>
            private void ResampleMax(IList<short> xValues, IList<ushort> yValues, IndexRange rangeToSearch, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var numInput = rangeToSearch.Max - rangeToSearch.Min + 1;
                var bucketSizeFactor = 2 * viewportWidth;
                var groupSize = numInput / bucketSizeFactor;
                var numToResampleTo = numInput / groupSize;

                pointSeries.Capacity = numToResampleTo;

                int i, cnt, indMax;
                double xValue, yValue, yMax;

                yMax = double.MinValue;
                indMax = -1;
                var yValsUnChecked = yValues.ToUncheckedList();

                for (i = rangeToSearch.Min, cnt = 0; i <= rangeToSearch.Max; ++i)
                {
                    yValue = yValsUnChecked[i];

                    if (yMax <= yValue)
                    {
                        yMax = yValue;
                        indMax = i;
                    }

                    // Create point
                    if (++cnt >= groupSize)
                    {
                        // Category data uses the index as X; otherwise the group's last X goes
                        // through ConvertShort.
                        xValue = isCategoryData ? i : ConvertShort(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, indMax, xValue, yMax);

                        // Reset
                        yMax = double.MinValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax but keeps the smallest Y per group, again reporting the last
            /// index among equal minima.
            /// </summary>
            private void ResampleMin(IList<short> xValues, IList<ushort> yValues, IndexRange rangeToSearch, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var numInput = rangeToSearch.Max - rangeToSearch.Min + 1;
                var bucketSizeFactor = 2 * viewportWidth;
                var groupSize = numInput / bucketSizeFactor;
                var numToResampleTo = numInput / groupSize;

                pointSeries.Capacity = numToResampleTo;

                int i, cnt, indMin;
                double xValue, yValue, yMin;

                yMin = double.MaxValue;
                indMin = -1;
                var yValsUnChecked = yValues.ToUncheckedList();

                for (i = rangeToSearch.Min, cnt = 0; i <= rangeToSearch.Max; ++i)
                {
                    yValue = yValsUnChecked[i];

                    if (yMin >= yValue)
                    {
                        yMin = yValue;
                        indMin = i;
                    }

                    // Create point
                    if (++cnt >= groupSize)
                    {
                        xValue = isCategoryData ? i : ConvertShort(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, indMin, xValue, yMin);

                        // Reset
                        yMin = double.MaxValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Emits each group's midpoint of min and max at the group's last index. Example:
            /// UInt16 values 10, 40, 20 give 0.5 * (40 + 10) = 25; the sum is taken in double, so
            /// large values such as 65535 + 65535 cannot wrap.
            /// </summary>
            private void ResampleMid(IList<short> xValues, IList<ushort> yValues, IndexRange rangeToSearch, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var numInput = rangeToSearch.Max - rangeToSearch.Min + 1;
                var bucketSizeFactor = 2 * viewportWidth;
                var groupSize = numInput / bucketSizeFactor;
                var numToResampleTo = numInput / groupSize;

                pointSeries.Capacity = numToResampleTo;

                int i, cnt;
                double xValue, yValue, yMin, yMax;

                yMin = double.MaxValue;
                yMax = double.MinValue;
                var yValsUnChecked = yValues.ToUncheckedList();

                for (i = rangeToSearch.Min, cnt = 0; i <= rangeToSearch.Max; ++i)
                {
                    yValue = yValsUnChecked[i];
                    yMin = (yMin < yValue) ? yMin : yValue;
                    yMax = (yMax > yValue) ? yMax : yValue;

                    // Create point
                    if (++cnt >= groupSize)
                    {
                        xValue  = isCategoryData ? i : ConvertShort(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (yMax + yMin));

                        // Reset
                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Follows the same steps as ResampleWithRange, but takes its bounds from
            /// ComputeXBoundsForUShort and gives the point selection to MinMaxToTargetWidth.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<short> xValues, IList<ushort> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX;
                double maxX;

                ComputeXBoundsForUShort(xValues, range, visibleRange, out minX, out maxX);

                var imax = range.Max;
                var imin = range.Min;
                pointSeries.Capacity = viewportWidth * 2 + 1;

                MinMaxToTargetWidth(xValues, yValues, pointSeries, imin, imax, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            private void ComputeXBoundsForUShort(IList<short> xValues, IndexRange range, IRange visibleRange, out double minX, out double maxX)
            {
                double firstItem = ConvertShort(xValues[range.Min]);
                double lastItem = ConvertShort(xValues[range.Max]);

                minX = visibleRange == null || visibleRange is IndexRange
                           ? firstItem
                           : visibleRange.Min.ToDouble();

                maxX = visibleRange == null || visibleRange is IndexRange
                           ? lastItem
                           : visibleRange.Max.ToDouble();
            }
        }
        #endregion
    }
}
