using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Factory for creating type-dependent implementations of <see cref="PointResamplerBase{TX,TY}"/>
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        /// Implementation of <see cref="PointResamplerBase{TX,TY}"/> for <see cref="TimeSpan"/> and <see cref="ulong"/> Value Types
        /// </summary>
        private partial class TimeSpanULongResampler : PointResamplerBase<TimeSpan, ulong>
        {
            /// <summary>
            /// Resamples the specified yValues by taking the minimum Y-value of each interval,
            /// where the number of points per interval is derived from 2 * viewport width.
            /// </summary>
            private void ResampleMaxUnsigned(IList<TimeSpan> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Intervals have a fixed point count. For example, 10000 points at viewportWidth
                // 500 gives factor 1000, intervalCount 10 and capacity 1000.
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int dataCount = maxIndex - minIndex + 1;
                int factor = 2 * viewportWidth;
                // Requires dataCount >= 2 * viewportWidth. Otherwise intervalCount is 0 and the
                // next division throws.
                int intervalCount = dataCount / factor; // number of data points in each interval
                var capacity = dataCount / intervalCount; // number of intervals
                pointSeries.Capacity = capacity;

                // Starts at double.MaxValue so the first value of each interval always replaces
                // it.
                double y = double.MaxValue;
                int currentIndex = -1;

                var castYValues = yValues.ToUncheckedList();

                int count = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double value = castYValues[i];
                    // Because of <=, a tie takes the later index within the interval.
                    if (value <= y)
                    {
                        currentIndex = i;
                        y = value;
                    }

                    // Emits only when an interval is full. Points after the last full interval add
                    // nothing.
                    if (++count < intervalCount)
                    {
                        continue;
                    }

                    // X comes from the last index of the interval, while the stored index is that
                    // of the extreme value.
                    double x = isCategoryData ? i : TimeSpanToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, currentIndex, x, y);
                    // Reset for the next interval. The index keeps its old value, but it is
                    // overwritten by the first value that follows.
                    y = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Resamples the specified yValues by taking the mid value between minimum and maximum of each interval,
            /// where the number of points per interval is derived from 2 * viewport width.
            /// </summary>
            private void ResampleMidUnsigned(IList<TimeSpan> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Uses the same interval arithmetic as the other fixed-interval resamplers. With
                // dataCount 10000 and viewportWidth 500, there are 10 points per interval and 1000
                // output points.
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int dataCount = maxIndex - minIndex + 1;
                int factor = 2 * viewportWidth;
                int intervalCount = dataCount / factor; // number of data points in each interval
                var capacity = dataCount / intervalCount; // number of intervals
                pointSeries.Capacity = capacity;

                // These sentinels make the first value of each interval set both min and max.
                double min = double.MaxValue;
                double max = double.MinValue;

                var castYValues = yValues.ToUncheckedList();

                int count = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double value = castYValues[i];
                    min = (min < value) ? min : value;
                    max = (max > value) ? max : value;

                    if (++count < intervalCount)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : TimeSpanToDouble(xValues[i]);
                    // Midpoint of the extremes, not the mean. For values 2, 9 and 4 the result is
                    // 5.5.
                    double y = 0.5 * (max + min);
                    // The stored index is the interval's last index, because no extreme index is
                    // tracked here.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, y);
                    min = double.MaxValue;
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Returns resampled point series, based on amount of appropriate viewport capacity (Width / Height) and dataIndexRange
            /// </summary>
            /// <param name="xValues">The xValues array</param>
            /// <param name="yValues">the yValues Array</param>
            /// <param name="pointRange">Maximum and minimum values of the range</param>
            /// <param name="viewportWidth">Capacity of destination point series for resampling process</param>
            /// <param name="isCategoryData">If the value is a category series, the specified values will be interpreted as indicies. xValues are ignored in this case</param>
            /// <param name="visiblePointRange">The range of x-values that are visible and thus should be resampled</param>
            /// <param name="pointSeries">Point series to store resampled points</param>
            private IPointSeries ResampleMinMaxUnevenUnsigned(IList<TimeSpan> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visiblePointRange, IPointSeries pointSeries)
            {
                // get visible range values
                double minVisibleX, maxVisibleX;
                // Bounds default to the X-values at the ends of pointRange. A non-index visible
                // range overrides them.
                GetXRange(xValues, pointRange, visiblePointRange, out minVisibleX, out maxVisibleX);

                // Two points per pixel column plus one. For example, a width of 500 reserves 1001
                // points.
                pointSeries.Capacity = viewportWidth * 2 + 1;
                ReducePointsUneven(xValues, yValues, pointSeries, pointRange.Min, pointRange.Max, minVisibleX, maxVisibleX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Gets minimum and maximum values from incoming range values e.g. visiblePointRange (and indirectly - pointRange)
            /// </summary>
            private void GetXRange(IList<TimeSpan> xValues, IndexRange pointRange, IRange visiblePointRange, out double minValue, out double maxValue)
            {
                double minVisibleX = TimeSpanToDouble(xValues[pointRange.Min]);
                double maxVisibleX = TimeSpanToDouble(xValues[pointRange.Max]);
                minValue = minVisibleX;
                maxValue = maxVisibleX;
                // An IndexRange holds indices rather than X-values, so it cannot supply X bounds
                // and is ignored.
                if (visiblePointRange != null && !(visiblePointRange is IndexRange))
                {
                    minValue = visiblePointRange.Min.ToDouble();
                    maxValue = visiblePointRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans the points starting at <paramref name="index"/> while their X-value does not exceed <paramref name="maxX"/>,
            /// and finds the minimum and maximum Y-values with their indices. The scan stops early when a point's NaN state
            /// differs from the NaN state of the first point.
            /// </summary>
            /// <param name="xValues">Pointer to the first X-value to check</param>
            /// <param name="yValues">Pointer to the first Y-value to check</param>
            /// <param name="index">Index of the first point</param>
            /// <param name="count">Maximum number of points to scan</param>
            /// <param name="maxX">Largest X-value to include</param>
            /// <param name="minY">Resulting minimum Y-value</param>
            /// <param name="maxY">Resulting maximum Y-value</param>
            /// <param name="minIndex">Resulting index of the minimum Y-value</param>
            /// <param name="maxIndex">Resulting index of the maximum Y-value</param>
            /// <param name="pointCount">Resulting number of scanned points</param>
            /// <returns>true if the scanned Y-values are not NaN, otherwise false</returns>
            private static unsafe bool ScanMinMaxIndices(TimeSpan* xValues, ulong* yValues, int index, int count, double maxX, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointCount)
            {
                // The first point seeds the minimum and maximum, so a single-point scan reports it
                // as both.
                pointCount = 0;
                minIndex = maxIndex = index;
                // Reads the first element before the loop, so the pointers must address at least
                // one valid element.
                double x = TimeSpanToDouble(*xValues);
                double y = UnsignedToDouble(*yValues);
                minY = maxY = y;
                bool isNan = false;
                bool hasMore = true;

                // Stops at the first X beyond maxX. Data is assumed sorted by X, or later in-range
                // points are skipped.
                while (x <= maxX && hasMore)
                {
                    bool yIsNaN = double.IsNaN(y);
                    // The first point fixes whether this run is NaN or non-NaN. Later points must
                    // match it.
                    if (pointCount == 0)
                    {
                        isNan = yIsNaN;
                    }
                    else if (isNan != yIsNaN)
                    {
                        // A change in NaN state ends the run, so NaN gaps and real values are
                        // never mixed in one bucket.
                        break;
                    }

                    // Using <= and >= lets ties move the index to the latest equal point.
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
                    pointCount++;
                    // Stops after count points. The pointers advance only when another read is
                    // allowed, so memory past count is never touched.
                    hasMore = pointCount < count;
                    if (hasMore)
                    {
                        xValues = xValues + 1;
                        yValues = yValues + 1;
                        x = TimeSpanToDouble(*xValues);
                        y = UnsignedToDouble(*yValues);
                    }
                }
                // Reports whether the run was real values, so the caller can tell a NaN run from a
                // run of real values.
                return (isNan == false);
            }

            /// <summary>
            /// Converts incoming <see cref="TimeSpan"/> type to <see cref="double"/>
            /// </summary>
            /// <param name="value">Value to convert.</param>
            /// <returns>Converted data-type structure</returns>
            private static double TimeSpanToDouble(TimeSpan value)
            {
                // Ticks are whole 100-nanosecond units. One second maps to 10000000.
                return value.Ticks;
            }

            /// <summary>
            /// Converts incoming <see cref="ulong"/> type to <see cref="double"/>
            /// </summary>
            /// <param name="value">Value to convert.</param>
            /// <returns>Converted data-type structure</returns>
            private static double UnsignedToDouble(ulong value)
            {
                // Values above 2^53 lose precision in the implicit conversion to double.
                return value;
            }
        }

        /// <summary>
        /// Implementation of <see cref="PointResamplerBase{TX,TY}"/> for <see cref="TimeSpan"/> and <see cref="short"/> Value Types
        /// </summary>
        private partial class TimeSpanInt16Resampler : PointResamplerBase<TimeSpan, short>
        {
            /// <summary>
            /// Clears the output first so every path, including the early return, starts from an
            /// empty series.
            /// </summary>
            public sealed override void Execute(IList<TimeSpan> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // The argument false is passed through to Clear unchanged.
                pointSeries.Clear(false);
                // When resampling is not needed, the points in pointRange are copied unchanged.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                // Auto is resolved to a concrete mode from the data's shape before dispatch.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        // Category data is plotted by index, which is evenly spaced by definition,
                        // so plain MinMax applies.
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        if (resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        else
                        {
                            // Sorted but uneven X needs buckets by X-value rather than by point
                            // count.
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        }
                    }
                    else
                    {
                        // Unsorted data cannot be bucketed by X, so all points are copied.
                        resamplingMode = ResamplingMode.None;
                    }
                }
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        {
                            // The final argument false keeps both extremes per interval.
                            ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        }
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        {
                            ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        }
                    case ResamplingMode.Max:
                        {
                            ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }
                    case ResamplingMode.MinOrMax:
                        {
                            // The argument true selects the MinOrMax variant of the same routine.
                            ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        }
                    case ResamplingMode.Min:
                        {
                            ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }
                    case ResamplingMode.Mid:
                        {
                            ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }
                    case ResamplingMode.None:
                        {
                            // Copies with category handling forced off, unlike the early-return
                            // copy above.
                            CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                            break;
                        }
                }
            }

            /// <summary>
            /// Resamples the specified yValues by taking the maximum Y-value of each interval,
            /// where the number of points per interval is derived from 2 * viewport width.
            /// </summary>
            private void ResampleMax(IList<TimeSpan> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Requires dataCount >= 2 * viewportWidth, or intervalCount is 0 and the capacity
                // division throws.
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int dataCount = maxIndex - minIndex + 1;
                int factor = 2 * viewportWidth;
                int intervalCount = dataCount / factor; // number of data points in each interval
                var capacity = dataCount / intervalCount; // number of intervals
                pointSeries.Capacity = capacity;

                // Starts at double.MinValue so any short value replaces it on the first point of
                // an interval.
                double max = double.MinValue;
                int currentMaxIndex = -1;

                var castYValues = yValues.ToUncheckedList();

                int count = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double value = castYValues[i];
                    // Because of >=, a tie keeps the latest index.
                    if (value >= max)
                    {
                        currentMaxIndex = i;
                        max = value;
                    }

                    // Only full intervals produce a point. A trailing remainder shorter than
                    // intervalCount is dropped.
                    if (++count < intervalCount)
                    {
                        continue;
                    }

                    // X is taken at the interval's last index, while the stored index points at
                    // the maximum.
                    double x = isCategoryData ? i : ConvertTimeSpanToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, currentMaxIndex, x, max);
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Resamples the specified yValues by taking the minimum Y-value of each interval,
            /// where the number of points per interval is derived from 2 * viewport width.
            /// </summary>
            private void ResampleMin(IList<TimeSpan> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Uses the same interval arithmetic and precondition as ResampleMax.
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int dataCount = maxIndex - minIndex + 1;
                int factor = 2 * viewportWidth;
                int intervalCount = dataCount / factor; // number of data points in each interval
                var capacity = dataCount / intervalCount; // number of intervals
                pointSeries.Capacity = capacity;

                double min = double.MaxValue;
                int currentMinIndex = -1;

                var castYValues = yValues.ToUncheckedList();

                int count = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double value = castYValues[i];
                    // Because of <=, a tie keeps the latest index.
                    if (value <= min)
                    {
                        min = value;
                        currentMinIndex = i;
                    }

                    if (++count < intervalCount)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : ConvertTimeSpanToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, currentMinIndex, x, min);
                    min = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Resamples the specified yValues by taking the mid value between minimum and maximum of each interval,
            /// where the number of points per interval is derived from 2 * viewport width.
            /// </summary>
            private void ResampleMid(IList<TimeSpan> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Uses the same interval arithmetic and precondition as ResampleMax.
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int dataCount = maxIndex - minIndex + 1;
                int factor = 2 * viewportWidth;
                int intervalCount = dataCount / factor; // number of data points in each interval
                var capacity = dataCount / intervalCount; // number of intervals
                pointSeries.Capacity = capacity;

                double max, min;
                min = double.MaxValue;
                max = double.MinValue;

                var castYValues = yValues.ToUncheckedList();

                int count = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double value = castYValues[i];
                    min = (min < value) ? min : value;
                    max = (max > value) ? max : value;

                    if (++count < intervalCount)
                    {
                        continue;
                    }

                    double x = isCategoryData ? i : ConvertTimeSpanToDouble(xValues[i]);
                    // Midpoint of the extremes. For example, -4 and 10 give 3.
                    var y = 0.5 * (max + min);
                    // The stored index is the interval's last index.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, y);
                    min = double.MaxValue;
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Returns resampled point series, based on amount of appropriate viewport capacity (Width / Height) and dataIndexRange
            /// </summary>
            /// <param name="xValues">The xValues array</param>
            /// <param name="yValues">the yValues Array</param>
            /// <param name="pointRange">Maximum and minimum values of the range</param>
            /// <param name="viewportWidth">Capacity of destination point series for resampling process</param>
            /// <param name="isCategoryData">If the value is a category series, the specified values will be interpreted as indicies. xValues are ignored in this case</param>
            /// <param name="visiblePointRange">The range of x-values that are visible and thus should be resampled</param>
            /// <param name="pointSeries">Point series to store resampled points</param>
            private IPointSeries ResampleMinMaxUneven(IList<TimeSpan> xValues, IList<short> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visiblePointRange, IPointSeries pointSeries)
            {
                // get visible range values
                double minVisibleX, maxVisibleX;
                // Resolves the X bounds of the visible window before reducing.
                GetIndexedXRange(xValues, pointRange, visiblePointRange, out minVisibleX, out maxVisibleX);

                // Reserves two points per pixel column plus one. For example, a width of 800
                // reserves 1601 points.
                pointSeries.Capacity = viewportWidth * 2 + 1;
                ReducePointsUneven(xValues, yValues, pointSeries, pointRange.Min, pointRange.Max, minVisibleX, maxVisibleX, viewportWidth, isCategoryData);
                return pointSeries;
            }
        }
    }
}
