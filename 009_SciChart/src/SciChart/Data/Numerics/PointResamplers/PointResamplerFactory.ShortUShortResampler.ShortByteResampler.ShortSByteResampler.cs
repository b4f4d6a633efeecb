/*
 * Resamples a visible slice of a series with short X values and ushort, byte or sbyte Y values
 * into a point series sized for the viewport width. Each Execute clears the output series, copies
 * points straight through when no resampling is needed, and otherwise turns Auto into a concrete
 * mode from the category, sorted and evenly-spaced flags before choosing a resampler. The Max, Min
 * and Mid resamplers split the index range into equal groups and add one point per group. The
 * FindExtrema helpers walk raw X and Y pointers in step, tracking Y extremes until X passes a
 * limit, a count is used up, or the NaN state of Y changes.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ShortUShortResampler : PointResamplerBase<short, ushort>
        {
            /// <summary>
            /// Scans forward from the element the pointers address, with index as its position in
            /// the full series. It returns Y min and max, where each was last met, how many items
            /// were consumed, and whether the run was non-NaN. The first X and Y are read before
            /// any check, so the pointers must address at least one element even when count is
            /// zero. Example: X 1, 2, 5 with Y 7, 3, 3, count 3 and maxXValue 4 gives two items,
            /// min 3 at index+1 and max 7 at index.
            /// </summary>
            private static unsafe bool FindExtremaUShort(short* pXValues, ushort* pYValues, int index, int count, double maxXValue, out double currentMinY, out double currentMaxY, out int firstMinIndex, out int firstMaxIndex, out int processedItemsCount)
            {
                processedItemsCount = 0;
                firstMaxIndex = firstMinIndex = index;
                double xValue = ConvertShort(*pXValues);
                double yValue = ConvertUShort(*pYValues);
                currentMaxY = currentMinY = yValue;
                // The NaN state of the first item fixes the state of the whole run; items of the
                // other state end it.
                bool isNaNRun = false;
                bool hasMore = true;

                // If the first X already exceeds maxXValue, nothing is consumed,
                // processedItemsCount stays 0, and min and max both hold the first Y.
                while (xValue <= maxXValue && hasMore)
                {
                    bool isNaN = double.IsNaN(yValue);
                    if (processedItemsCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Because the comparisons include equality, ties move the stored index to the
                    // later element, despite the field names.
                    if (yValue <= currentMinY)
                    {
                        firstMinIndex = index;
                        currentMinY = yValue;
                    }
                    if (yValue >= currentMaxY)
                    {
                        firstMaxIndex = index;
                        currentMaxY = yValue;
                    }
                    index++;

                    processedItemsCount++;
                    // The pointers advance only while more items remain, so the scan never reads
                    // past count elements.
                    hasMore = processedItemsCount < count;
                    if (hasMore)
                    {
                        xValue = ConvertShort(*(pXValues = pXValues + 1));
                        yValue = ConvertUShort(*(pYValues = pYValues + 1));
                    }
                }

                // The caller learns whether the consumed run held real values or was a gap of
                // NaNs.
                return !isNaNRun;
            }

            /// <summary>
            /// These widen integers to double exactly, so the comparisons above work on the raw
            /// numeric values.
            /// </summary>
            private static double ConvertShort(short t)
            {
                return t;
            }
            private static double ConvertUShort(ushort t)
            {
                return t;
            }
        }

        private partial class ShortByteResampler : PointResamplerBase<short, byte>
        {
            /// <summary>
            /// Clears the output first, so the series holds only this pass's result. It then either
            /// copies the range as is or fills the series through one resampling mode.
            /// </summary>
            public sealed override void Execute(IList<short> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);

                // When ShouldResample declines, points are copied keeping the category flag, so
                // category data keeps its index-based X.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidth))
                {
                    CopyPoints(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto maps to a mode as follows: category data uses MinMax, and unsorted data
                // uses None so it is copied. Sorted, evenly spaced data also uses MinMax, while
                // other sorted data uses the uneven-spacing resampler that bins by X value.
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
                        ResampleMinMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    // MinOrMax uses the same resampler as MinMax with its final flag set to true.
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    // Only None leaves the switch; the CopyPoints call after it passes false for
                    // the category flag. Every other case returns on its own.
                    case ResamplingMode.None:
                        break;
                    case ResamplingMode.Auto:
                        return;
                    default:
                        return;
                }
                CopyPoints(xValues, yValues, range, false, pointSeries);
            }

            /// <summary>
            /// Groups nMerge consecutive points, where nMerge = count / (2 * viewportWidth). It
            /// adds the largest Y of each group at the X of the group's last index. Example:
            /// indexes 0 to 999 with a width of 100 give count 1000, nMerge 5 and capacity 200, so
            /// indexes 0 to 4 produce one point at X of index 4.
            /// </summary>
            private void ResampleMax(IList<short> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int nMax = pointRange.Max;
                int nMin = pointRange.Min;
                int nCount = nMax - nMin + 1;
                int count = 2 * viewportWidth;
                int nMerge = nCount / count;
                int capacity = nCount / nMerge;
                pointSeries.Capacity = capacity;

                // Starting at double.MinValue means the first Y of each group always replaces it,
                // since byte values are never below it.
                double yMax = double.MinValue;
                int maxIndex = -1;
                byte[] yList = yValues.ToUncheckedList();

                int merged = 0;
                for (int i = nMin; i <= nMax; i++)
                {
                    double yValue = yList[i];
                    // Using <= lets a later equal Y take over maxIndex, so ties report the last
                    // occurrence in the group.
                    if (yMax <= yValue)
                    {
                        maxIndex = i;
                        yMax = yValue;
                    }

                    // When the group is full, the point is emitted and the running max is reset
                    // for the next group. The point carries maxIndex as its index, while its X
                    // comes from the group's last position.
                    if (++merged >= nMerge)
                    {
                        // For category data the X is the index itself; otherwise it is the short X
                        // value widened to double.
                        double xValue = isCategoryData ? i : ConvertShort(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xValue, yMax);
                        yMax = double.MinValue;
                        merged = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax with the smallest Y per group. yMin starts at double.MaxValue
            /// and is reset after each group, and &gt;= makes ties keep the last index.
            /// </summary>
            private void ResampleMin(IList<short> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int nMax = pointRange.Max;
                int nMin = pointRange.Min;
                int nCount = nMax - nMin + 1;
                int count = 2 * viewportWidth;
                int nMerge = nCount / count;
                int capacity = nCount / nMerge;
                pointSeries.Capacity = capacity;

                double yMin = double.MaxValue;
                int minIndex = -1;
                byte[] yList = yValues.ToUncheckedList();

                int merged = 0;
                for (int i = nMin; i <= nMax; i++)
                {
                    double yValue = yList[i];
                    if (yMin >= yValue)
                    {
                        yMin = yValue;
                        minIndex = i;
                    }

                    if (++merged >= nMerge)
                    {
                        double xValue = isCategoryData ? i : ConvertShort(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, yMin);
                        yMin = double.MaxValue;
                        merged = 0;
                    }
                }
            }

            /// <summary>
            /// Emits, for each group of nMerge points, the midpoint between the group's smallest
            /// and largest Y. Both the point's index and its X come from the group's last position.
            /// Example: a group with Y 3, 9 and 4 adds 0.5 * (9 + 3) = 6.
            /// </summary>
            private void ResampleMid(IList<short> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int nMax = pointRange.Max;
                int nMin = pointRange.Min;
                int nCount = nMax - nMin + 1;
                int count = 2 * viewportWidth;
                int nMerge = nCount / count;
                int capacity = nCount / nMerge;
                pointSeries.Capacity = capacity;

                double yMin = double.MaxValue;
                double yMax = double.MinValue;
                byte[] yList = yValues.ToUncheckedList();

                int merged = 0;
                for (int i = nMin; i <= nMax; i++)
                {
                    double yValue = yList[i];
                    // Both extremes update on every point, so a one-point group yields that
                    // point's own Y.
                    yMin = yMin < yValue ? yMin : yValue;
                    yMax = yMax > yValue ? yMax : yValue;

                    if (++merged >= nMerge)
                    {
                        double xValue = isCategoryData ? i : ConvertShort(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (yMax + yMin));
                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        merged = 0;
                    }
                }
            }

            /// <summary>
            /// Finds the X span to bin over, then sizes the series and hands the index range to
            /// ResampleUneven. The same series instance is returned.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<short> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double min, max;
                GetValueRange(xValues, pointRange, visibleRange, out min, out max);

                int nMax = pointRange.Max;
                int nMin = pointRange.Min;
                // Room for two points per pixel column plus one, e.g. 201 for a width of 100.
                int capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;

                ResampleUneven(xValues, yValues, pointSeries, nMin, nMax, min, max, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Starts with the X values at both ends of the point range. A visible range replaces
            /// them only when it is neither null nor an IndexRange, because an IndexRange holds
            /// point positions rather than X values.
            /// </summary>
            private void GetValueRange(IList<short> xValues, IndexRange pointRange, IRange visibleRange, out double min, out double max)
            {
                min = ConvertShort(xValues[pointRange.Min]);
                max = ConvertShort(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }

                min = visibleRange.Min.ToDouble();
                max = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Same scan as FindExtremaUShort over byte Y values. It stops at maxXValue, after
            /// count items, or when the NaN state changes. Ties move the stored min and max indexes
            /// to later elements, and it returns true when the run was non-NaN.
            /// </summary>
            private static unsafe bool FindExtremaByte(short* pXValues, byte* pYValues, int index, int count, double maxXValue, out double currentMinY, out double currentMaxY, out int firstMinIndex, out int firstMaxIndex, out int processedItemsCount)
            {
                processedItemsCount = 0;
                firstMaxIndex = firstMinIndex = index;
                double xValue = ConvertShort(*pXValues);
                double yValue = ConvertByte(*pYValues);
                currentMaxY = currentMinY = yValue;
                bool isNaNRun = false;
                bool hasMore = true;

                while (xValue <= maxXValue && hasMore)
                {
                    bool isNaN = double.IsNaN(yValue);
                    if (processedItemsCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    if (yValue <= currentMinY)
                    {
                        firstMinIndex = index;
                        currentMinY = yValue;
                    }
                    if (yValue >= currentMaxY)
                    {
                        firstMaxIndex = index;
                        currentMaxY = yValue;
                    }
                    index++;

                    processedItemsCount++;
                    hasMore = processedItemsCount < count;
                    if (hasMore)
                    {
                        xValue = ConvertShort(*(pXValues = pXValues + 1));
                        yValue = ConvertByte(*(pYValues = pYValues + 1));
                    }
                }

                return !isNaNRun;
            }

            private static double ConvertShort(short t)
            {
                return t;
            }

            /// <summary>
            /// Widens a byte to double exactly, giving values from 0 to 255.
            /// </summary>
            private static double ConvertByte(byte t)
            {
                return t;
            }
        }

        private partial class ShortSByteResampler : PointResamplerBase<short, sbyte>
        {
            /// <summary>
            /// Follows the same clear, copy-or-resample and Auto mapping steps as the byte version
            /// for sbyte Y values. The one difference is that the uneven-spacing mode is routed to
            /// ResampleRange.
            /// </summary>
            public sealed override void Execute(IList<short> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidth))
                {
                    CopyPoints(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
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
                        ResampleMinMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleRange(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        break;
                    case ResamplingMode.Auto:
                        return;
                    default:
                        return;
                }
                // This copy is reached only for None, including unsorted data under Auto, and it
                // passes false for the category flag.
                CopyPoints(xValues, yValues, range, false, pointSeries);
            }
        }
    }
}
