using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Core.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory
    {
        private partial class ShortUIntPointResampler : PointResamplerBase<System.Int16, System.UInt32>
        {
            /// <summary>
            /// Takes [xValues] and [yValues] from [indexRange] and resamples them
            /// within the visible X range. Places result into [pointSeries]
            /// </summary>
            private IPointSeries ResampleWithinRange([NotNull] IList<short> xValues, [NotNull] IList<uint> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                // ищем минимальные и максимальные значения X
                double minX;
                double maxX;
                this.GetDoubleBounds(xValues, indexRange, visibleRange, out minX, out maxX);

                // Each pixel column can give a minimum and a maximum point, plus one more. For
                // example, 500 pixels gives a capacity of 1001.
                pointSeries.Capacity = (viewportWidth * 2) + 1;

                // рисуем ранжированные точки по X
                this.Rasterize(xValues, yValues, pointSeries, indexRange.Min, indexRange.Max, minX, maxX, viewportWidth, isCategoryData);
                
                return pointSeries;
            }

            /// <summary>
            /// Determines the minimum/maximum values of the <paramref name="xValues"/>.
            /// </summary>
            private void GetDoubleBounds([NotNull] IList<short> xValues, IndexRange indexRange, IRange visibleRange, out double minX, out double maxX)
            {
                // Both end points are read before the check, so indexRange.Min and indexRange.Max
                // must be valid indices even when visibleRange supplies the bounds.
                double minimum = ShortToDouble(xValues[indexRange.Min]);
                double maximum = ShortToDouble(xValues[indexRange.Max]);

                // если известны границы видимости
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                    return;
                }
                
                minX = minimum;
                maxX = maximum;
            }

            /// <summary>
            /// Scans consecutive points starting at <paramref name="start"/> while the coordinate stays within <paramref name="maximum"/>
            /// and the values keep the same NaN state, finding the minimum and maximum value and their indices.
            /// </summary>
            /// <returns>True if the scanned values are not NaN.</returns>
            private static unsafe bool TryFindMinMax(
                short *resampledCoordinates,
                uint *minMaxCoordinates,
                int start,
                int count,
                double maximum,
                out double min,
                out double max,
                out int minIndex,
                out int maxIndex,
                out int numberOfPointsAdded
                )
            {
                bool isNaN = false;
                bool hasMore = true;
                numberOfPointsAdded = 0;
                // min and max start at the first value, and both indices start at start, so a run
                // of one point reports that point as both extremes.
                minIndex = maxIndex = start;
                double currCoord = ShortToDouble(*resampledCoordinates);
                double currValue = UIntToDouble(*minMaxCoordinates);
                max = min = currValue;
                // The run ends at the first coordinate above maximum or once count points are
                // consumed. Coordinates are not checked against a lower bound, so the caller picks
                // a start that is already inside the range.
                while (currCoord <= maximum && hasMore)
                {
                    bool currIsNaN = double.IsNaN(currValue);
                    // data separation
                    if (numberOfPointsAdded == 0)
                        isNaN = currIsNaN;
                    else if (isNaN != currIsNaN)
                        break;
                    // linear search for extreme points
                    if (currValue <= min)
                    {
                        minIndex = start;
                        min = currValue;
                    }
                    if (currValue >= max)
                    {
                        maxIndex = start;
                        max = currValue;
                    }
                    start++;
                    numberOfPointsAdded = numberOfPointsAdded + 1;
                    hasMore = numberOfPointsAdded < count;
                    // Pointers move only while hasMore is true, so at most count elements are read
                    // from each buffer, starting at the initial pointer.
                    if (hasMore)
                    {
                        resampledCoordinates = resampledCoordinates + 1;
                        minMaxCoordinates = minMaxCoordinates + 1;
                        currCoord = ShortToDouble(*resampledCoordinates);
                        currValue = UIntToDouble(*minMaxCoordinates);
                    }
                }
                // The result is true only when the run holds real values. numberOfPointsAdded
                // tells the caller how far to advance in either case.
                return !isNaN;
            }

            /// <summary>
            /// Converts coordinates form input type to double.
            /// </summary>
            private static double ShortToDouble(short value)
            {
                // Every short fits exactly in a double, so this conversion never rounds.
                return value;
            }

            /// <summary>
            /// Converts values form input type to double (possible extreme values).
            /// </summary>
            private static double UIntToDouble(uint value)
            {
                // Every uint fits exactly in a double, so this conversion never rounds.
                return value;
            }
        }
        
        private partial class ShortLongResampler : PointResamplerBase<System.Int16, System.Int64>
        {
            /// <summary>
            /// Executes the Resampling into the <paramref name="pointSeries"/> based on the parameters.
            /// </summary>
            public override sealed void Execute(IList<short> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var indexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // clear the output before start
                pointSeries.Clear(false);

                // Check if we have to draw every point
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    Draw(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Do Auto resampling
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // use minmax for all categorical series
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    // unsorted data sets are not resampled
                    else if (!resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    // Uneven Spacing is not needed for datasets with evenly spaced x values
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                // The switch has no default case, so any other mode returns with the series left
                // empty.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ZoomOut(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleWithUnevenSpacing(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        // This uses the same path as MinMax, with the final flag set to true.
                        ZoomOut(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None:
                        Draw(xValues, yValues, indexRange, false, pointSeries);
                        return;
                }
            }

            /// <summary>
            /// Takes [xValues] and [yValues] from [indexRange] and resamples them by taking up to [viewportWidth] count of maximum shadow points. 
            /// Places result into [pointSeries].
            /// </summary>
            private void ResampleMax([NotNull] IList<short> xValues, [NotNull] IList<long> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = indexRange.Max;
                var min = indexRange.Min;
                var size = max - min + 1;
                var rasterSize = 2 * viewportWidth;
                // count is the number of input points per output point. For example, points
                // 0..9999 on a 500 pixel viewport give size 10000, rasterSize 1000, count 10 and
                // capacity 1000.
                var count = size / rasterSize;
                var capacity = size / count;
                var xPos = -1;

                pointSeries.Capacity = capacity;
                // All values are read through this list by index inside the loop below.
                var realYValues = yValues.ToUncheckedList();

                double valueY = double.MinValue;
                
                var curCount = 0;
                for (int i = min; i <= max; ++i)
                {
                    var valueYAtPoint = realYValues[i];
                    // Because of <=, equal maxima take the later index. Starting at
                    // double.MinValue means any long value replaces it.
                    if (valueY <= valueYAtPoint)
                    {
                        xPos = i;
                        valueY = valueYAtPoint;
                    }

                    // A point is written only when a bucket fills up. Points after the last full
                    // bucket, such as 5 points left over when size is 10005 and count is 10, add
                    // nothing.
                    if (++curCount >= count)
                    {
                        // we have to calculate the x coordinate based on categoryData or not
                        var xCoordinate = (isCategoryData ? i : ShortToDouble(xValues[i]));
                        PointSeriesExtensions.AddPoint(pointSeries, xPos, xCoordinate, valueY);
                        // Resetting after each bucket keeps the maximum from one bucket out of the
                        // next.
                        valueY = double.MinValue;
                        curCount = 0;
                    }
                }
            }

            /// <summary>
            /// Takes [xValues] and [yValues] from [indexRange] and resamples them by taking up to [viewportWidth] count of minimum shadow points. 
            /// Places result into [pointSeries].
            /// </summary>
            private void ResampleMin([NotNull] IList<short> xValues, [NotNull] IList<long> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = indexRange.Max;
                var min = indexRange.Min;
                var size = max - min + 1;
                var rasterSize = 2 * viewportWidth;
                var count = size / rasterSize;
                var capacity = size / count;
                var xPos = -1;

                pointSeries.Capacity = capacity;
                var realYValues = yValues.ToUncheckedList();

                double valueY = double.MaxValue;
                
                var curCount = 0;
                for (int i = min; i <= max; ++i)
                {
                    var valueYAtPoint = realYValues[i];
                    // Because of >=, equal minima take the later index. Starting at
                    // double.MaxValue means any long value replaces it.
                    if (valueY >= valueYAtPoint)
                    {
                        xPos = i;
                        valueY = valueYAtPoint;
                    }

                    if (++curCount >= count)
                    {
                        // we have to calculate the x coordinate based on categoryData or not
                        var xCoordinate = (isCategoryData ? i : ShortToDouble(xValues[i]));
                        PointSeriesExtensions.AddPoint(pointSeries, xPos, xCoordinate, valueY);
                        valueY = double.MaxValue;
                        curCount = 0;
                    }
                }
            }

            /// <summary>
            /// Takes [xValues] and [yValues] from [indexRange] and resamples them by 
            /// taking up to [viewportWidth] count of mid shadow points. Places result 
            /// into [pointSeries].
            /// </summary>
            private void ResampleMid([NotNull] IList<short> xValues, [NotNull] IList<long> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = indexRange.Max;
                var min = indexRange.Min;
                var size = max - min + 1;
                var rasterSize = 2 * viewportWidth;
                var count = size / rasterSize;
                var capacity = size / count;

                pointSeries.Capacity = capacity;
                var realYValues = yValues.ToUncheckedList();

                double minY = double.MaxValue, maxY = double.MinValue;

                var curCount = 0;
                for (int i = min; i <= max; ++i)
                {
                    var valueYAtPoint = realYValues[i];
                    if (minY >= valueYAtPoint)
                    {
                        minY = valueYAtPoint;
                    }
                    if (maxY <= valueYAtPoint)
                    {
                        maxY = valueYAtPoint;
                    }

                    if (++curCount >= count)
                    {
                        // we have to calculate the x coordinate based on categoryData or not
                        var xCoordinate = (isCategoryData ? i : ShortToDouble(xValues[i]));
                        // The output is the middle of the bucket's range, not the mean of its
                        // values. For example, minY 2 and maxY 10 give 6. The stored index is the
                        // last point of the bucket.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xCoordinate, 0.5 * (maxY + minY));
                        // Both bounds are reset so that each bucket's midpoint uses only its own
                        // points.
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        curCount = 0;
                    }
                }
            }

            /// <summary>
            /// Takes [xValues] and [yValues] from [indexRange] and resamples them
            /// within the visible X range. Places result into [pointSeries]
            /// </summary>
            private IPointSeries ResampleWithUnevenSpacing([NotNull] IList<short> xValues, [NotNull] IList<long> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                // ищем минимальные и максимальные значения X
                double minX;
                double maxX;
                this.GetDoubleBounds(xValues, indexRange, visibleRange, out minX, out maxX);

                // Two points per pixel column plus one. For example, 800 pixels gives a capacity
                // of 1601.
                pointSeries.Capacity = (viewportWidth * 2) + 1;

                // рисуем ранжированные точки по X
                this.Rasterize(xValues, yValues, pointSeries, indexRange.Min, indexRange.Max, minX, maxX, viewportWidth, isCategoryData);
                
                return pointSeries;
            }

            /// <summary>
            /// Determines the minimum/maximum values of the <paramref name="xValues"/>.
            /// </summary>
            private void GetDoubleBounds([NotNull] IList<short> xValues, IndexRange indexRange, IRange visibleRange, out double minX, out double maxX)
            {
                double minimum = ShortToDouble(xValues[indexRange.Min]);
                double maximum = ShortToDouble(xValues[indexRange.Max]);

                // если известны границы видимости
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                    return;
                }
                
                minX = minimum;
                maxX = maximum;
            }

            /// <summary>
            /// Scans consecutive points starting at <paramref name="start"/> while the coordinate stays within <paramref name="maximum"/>
            /// and the values keep the same NaN state, finding the minimum and maximum value and their indices.
            /// </summary>
            /// <returns>True if the scanned values are not NaN.</returns>
            private static unsafe bool TryFindMinMax(
                short *resampledCoordinates,
                long *minMaxCoordinates,
                int start,
                int count,
                double maximum,
                out double min,
                out double max,
                out int minIndex,
                out int maxIndex,
                out int numberOfPointsAdded
                )
            {
                bool isNaN = false;
                bool hasMore = true;
                numberOfPointsAdded = 0;
                minIndex = maxIndex = start;
                double currCoord = ShortToDouble(*resampledCoordinates);
                double currValue = LongToDouble(*minMaxCoordinates);
                // The first value seeds both min and max, so a single-point run returns the same
                // index for both.
                max = min = currValue;
                while (currCoord <= maximum && hasMore)
                {
                    bool currIsNaN = double.IsNaN(currValue);
                    // data separation
                    if (numberOfPointsAdded == 0)
                        isNaN = currIsNaN;
                    else if (isNaN != currIsNaN)
                        break;
                    // linear search for extreme points
                    if (currValue <= min)
                    {
                        minIndex = start;
                        min = currValue;
                    }
                    if (currValue >= max)
                    {
                        maxIndex = start;
                        max = currValue;
                    }
                    start++;
                    numberOfPointsAdded = numberOfPointsAdded + 1;
                    hasMore = numberOfPointsAdded < count;
                    if (hasMore)
                    {
                        // Both pointers advance together, so element k of the coordinates always
                        // pairs with element k of the values.
                        resampledCoordinates = resampledCoordinates + 1;
                        minMaxCoordinates = minMaxCoordinates + 1;
                        currCoord = ShortToDouble(*resampledCoordinates);
                        currValue = LongToDouble(*minMaxCoordinates);
                    }
                }
                return !isNaN;
            }

            /// <summary>
            /// Converts coordinates form input type to double.
            /// </summary>
            private static double ShortToDouble(short value)
            {
                return value;
            }

            /// <summary>
            /// Converts values form input type to double (possible extreme values).
            /// </summary>
            private static double LongToDouble(long value)
            {
                // Conversion from long rounds any magnitude above 2^53. For example,
                // 9007199254740993 becomes 9007199254740992, so very close values can compare as
                // equal.
                return value;
            }
        }
    }
}
