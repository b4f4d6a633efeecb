using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory

    {
        /// <summary>
        /// The resampler implementation for 'ushort' X values, 'uint' Y values
        /// </summary>
        private partial class UShortUIntResampler : PointResamplerBase<ushort, uint>
        {
            /// <summary>
            /// Keeps the lowest Y of each block of viewportWidth points. "!(minY &lt; element)" is
            /// true on ties, so the latest index holding the minimum is reported.
            /// </summary>
            private void ResampleMin(IList<ushort> xValues, IList<uint> yValues, IndexRange indexRange, int numberOfPointsPerPixelColumn, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get the max index
                var max = indexRange.Max;

                // Cache the total number of points in the entire indexRange
                int rangePixelCount = (max - indexRange.Min) + 1;
                // Each pixel column is given two output slots. For example, 1000 points at 10
                // points per column gives colCount 20, viewportWidth 50 and actualCount 20.
                int colCount = 2 * numberOfPointsPerPixelColumn;

                // The number of points aggregated into each output point
                int viewportWidth = (rangePixelCount / colCount);

                // The number of output points, used as the capacity of the point series
                int actualCount = (rangePixelCount / viewportWidth);

                // Reserves one slot per full block so adding points in the loop does not need to
                // grow the series.
                pointSeries.Capacity = actualCount;
                var transformedYValues = yValues.ToUncheckedList();

                // Starts above any uint value so the first element of each block always replaces
                // it.
                double minY = double.MaxValue;
                int counter = 0;
                int minIndex = -1;

                for (int i = indexRange.Min; i <= max; ++i)
                {
                    var element = transformedYValues[i];
                    if (!(minY < element))
                    {
                        minY = element;
                        minIndex = i;
                    }

                    counter++;

                    // A point is emitted only when a block fills. Its X is taken from the block's
                    // last index, while its stored index is that of the minimum.
                    if (counter >= viewportWidth)
                    {
                        double xValue = isCategoryData ? i : xValues[i];
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, minY);

                        // Only the running minimum and the counter are reset. minIndex is
                        // overwritten by the first element of the next block, because that element
                        // always passes the comparison.
                        minY = double.MaxValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Emits one midpoint per block, not a min/max pair. For example, a block with min 4
            /// and max 10 yields Y 7 at the block's last index.
            /// </summary>
            private void ResampleMinMax(IList<ushort> xValues, IList<uint> yValues, IndexRange indexRange, int numberOfPointsPerPixelColumn, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get the max index
                var max = indexRange.Max;

                // Cache the total number of points in the entire indexRange
                int rangePixelCount = (max - indexRange.Min) + 1;
                int colCount = 2 * numberOfPointsPerPixelColumn;

                // The number of points aggregated into each output point
                int viewportWidth = (rangePixelCount / colCount);

                // The number of output points, used as the capacity of the point series
                int actualCount = (rangePixelCount / viewportWidth);

                pointSeries.Capacity = actualCount;
                var transformedYValues = yValues.ToUncheckedList();

                // These start at the opposite extremes, so the first element of a block sets both.
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                int counter = 0;

                for (int i = indexRange.Min; i <= max; ++i)
                {
                    var element = transformedYValues[i];

                    minY = minY < element ? minY : element;
                    maxY = maxY > element ? maxY : element;

                    counter++;

                    if (counter >= viewportWidth)
                    {
                        double xValue = isCategoryData ? i : xValues[i];
                        // The midpoint is computed in double, so adding two large uint values
                        // cannot overflow.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (maxY + minY));

                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        counter = 0;
                    }
                }
            }


            /// <summary>
            /// Resamples unevenly spaced data over the X span [x1, x2] rather than over fixed index
            /// blocks.
            /// </summary>
            private IPointSeries ResampleWithRange(IList<ushort> xValues, IList<uint> yValues, IndexRange indexRange, int numberOfPointsPerPixelColumn, bool isCategoryData, IRange visiblerange, IPointSeries pointSeries)
            {
                double x1, x2;
                GetValueBounds(xValues, indexRange, visiblerange, out x1, out x2);

                int max = indexRange.Max;
                int min = indexRange.Min;

                // There are two slots per column plus one, so the capacity covers a min/max pair
                // for every column and one extra point.
                var viewportSize = 2 * numberOfPointsPerPixelColumn + 1;
                pointSeries.Capacity = viewportSize;

                ExecuteMinMaxUnevenV4(xValues, yValues, pointSeries, min, max, x1, x2, numberOfPointsPerPixelColumn, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Defaults to the X values at the ends of the index range. A visible range overrides
            /// them unless it is an IndexRange, because an IndexRange holds indices, not X values.
            /// </summary>
            private void GetValueBounds(IList<ushort> xValues, IndexRange indexRange, IRange visiblerange, out double x1, out double x2)
            {
                x1 = ConvertUShort(xValues[indexRange.Min]);
                x2 = ConvertUShort(xValues[indexRange.Max]);
                if (visiblerange != null && !(visiblerange is IndexRange))
                {
                    x1 = visiblerange.Min.ToDouble();
                    x2 = visiblerange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans from the pointers while X stays at or below xMax and fewer than count points
            /// are read. It reports the min, the max and their indices. count must be at least 1,
            /// because the first element is read before the loop.
            /// </summary>
            private static unsafe bool ScanPointsInRange(ushort* xValueIterator, uint* yValueIterator, int xIndex, int count, double xMax, out double minValue, out double maxValue, out int minIndex, out int maxIndex, out int loopCount)
            {
                bool doubleIsNan = false;
                bool hasMore = true;

                loopCount = 0;
                maxIndex = minIndex = xIndex;

                // get the x-value and the corresponding t-value.
                double xValue = ConvertUShort(*xValueIterator);
                // Reads the first Y before the loop, so minValue and maxValue start at a real
                // element rather than a sentinel.
                double current = ConvertUInt(*yValueIterator);
                maxValue = minValue = current;

                // The non-short-circuit "&" evaluates both operands, which are plain bools. The
                // loop ends either at the first X beyond xMax or when count is reached.
                while (xValue <= xMax & hasMore)
                {
                    // The first point decides whether this run is NaN or numeric.
                    bool currentIsNan = Double.IsNaN(current);
                    if (loopCount == 0)
                    {
                        // Set the nan flag according to the first value
                        doubleIsNan = currentIsNan;
                    }
                    else if (doubleIsNan != currentIsNan)
                    {
                        // we are here if we have some NaN values.
                        // In that case we do not want to do min max aggregation
                        return !doubleIsNan;
                    }

                    // "<=" makes the latest of equal minima win.
                    if (current <= minValue)
                    {
                        // current point is less than or equal to minValue.
                        // set minValue and minIndex to the current one.
                        minIndex = xIndex;
                        minValue = current;
                    }
                    // A single point can be both the min and the max. Both ifs are checked for
                    // that reason, with no else.
                    if (current >= maxValue)
                    {
                        // current point is greater than or equal to maxValue.
                        // set maxValue and maxIndex to the current one.
                        maxIndex = xIndex;
                        maxValue = current;
                    }

                    ++xIndex;
                    ++loopCount;
                    // Pointers advance only while more points remain, so nothing past count
                    // elements is dereferenced.
                    hasMore = loopCount < count;
                    if (hasMore)
                    {
                        // advance the pointers to the next elements.
                        xValue = ConvertUShort(*++xValueIterator);
                        current = ConvertUInt(*++yValueIterator);
                    }
                }

                // Returns false when the run consisted of NaN values, so the caller does not
                // aggregate it.
                return !doubleIsNan;
            }

            /// <summary>
            /// Widening conversions to double. ushort and uint values are represented exactly.
            /// </summary>
            private static double ConvertUShort(ushort xValue)
            {
                return xValue;
            }

            private static double ConvertUInt(uint yvalue)
            {
                return yvalue;
            }
        }

        /// <summary>
        /// The resampler implementation for 'ushort' X values, and 'long' Y values
        /// </summary>
        private partial class UShortLongResampler : PointResamplerBase<ushort, long>
        {
            /// <summary>
            /// Executes point-resampling using xValues and yValues as input,
            /// applying resamplingParams, and outputs to the pointSeries
            /// </summary>
            public sealed override void Execute(IList<ushort> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                // Get the index range to resample
                var indexRange = resamplingParams.PointRange;
                // The resampling params supply the number of points per pixel column, not a pixel
                // width.
                int viewportWidth = resamplingParams.ViewportWidth;

                // Output starts empty on every call, so results from a previous pass never carry
                // over.
                pointSeries.Clear(false);

                // If no resampling is required, output every point in the range
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    // Ranges that do not need reducing are copied point for point, and no mode
                    // selection is done.
                    ExecuteUnlimited(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // AUTO: This uses data metrics to choose the best resampler. Useful for some 
                // rendering cases where we always want to use the best resampler to avoid stutter
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Sortedness and spacing of X matter only for value-based X. Category data is
                    // plotted by index, which is always evenly spaced, so it goes straight to
                    // MinMax.
                    if (!resamplingParams.IsCategoryData)
                    {
                        // Sorted, evenly spaced data uses MinMax, sorted unevenly spaced data uses MinMaxWithUnevenSpacing
                        // Unsorted data is not resampled
                        if (resamplingParams.IsSortedData && resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (resamplingParams.IsSortedData && !resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        else // !resamplingParams.IsSortedData
                            resamplingMode = ResamplingMode.None;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                // After the Auto branch resamplingMode is never Auto, so the Auto case is only a
                // placeholder.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ExecuteMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax shares the MinMax routine, and the final flag selects its
                        // behaviour.
                        ExecuteMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinOnly(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        ExecuteUnlimited(xValues, yValues, indexRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                }
            }


            /// <summary>
            /// Performs resampling using the Max algorithm
            /// </summary>
            private void ResampleMax(IList<ushort> xValues, IList<long> yValues, IndexRange indexRange, int numberOfPointsPerPixelColumn, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get the max index
                var max = indexRange.Max;

                // Cache the total number of points in the entire indexRange
                int rangePixelCount = (max - indexRange.Min) + 1;
                // Two output slots per pixel column. For example, 600 points at 3 per column gives
                // colCount 6, blocks of 100 and 6 output points.
                int colCount = 2 * numberOfPointsPerPixelColumn;

                // The number of points aggregated into each output point
                int viewportWidth = (rangePixelCount / colCount);

                // The number of output points, used as the capacity of the point series
                int actualCount = (rangePixelCount / viewportWidth);

                pointSeries.Capacity = actualCount;
                var transformedYValues = yValues.ToUncheckedList();

                // Starts below any long value so the first element of each block always replaces
                // it.
                double maxY = double.MinValue;
                int counter = 0;
                int maxIndex = -1;

                for (int i = indexRange.Min; i <= max; ++i)
                {
                    var element = transformedYValues[i];
                    // True on ties, so the latest index holding the maximum is reported.
                    if (!(maxY > element))
                    {
                        maxY = element;
                        maxIndex = i;
                    }

                    counter++;

                    // Emits at the last index of a full block, with the max's index and value.
                    if (counter >= viewportWidth)
                    {
                        double xValue = isCategoryData ? i : xValues[i];
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xValue, maxY);

                        // maxIndex is not reset. The first element of the next block always
                        // overwrites it.
                        maxY = double.MinValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Performs resampling using the Min algorithm
            /// </summary>
            private void ResampleMinOnly(IList<ushort> xValues, IList<long> yValues, IndexRange indexRange, int numberOfPointsPerPixelColumn, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get the max index
                var max = indexRange.Max;

                // Cache the total number of points in the entire indexRange
                int rangePixelCount = (max - indexRange.Min) + 1;
                int colCount = 2 * numberOfPointsPerPixelColumn;

                // The number of points aggregated into each output point
                int viewportWidth = (rangePixelCount / colCount);

                // The number of output points, used as the capacity of the point series
                int actualCount = (rangePixelCount / viewportWidth);

                pointSeries.Capacity = actualCount;
                var transformedYValues = yValues.ToUncheckedList();

                double minY = double.MaxValue;
                int counter = 0;
                int minIndex = -1;

                for (int i = indexRange.Min; i <= max; ++i)
                {
                    var element = transformedYValues[i];
                    // True on ties, so the latest index holding the minimum is reported.
                    if (!(minY < element))
                    {
                        minY = element;
                        minIndex = i;
                    }

                    counter++;

                    if (counter >= viewportWidth)
                    {
                        double xValue = isCategoryData ? i : xValues[i];
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, minY);

                        minY = double.MaxValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Performs resampling using the Mid (or average) algorithm
            /// </summary>
            private void ResampleMid(IList<ushort> xValues, IList<long> yValues, IndexRange indexRange, int numberOfPointsPerPixelColumn, bool isCategoryData, IPointSeries pointSeries)
            {
                // Get the max index
                var max = indexRange.Max;

                // Cache the total number of points in the entire indexRange
                int rangePixelCount = (max - indexRange.Min) + 1;
                int colCount = 2 * numberOfPointsPerPixelColumn;

                // The number of points aggregated into each output point
                int viewportWidth = (rangePixelCount / colCount);

                // The number of output points, used as the capacity of the point series
                int actualCount = (rangePixelCount / viewportWidth);

                // One slot per full block of viewportWidth points.
                pointSeries.Capacity = actualCount;
                var transformedYValues = yValues.ToUncheckedList();

                double maxY = double.MinValue;
                double minY = double.MaxValue;
                int counter = 0;

                for (int i = indexRange.Min; i <= max; ++i)
                {
                    var element = transformedYValues[i];
                    // Both extremes are tracked in double. Very large long values lose precision
                    // here, though the midpoint itself cannot overflow.
                    minY = minY < element ? minY : element;
                    maxY = maxY > element ? maxY : element;

                    counter++;

                    if (counter >= viewportWidth)
                    {
                        double xValue = isCategoryData ? i : xValues[i];
                        // The stored index and X are the block's last point, not an extreme.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (maxY + minY));

                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Performs resampling using the MinMaxWithUnevenSpacing algorithm
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<ushort> xValues, IList<long> yValues, IndexRange indexRange, int numberOfPointsPerPixelColumn, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                // Get the first and last xValues in the visible indexRange, used for uneven spacing calcs
                double x1, x2;
                // The uneven-spacing algorithm buckets by X value, so it needs the X span and not
                // only indices.
                GetRangeValueBounds(xValues, indexRange, visibleRange, out x1, out x2);

                // Determine the sample range
                int guessMaxIndex = indexRange.Max;
                // The index range bounds the scan. The X span decides which column each point
                // falls into.
                int guessMinIndex = indexRange.Min;

                // Determine the viewport size depending on how many data-points per pixel column
                var viewportSize = 2 * numberOfPointsPerPixelColumn + 1;
                // Two slots per column plus one extra point.
                pointSeries.Capacity = viewportSize;

                // Run the resampling loop using 'unevenly spaced' data algorithm
                ExecuteMinMaxUneven(xValues, yValues, pointSeries, guessMinIndex, guessMaxIndex, x1, x2, numberOfPointsPerPixelColumn, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Gets the X range used by the 'uneven spacing algorithm', taken from the visible range when it is not an index range
            /// </summary>
            private void GetRangeValueBounds(IList<ushort> xValues, IndexRange indexRange, IRange visibleRange, out double x1, out double x2)
            {
                x1 = ToDoubleX(xValues[indexRange.Min]);
                x2 = ToDoubleX(xValues[indexRange.Max]);
                // An IndexRange holds indices, not X values, so only other range kinds override
                // the data bounds.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    x1 = visibleRange.Min.ToDouble();
                    x2 = visibleRange.Max.ToDouble();
                }
            }
        }

    }

}
