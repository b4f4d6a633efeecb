/*
 * Resamples series with uint X values and int, uint or long Y values, so that a visible index
 * range shrinks to about two output points per viewport column before drawing. Execute clears the
 * output series and copies points unchanged when ShouldResample declines. Otherwise it turns Auto
 * into a concrete mode from the category, sorted and evenly-spaced flags, then hands off to one
 * routine per mode. The Max, Min and Mid routines group consecutive points into fixed-size spans
 * and emit one point per full span. ScanPoints walks raw X and Y pointers through a run of points
 * whose X stays within a limit, tracking the Y extremes.
 */
#pragma warning disable 1591 // disables warnings for missing XML comments
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Utility;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UIntIntResampler : PointResamplerBase<uint, int>
        {
            /// <summary>
            /// Starts from the X values at the two ends of pointRange. A supplied range that is not
            /// an IndexRange overrides both bounds. For example, if xValues[10]=100 and
            /// xValues[20]=300, pointRange 10..20 gives 100..300, but a value range of 50..500
            /// gives 50..500.
            /// </summary>
            private void GetValueRange(IList<uint> xValues, IndexRange pointRange, IRange range, out double minX, out double maxX)
            {
                minX = ConvertXToDouble(xValues[pointRange.Min]);
                maxX = ConvertXToDouble(xValues[pointRange.Max]);

                // pointRange's Min and Max are used above as indices into xValues, so an
                // IndexRange carries indices, not X values, and is not used as an X range.
                if (range != null && !(range is IndexRange))
                {
                    minX = range.Min.ToDouble();
                    maxX = range.Max.ToDouble();
                }
            }

            /// <summary>
            /// Pointers must address the element at data index `index`. The scan consumes up to
            /// count points while X &lt;= xMax and writes how many it consumed to steppedCount.
            /// minIdx and maxIdx are absolute data indices. Example: Y values 5, 2, 7 at indices
            /// 4..6 with all X within xMax and count 3 give minY 2 at 5, maxY 7 at 6, and
            /// steppedCount 3.
            /// </summary>
            private static unsafe bool ScanPoints(uint* pointX, int* pointY, int index, int count,
                double xMax, out double minY, out double maxY, out int minIdx, out int maxIdx, out int steppedCount)
            {
                steppedCount = 0;
                minIdx = maxIdx = index;

                // The first element is read before any check, so both pointers must address at
                // least one element. If its X already exceeds xMax, nothing is consumed and min
                // and max equal this Y.
                double x = ConvertXToDouble(*pointX);
                double y = ConvertYToDouble(*pointY);

                minY = maxY = y;

                bool isNaN = false;
                bool inRange = true;

                // Comparison does not require checking nan's for x
                while ((x <= xMax) & inRange)
                {
                    // The first point fixes whether the run is NaN or real. The first point whose
                    // NaN state differs ends the scan without being counted, so the caller can
                    // start the next run there. For example, Y values 1, 2, NaN stop with
                    // steppedCount 2.
                    bool yIsNaN = double.IsNaN(y);

                    if (steppedCount == 0)
                        isNaN = yIsNaN;
                    else if (isNaN != yIsNaN)
                        break;

                    // The comparisons use <= and >=, so ties move the index to the later point.
                    // Comparisons with NaN are false, so a NaN run keeps its starting index and
                    // NaN extremes.
                    if (y <= minY)
                    {
                        minIdx = index;
                        minY = y;
                    }

                    if (y >= maxY)
                    {
                        maxIdx = index;
                        maxY = y;
                    }

                    index++;
                    steppedCount++;
                    // The next element is read only while another one remains, so the pointers
                    // never step past count elements.
                    inRange = steppedCount < count;

                    if (inRange)
                    {
                        x = ConvertXToDouble(*++pointX);
                        y = ConvertYToDouble(*++pointY);
                    }
                }

                // Returns true for a run of real Y values and false for a run of NaNs.
                return !isNaN;
            }

            /// <summary>
            /// Widening uint to double is exact, because every uint fits in a double's 53-bit
            /// mantissa.
            /// </summary>
            static double ConvertXToDouble(uint nextX)
            {
                return nextX;
            }

            /// <summary>
            /// Every int converts to double exactly.
            /// </summary>
            static double ConvertYToDouble(int nextY)
            {
                return nextY;
            }
        }

        private partial class UIntUIntResampler : PointResamplerBase<uint, uint>
        {
            /// <summary>
            /// Resolves the resampling mode and writes the result into pointSeries, which is
            /// cleared first on every path.
            /// </summary>
            public sealed override void Execute(IList<uint> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // When resampling is not warranted for this mode, range and width, points are
                // copied unchanged and the real category flag is kept.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    InvokeZeroResampling(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves as follows: category data becomes MinMax, sorted evenly spaced
                // data becomes MinMax, sorted unevenly spaced data becomes
                // MinMaxWithUnevenSpacing, and unsorted data becomes None.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
                        {
                            resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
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
                    case ResamplingMode.None:
                    // Auto cannot remain after the block above. Both labels copy points unchanged
                    // and pass false for category data, unlike the early return.
                    case ResamplingMode.Auto:
                        InvokeZeroResampling(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.MinMax:
                        InvokeMinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax shares the MinMax routine and differs only by the final true
                        // argument.
                        InvokeMinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Each span holds pointCount / (2 * columnCount) points. For example, 1000 points
            /// across 100 columns give a span of 5 and 200 output points. Each full span emits its
            /// largest Y, at that point's index.
            /// </summary>
            private void ResampleMax(IList<uint> xValues, IList<uint> yValues, IndexRange pointRange, int columnCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = pointRange.Max;
                int firstIndex = pointRange.Min;

                int pointCount = lastIndex - firstIndex + 1;
                int columnWidth = 2 * columnCount;
                int pointSpan = pointCount / columnWidth;
                int pointResCount = pointCount / pointSpan;

                // The capacity is set to the expected output count, pointCount / pointSpan.
                pointSeries.Capacity = pointResCount;

                // double.MinValue is the most negative finite double, so the first uint Y of a
                // span always replaces it.
                double maxY = double.MinValue;
                int index = -1;

                uint[] yUncheckedList = yValues.ToUncheckedList();
                int spanCount = 0;
                for (int pointIndex = firstIndex; pointIndex <= lastIndex; ++pointIndex)
                {
                    double y = yUncheckedList[pointIndex];

                    // Because of <=, equal maxima keep the latest index in the span.
                    if (maxY <= y)
                    {
                        index = pointIndex;
                        maxY = y;
                    }

                    // A span is emitted only when it fills. Trailing points beyond the last full
                    // span produce no output: 1003 points with span 5 leave the final 3 unemitted.
                    if (++spanCount >= pointSpan)
                    {
                        // The emitted X is the span's last point, or its index for category data.
                        // The emitted index belongs to the maximum point, so the two can differ.
                        var nextX = isCategoryData ? pointIndex : ConvertXToDouble(xValues[pointIndex]);
                        PointSeriesExtensions.AddPoint(pointSeries, index, nextX, maxY);

                        // Resets the running maximum and the span counter so the next span starts
                        // fresh.
                        maxY = double.MinValue;
                        spanCount = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax, keeping each span's smallest Y, with double.MaxValue as the
            /// starting sentinel.
            /// </summary>
            private void ResampleMin(IList<uint> xValues, IList<uint> yValues, IndexRange pointRange, int columnCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = pointRange.Max;
                int firstIndex = pointRange.Min;

                int pointCount = lastIndex - firstIndex + 1;
                int columnWidth = 2 * columnCount;
                int pointSpan = pointCount / columnWidth;
                int pointResCount = pointCount / pointSpan;

                pointSeries.Capacity = pointResCount;

                double minY = double.MaxValue;
                int index = -1;

                uint[] yUncheckedList = yValues.ToUncheckedList();
                int spanCount = 0;
                for (int pointIndex = firstIndex; pointIndex <= lastIndex; ++pointIndex)
                {
                    double y = yUncheckedList[pointIndex];

                    // Because of >=, equal minima keep the latest index in the span.
                    if (minY >= y)
                    {
                        minY = y;
                        index = pointIndex;
                    }

                    if (++spanCount >= pointSpan)
                    {
                        var nextX = isCategoryData ? pointIndex : ConvertXToDouble(xValues[pointIndex]);
                        PointSeriesExtensions.AddPoint(pointSeries, index, nextX, minY);

                        minY = double.MaxValue;
                        spanCount = 0;
                    }
                }
            }

            /// <summary>
            /// Emits the midpoint between each span's minimum and maximum Y at the span's last
            /// index. For example, a span with Y values 3, 9, 5 emits 6.
            /// </summary>
            private void ResampleMid(IList<uint> xValues, IList<uint> yValues, IndexRange pointRange, int columnCount, bool isCategoryData, IPointSeries pointSeries)
            {
                int lastIndex = pointRange.Max;
                int firstIndex = pointRange.Min;

                int pointCount = lastIndex - firstIndex + 1;
                int columnWidth = 2 * columnCount;
                int pointSpan = pointCount / columnWidth;
                int pointResCount = pointCount / pointSpan;

                pointSeries.Capacity = pointResCount;

                double minY = double.MaxValue;
                double maxY = double.MinValue;

                uint[] yUncheckedList = yValues.ToUncheckedList();
                int spanCount = 0;
                for (int pointIndex = firstIndex; pointIndex <= lastIndex; ++pointIndex)
                {
                    double y = yUncheckedList[pointIndex];

                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;

                    if (++spanCount >= pointSpan)
                    {
                        var nextX = isCategoryData ? pointIndex : ConvertXToDouble(xValues[pointIndex]);
                        // The reported index is the span's last point, not the location of either
                        // extreme.
                        PointSeriesExtensions.AddPoint(pointSeries, pointIndex, nextX, 0.5 * (maxY + minY));

                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        spanCount = 0;
                    }
                }
            }

            /// <summary>
            /// Derives the X range to cover, sizes the output for two points per column plus one,
            /// and passes the pointRange bounds to the base min-max algorithm for unevenly spaced
            /// X. Returns the same pointSeries it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(
                IList<uint> xValues,
                IList<uint> yValues,
                IndexRange pointRange,
                int columnCount,
                bool isCategoryData,
                IRange viewRange,
                IPointSeries pointSeries)
            {
                double minX;
                double maxX;
                // A non-index visible range replaces the end-point X values as the bounds.
                GetValueRange(xValues, pointRange, viewRange, out minX, out maxX);

                pointSeries.Capacity = columnCount * 2 + 1;

                InvokeMinMaxResampleWithNonEquallySpacedPassesAlgorithm(
                    xValues,
                    yValues,
                    pointSeries,
                    pointRange.Min,
                    pointRange.Max,
                    minX,
                    maxX,
                    columnCount,
                    isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Same rule as the int-Y resampler. A visible range that is not an IndexRange
            /// overrides the end-point X values.
            /// </summary>
            private void GetValueRange(IList<uint> xValues, IndexRange pointRange, IRange range, out double minX, out double maxX)
            {
                minX = ConvertXToDouble(xValues[pointRange.Min]);
                maxX = ConvertXToDouble(xValues[pointRange.Max]);

                if (range != null && !(range is IndexRange))
                {
                    minX = range.Min.ToDouble();
                    maxX = range.Max.ToDouble();
                }
            }

            /// <summary>
            /// The same run scan as the int-Y version, reading uint Y values. A run still ends when
            /// the NaN state of Y changes.
            /// </summary>
            private static unsafe bool ScanPoints(uint* pointX, uint* pointY, int index, int count,
                double xMax, out double minY, out double maxY, out int minIdx, out int maxIdx, out int steppedCount)
            {
                steppedCount = 0;
                minIdx = maxIdx = index;

                double x = ConvertXToDouble(*pointX);
                double y = ConvertYToDouble(*pointY);

                minY = maxY = y;

                bool isNaN = false;
                bool inRange = true;

                // Comparison does not require checking nan's for x
                while ((x <= xMax) & inRange)
                {
                    bool yIsNaN = double.IsNaN(y);

                    if (steppedCount == 0)
                        isNaN = yIsNaN;
                    else if (isNaN != yIsNaN)
                        break;

                    if (y <= minY)
                    {
                        minIdx = index;
                        minY = y;
                    }

                    if (y >= maxY)
                    {
                        maxIdx = index;
                        maxY = y;
                    }

                    index++;
                    steppedCount++;
                    inRange = steppedCount < count;

                    if (inRange)
                    {
                        x = ConvertXToDouble(*++pointX);
                        y = ConvertYToDouble(*++pointY);
                    }
                }

                return !isNaN;
            }

            /// <summary>
            /// A uint X converts to double exactly.
            /// </summary>
            static double ConvertXToDouble(uint nextX)
            {
                return nextX;
            }

            /// <summary>
            /// A uint Y converts to double exactly.
            /// </summary>
            static double ConvertYToDouble(uint nextY)
            {
                return nextY;
            }
        }

        private partial class UIntLongResampler : PointResamplerBase<uint, long>
        {
            /// <summary>
            /// Uses the same Auto resolution and clearing as the other resamplers, with long Y
            /// values.
            /// </summary>
            public sealed override void Execute(IList<uint> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // Cleared before every path, so each call starts from an empty series.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    InvokeZeroResampling(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
                        {
                            resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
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
                    case ResamplingMode.None:
                    case ResamplingMode.Auto:
                        InvokeZeroResampling(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.MinMax:
                        InvokeMinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Unevenly spaced data goes to ResampleToRange here, with the visible
                        // range.
                        ResampleToRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        InvokeMinMaxResampling(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        // Mid mode goes to ResampleMidpoint.
                        ResampleMidpoint(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                }
            }
        }
    }
}
