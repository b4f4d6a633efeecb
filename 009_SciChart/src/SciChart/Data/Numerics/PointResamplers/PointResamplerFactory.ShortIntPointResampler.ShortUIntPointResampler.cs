/*
 * Reduces a run of chart points to about two output points per viewport pixel, for X stored as
 * short with Y stored as int or uint, and writes the results into an IPointSeries. The fixed-bin
 * routines group consecutive indices into bins of equal size. Each full bin adds one point built
 * from its minimum, its maximum or the midpoint of the two. For uint Y, Execute clears the series,
 * copies points straight through when resampling is not warranted, turns Auto into a concrete mode
 * from the data flags, and then dispatches by mode. The int path also has a range-based route,
 * which takes X bounds from the visible range and passes them to ResampleMinMaxInBins, plus a
 * pointer scan that finds the extremes of a run of points.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ShortIntPointResampler : PointResamplerBase<short, int>
        {
            /// <summary>
            /// Bin size is count / (2 * viewportWidth), rounded down, so step is at least one only
            /// when the range holds at least twice viewportWidth points. For example, indices
            /// 0..999 with viewportWidth 100 give step 5 and capacity 200. Trailing points that do
            /// not fill a whole bin add nothing.
            /// </summary>
            private void ResampleMaxShortInt(IList<short> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, 
                bool isCategoryData, IPointSeries pointSeries)
            {
                int limit = pointRange.Max;
                int start = pointRange.Min;
                int step, cnt;

                step = (1 + limit - start) / (2 * viewportWidth);
                var capacity = (1 + limit - start) / step;

                pointSeries.Capacity = capacity;

                // Starting at double.MinValue means the first Y of each bin always wins. Because
                // the test is <=, ties move the recorded index to the later point.
                var previousMax = double.MinValue;
                var idxOfPrevMax = -1;

                var uncheckedYValues = yValues.ToUncheckedList();

                cnt = 0;
                for (var i = start; i <= limit; i++)
                {
                    var yVal = uncheckedYValues[i];
                    if (previousMax <= yVal)
                    {
                        idxOfPrevMax = i;
                        previousMax = yVal;
                    }

                    if (++cnt >= step)
                    {
                        // Category data uses the index itself as X. Otherwise X comes from the
                        // bin's last point, not from the point that held the maximum.
                        var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                        pointSeries.AddPoint(idxOfPrevMax, xValue, previousMax);
                        // Only the value is reset. The stale index is overwritten by the next
                        // bin's first point, since any Y is at least double.MinValue.
                        previousMax = double.MinValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors the maximum routine with the comparisons reversed. Each full bin adds its
            /// lowest Y, the index of that Y (the later index on ties) and the X of the bin's last
            /// point.
            /// </summary>
            private void ResampleMinShortInt(IList<short> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, 
                bool isCategoryData, IPointSeries pointSeries)
            {
                int limit = pointRange.Max;
                int start = pointRange.Min;
                int step, cnt;

                step = (1 + limit - start) / (2 * viewportWidth);
                var capacity = (1 + limit - start) / step;

                pointSeries.Capacity = capacity;

                var previousMin = double.MaxValue;
                var idxOfPrevMin = -1;

                var uncheckedYValues = yValues.ToUncheckedList();

                cnt = 0;
                for (var i = start; i <= limit; i++)
                {
                    var yVal = uncheckedYValues[i];
                    if (previousMin >= yVal)
                    {
                        idxOfPrevMin = i;
                        previousMin = yVal;
                    }

                    if (++cnt >= step)
                    {
                        var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                        pointSeries.AddPoint(idxOfPrevMin, xValue, previousMin);
                        previousMin = double.MaxValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Adds the average of the bin's lowest and highest Y at the bin's last index. For
            /// example, Y values 3, 9, 5 give 0.5 * (3 + 9) = 6, placed at the index of the 5.
            /// </summary>
            private void ResampleMidShortInt(IList<short> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, 
                bool isCategoryData, IPointSeries pointSeries)
            {
                int limit = pointRange.Max;
                int start = pointRange.Min;
                int step, cnt;

                step = (1 + limit - start) / (2 * viewportWidth);
                var capacity = (1 + limit - start) / step;

                pointSeries.Capacity = capacity;

                var previousMin = double.MaxValue;
                var previousMax = double.MinValue;

                var uncheckedYValues = yValues.ToUncheckedList();

                cnt = 0;
                for (var i = start; i <= limit; i++)
                {
                    // Min and max are updated from these copies independently, so a single point
                    // can set both. A one-point bin therefore yields that point's own Y.
                    double prevMin = previousMin, prevMax = previousMax;

                    var yVal = uncheckedYValues[i];
                 
                    previousMin = prevMin > yVal ? yVal : prevMin;
                    previousMax = prevMax < yVal ? yVal : prevMax;

                    if (++cnt >= step)
                    {
                        var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                        pointSeries.AddPoint(i, xValue, 0.5 * (previousMin + previousMax));
                        previousMin = double.MaxValue;
                        previousMax = double.MinValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Sizes the series for two points per pixel plus one. The X bounds and index range
            /// then go to ResampleMinMaxInBins, which fills the series, and the same series
            /// instance is returned.
            /// </summary>
            private IPointSeries ResampleSeries(IList<short> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, 
                bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetViewportRange(xValues, pointRange, visibleRange, out xMin, out xMax);

                var capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;

                ResampleMinMaxInBins(xValues, yValues, pointSeries, pointRange.Min, pointRange.Max, xMin, xMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// By default the bounds are the X values at both ends of the index range. They are
            /// replaced by the visible range only when that range is given and is not an
            /// IndexRange, whose Min and Max are indices rather than X values.
            /// </summary>
            private void GetViewportRange(IList<short> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = ShortToDouble(xValues[pointRange.Min]);
                xMax = ShortToDouble(xValues[pointRange.Max]);
               
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks forward from the given pointers while X stays at or below xMax and fewer than
            /// maxCount points have been read. It tracks the lowest and highest Y and their
            /// indices, and count reports how many points were consumed. The first point is read
            /// before any check, so at least one point must be available. If that first X already
            /// exceeds xMax, count stays 0 while yMin and yMax still hold its Y. The return value
            /// is true when the scanned run was numeric.
            /// </summary>
            private static unsafe bool ScanExtremes(short* xValues, int* yValues, int index, int maxCount, double xMax,
                out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int count)
            {
                count = 0;

                yMinIndex = yMaxIndex = index;

                var currentX = ShortToDouble(*xValues);
                var currentY = IntToDouble(*yValues);

                yMin = yMax = currentY;

                var wasNan = false;
                var hasMore = true;

                while (currentX <= xMax && hasMore)
                {
                    var isNan = double.IsNaN(currentY);
                    // The NaN state of the first point fixes the run's state. The scan stops at
                    // the first point whose state differs, so a run is either all NaN or all
                    // numbers and the caller can handle gaps separately.
                    if (count == 0)
                    {
                        wasNan = isNan;
                    }
                    else if (wasNan != isNan)
                    {
                        break;
                    }

                    // Both tests use <= and >=, so on ties the later index is recorded.
                    if (currentY <= yMin)
                    {
                        yMinIndex = index;
                        yMin = currentY;
                    }

                    if (currentY >= yMax)
                    {
                        yMaxIndex = index;
                        yMax = currentY;
                    }

                    index++;
                    count++;

                    // Pointers advance only when another point is allowed, so no more than
                    // maxCount points are read.
                    hasMore = count < maxCount;
                    if (hasMore)
                    {
                        currentX = ShortToDouble(*(++xValues));
                        currentY = IntToDouble(*(++yValues));
                    }
                }

                return !wasNan;
            }

            /// <summary>
            /// Both widenings are exact, because every short and int value fits in a double without
            /// rounding.
            /// </summary>
            private static double ShortToDouble(short value)
            {
                return value;
            }

            private static double IntToDouble(int value)
            {
                return value;
            }

        }

        private partial class ShortUIntPointResampler : PointResamplerBase<short, uint>
        {
            /// <summary>
            /// Clearing first ensures every call starts from an empty series, including the early
            /// return below.
            /// </summary>
            public override sealed void Execute(IList<short> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // When ShouldResample declines, the points in the range are copied unchanged.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto always resolves to a concrete mode. Category data uses MinMax. Unsorted
                // non-category data is not resampled. Sorted data uses MinMax when evenly spaced
                // and the range-based uneven variant otherwise.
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

                // MinMax and MinOrMax share ResampleMinMax and differ only in its final flag. A
                // mode with no case here leaves the series cleared.
                switch (resamplingMode)
                {
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleWithinRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinUInt(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxUInt(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidUInt(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Uses the same binning as the short/int routines. Each uint Y is compared as a
            /// double, so values above int.MaxValue keep their order.
            /// </summary>
            private void ResampleMinUInt(IList<short> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int limit = pointRange.Max;
                int start = pointRange.Min;
                int step, cnt;

                step = (1 + limit - start) / (2 * viewportWidth);
                var capacity = (1 + limit - start) / step;

                pointSeries.Capacity = capacity;

                var previousMin = double.MaxValue;
                var idxOfPrevMin = -1;

                var uncheckedYValues = yValues.ToUncheckedList();

                cnt = 0;
                for (var i = start; i <= limit; i++)
                {
                    var yVal = uncheckedYValues[i];
                    // Using >= means ties move the recorded index to the later point. The first Y
                    // of each bin always replaces double.MaxValue.
                    if (previousMin >= yVal)
                    {
                        idxOfPrevMin = i;
                        previousMin = yVal;
                    }

                    if (++cnt >= step)
                    {
                        var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                        pointSeries.AddPoint(idxOfPrevMin, xValue, previousMin);
                        previousMin = double.MaxValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors the minimum routine. Each full bin adds its highest Y and that Y's index,
            /// with X taken from the bin's last point, or from the index for category data.
            /// </summary>
            private void ResampleMaxUInt(IList<short> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int limit = pointRange.Max;
                int start = pointRange.Min;
                int step, cnt;

                step = (1 + limit - start) / (2 * viewportWidth);
                var capacity = (1 + limit - start) / step;

                pointSeries.Capacity = capacity;

                var previousMax = double.MinValue;
                var idxOfPrevMax = -1;

                var uncheckedYValues = yValues.ToUncheckedList();

                cnt = 0;
                for (var i = start; i <= limit; i++)
                {
                    var yVal = uncheckedYValues[i];

                    if (previousMax <= yVal)
                    {
                        idxOfPrevMax = i;
                        previousMax = yVal;
                    }

                    if (++cnt >= step)
                    {
                        var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                        pointSeries.AddPoint(idxOfPrevMax, xValue, previousMax);
                        previousMax = double.MinValue;
                        cnt = 0;
                    }
                }
            }

            /// <summary>
            /// Adds each full bin's midpoint at the bin's last index. For example, a bin of Y
            /// values 10, 40, 20 with step 3 gives 25.
            /// </summary>
            private void ResampleMidUInt(IList<short> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int limit = pointRange.Max;
                int start = pointRange.Min;
                int step, cnt;

                step = (1 + limit - start) / (2 * viewportWidth);
                var capacity = (1 + limit - start) / step;

                pointSeries.Capacity = capacity;

                var previousMin = double.MaxValue;
                var previousMax = double.MinValue;

                var uncheckedYValues = yValues.ToUncheckedList();

                cnt = 0;
                for (var i = start; i <= limit; i++)
                {
                    var prevMin = previousMin;
                    var prevMax = previousMax;
                    var yVal = uncheckedYValues[i];

                    // Mixing uint with double makes the result a double. The later sum of min and
                    // max therefore cannot wrap: 4,000,000,000 + 4,000,000,000 gives 8e9 before
                    // halving to 4e9.
                    previousMin = prevMin > yVal ? yVal : prevMin;
                    previousMax = prevMax < yVal ? yVal : prevMax;

                    if (++cnt >= step)
                    {
                        var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                        pointSeries.AddPoint(i, xValue, 0.5 * (previousMin + previousMax));
                        previousMin = double.MaxValue;
                        previousMax = double.MinValue;
                        cnt = 0;
                    }
                }
            }
        }
    }
}
