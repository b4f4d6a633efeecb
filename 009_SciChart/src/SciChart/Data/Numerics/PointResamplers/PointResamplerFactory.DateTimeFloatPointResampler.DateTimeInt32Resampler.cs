/*
 * Reduces a span of DateTime-keyed points to roughly two output points per unit of interval, for
 * float and int y values, writing the result into a caller-supplied IPointSeries after setting its
 * Capacity. Execute in the int resampler resolves Auto mode from the category, sorted and
 * evenly-spaced flags, then dispatches to a group reducer or to shared base helpers. Each group
 * reducer splits pointRange into runs of numPoints/(2*interval) consecutive points and emits one
 * point per full run: its minimum, its maximum, or the midpoint of its range. The uneven-spacing
 * paths first work out x limits, then pass them to SingleToDoubleFilter with 2*interval+1 slots
 * reserved. ScanValidRange walks raw pointers to measure one run of points that share NaN-ness, up
 * to an x limit.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using JetBrains.Annotations;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
#pragma warning disable 618
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class DateTimeFloatPointResampler : PointResamplerBase<DateTime, float>
        {
            /// <summary>
            /// Emits, for each full group of consecutive points, the smallest y and its index, so
            /// it keeps the group minimum only. It needs at least 2*interval points; otherwise
            /// groupSize is 0 and the integer division for outCapacity throws. Example: 10000
            /// points with interval 500 give groupSize 10 and capacity 1000. With 10005 points, the
            /// last 5 form a partial group that adds nothing.
            /// </summary>
            private void ResampleMinMax([NotNull] IList<DateTime> xValues, [NotNull] IList<float> yValues, [NotNull] IndexRange pointRange, int interval, bool isCategory,
                [NotNull] IPointSeries pointSeries)
            {
                var end = pointRange.Max;

                var start = pointRange.Min;
                var numPoints = end - start + 1;
                var doubleInterval = 2 * interval;
                var groupSize = numPoints / doubleInterval;
                var outCapacity = numPoints / groupSize;
                pointSeries.Capacity = outCapacity;
                double min = double.MaxValue;
                int minIndex = -1;
                var flatPoints = yValues.ToUncheckedList();
                int count = 0;

                for (int i = start; i <= end; i++)
                {
                    double nextValue = flatPoints[i];
                    // The test is negated so that a NaN replaces min, because every comparison
                    // with NaN is false. Equal values move minIndex to the later index. The next
                    // number then replaces a NaN min again, since NaN < x is false.
                    if (!(min < nextValue))
                    {
                        min = nextValue;
                        minIndex = i;
                    }

                    if (++count < groupSize)
                        continue;

                    // X comes from the group's last index i, not from minIndex; in category mode
                    // the index itself is the x value.
                    double xValue = isCategory ? i : ToTicks(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, min);
                    // Only min and count reset. minIndex is overwritten by the first value of the
                    // next group, because any value passes the test against double.MaxValue.
                    min = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Emits one point per full group at the group's last index, with y half-way between
            /// the group's smallest and largest value: the group 3, 7, 5 gives 5. Group sizing and
            /// the partial-group rule match ResampleMinMax.
            /// </summary>
            private void ResampleMid([NotNull] IList<DateTime> xValues, [NotNull] IList<float> yValues, [NotNull] IndexRange pointRange, int interval, bool isCategory,
                [NotNull] IPointSeries pointSeries)
            {
                var end = pointRange.Max; 
                
                var start = pointRange.Min;
                var numPoints = end - start + 1;
                var doubleInterval = 2 * interval;
                var groupSize = numPoints / doubleInterval;
                var outCapacity = numPoints / groupSize;
                pointSeries.Capacity = outCapacity;

                double min = double.MaxValue;
                double max = double.MinValue;
                
                var flatPoints = yValues.ToUncheckedList();
                int count = 0;

                for (var i = start; i <= end; i++)
                {
                    double nextValue = flatPoints[i];
                    // A NaN input sets min and max to NaN, and the next value replaces them
                    // because comparisons with NaN are false. A NaN as the last value of a group
                    // therefore makes that point's y NaN.
                    min = min < nextValue ? min : nextValue;
                    max = max > nextValue ? max : nextValue;

                    if (++count < groupSize)
                        continue;

                    double xValue = isCategory ? i : ToTicks(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (max + min));
                    
                    min = double.MaxValue;
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Takes x limits from GetRange and reserves 2*interval+1 output slots before handing
            /// the whole index range to SingleToDoubleFilter. It returns the same output instance
            /// it was given.
            /// </summary>
            private IPointSeries ResampleWithRange([NotNull] IList<DateTime> xValues, [NotNull] IList<float> yValues, [NotNull] IndexRange pointRange, int interval,
                bool isCategoryData, IRange viewportRange, IPointSeries output)
            {
                double min;
                double max;
                GetRange(xValues, pointRange, viewportRange, out min, out max);
                int end = pointRange.Max;
                int start = pointRange.Min;
                int outCapacity = interval*2 + 1;
                output.Capacity = outCapacity;

                SingleToDoubleFilter(xValues, yValues, output, start, end, min, max, interval, isCategoryData);

                return output;
            }

            /// <summary>
            /// The x limits default to the ticks of the first and last x in pointRange. A non-null
            /// viewport range replaces them unless it is an IndexRange, whose bounds are point
            /// positions, as in pointRange, rather than x values.
            /// </summary>
            private void GetRange([NotNull] IList<DateTime> xValues, [NotNull] IndexRange pointRange, [CanBeNull] IRange viewportRange, out double min, out double max)
            {
                min = ToTicks(xValues[pointRange.Min]);
                max = ToTicks(xValues[pointRange.Max]);
                if (viewportRange != null && viewportRange is IndexRange == false)
                {
                    min = viewportRange.Min.ToDouble();
                    max = viewportRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks the raw arrays from the pointers' current positions, consuming at most count
            /// points while x stays at or below maxXValue. It stops before the first point whose
            /// NaN-ness differs from the first point's. It reports the y extremes with indices
            /// counted from start, the number consumed in outCount, and true when the run held
            /// numbers rather than NaN. The first x and y are read unconditionally, so both
            /// pointers must address at least one element.
            /// </summary>
            private static unsafe bool ScanValidRange(DateTime* xValues, float* yValues, int start, int count, double maxXValue, out double min, out double max, 
                out int xMinIndex, out int xMaxIndex, out int outCount)
            {
                outCount = 0;
                double xVal = ToTicks(*xValues); 
                double yVal = ToDouble(*yValues);
                bool lastValueWasNan = false;
                max = min = yVal;
                int index = xMaxIndex = xMinIndex = start;

                bool hasMore = true;
                
                // If the first x already exceeds maxXValue, the loop never runs: outCount stays 0,
                // min and max hold the first y, and the method returns true.
                while (xVal <= maxXValue && hasMore)
                {
                    bool isNan = Double.IsNaN(yVal);
                    if (outCount == 0)
                    {
                        lastValueWasNan = isNan;
                    }
                    else if (lastValueWasNan != isNan)
                    {
                        break;
                    }

                    // Because the tests use <= and >=, ties move the index to the later point. In
                    // a NaN run both tests fail, so min and max stay NaN and both indices stay at
                    // start.
                    if (yVal <= min) 
                    {
                        xMinIndex = index;
                        min = yVal;
                    }

                    if (yVal >= max)  
                    {
                        xMaxIndex = index;
                        max = yVal;
                    }

                    index++;
                    outCount++;
                    hasMore = outCount < count;

                    // Pointers advance only while points remain, so no element past count is read.
                    if (hasMore)
                    {
                        xVal = ToTicks(*++xValues);
                        yVal = ToDouble(*++yValues);
                    }
                }
                
                return !lastValueWasNan;
            }

            /// <summary>
            /// Ticks are 100 ns units. Present-day counts exceed 2^53, so the double holds them
            /// only to a multiple of 128 ticks.
            /// </summary>
            private static double ToTicks(DateTime dateTime)
            {
                return dateTime.Ticks;
            }

            private static double ToDouble(float value)
            {
                return value;
            }
        }

        private partial class DateTimeInt32Resampler : PointResamplerBase<DateTime, int>
        {
            #region protected overrides

            /// <summary>
            /// Gets the most optimal <see cref="ResamplingMode"/> from the current parameters and selects evenly spaces points
            /// </summary>
            public sealed override void Execute(IList<DateTime> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                // The viewport width in pixels serves as interval for every group reducer below,
                // giving about two points per pixel: 1,000,000 points over 800 pixels gives groups
                // of 625 and 1600 output points.
                var range = resamplingParams.PointRange;
                var viewportWidthInPixels = resamplingParams.ViewportWidth;

                // The series is cleared first, so a mode that reaches the empty default case
                // leaves it empty.
                pointSeries.Clear(false);

                // When ShouldResample declines, FindEvenlySpacedPoints picks the points using the
                // category flag, and mode resolution is skipped.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidthInPixels))
                {
                    FindEvenlySpacedPoints(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves in this order: category data gives MinMax; unsorted data gives
                // None; evenly spaced sorted data gives MinMax; other sorted data gives
                // MinMaxWithUnevenSpacing.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        if (resamplingParams.IsSortedData == false)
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
                }

                switch (resamplingMode)
                {
                    // MinMax and MinOrMax share FindExtremes and differ only in its final flag.
                    case ResamplingMode.MinMax:
                        FindExtremes(xValues, yValues, range, viewportWidthInPixels, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this path uses the visible range, as x limits for the filter.
                        ResampleUnevenInt(xValues, yValues, range, viewportWidthInPixels,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxInt(xValues, yValues, range, viewportWidthInPixels, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        FindExtremes(xValues, yValues, range, viewportWidthInPixels, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinInt(xValues, yValues, range, viewportWidthInPixels, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidInt(xValues, yValues, range, viewportWidthInPixels, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    // None passes false as the category flag whatever IsCategoryData holds.
                    case ResamplingMode.None:
                        FindEvenlySpacedPoints(xValues, yValues, range, false, pointSeries);
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Emits the largest value and its index for each full group of numPoints/(2*interval)
            /// points; int values convert exactly to double. It needs at least 2*interval points so
            /// that groupSize is nonzero, and a trailing partial group adds no point.
            /// </summary>
            private void ResampleMaxInt([NotNull] IList<DateTime> xValues, [NotNull] IList<int> yValues, [NotNull] IndexRange pointRange, int interval, bool isCategory,
                [NotNull] IPointSeries pointSeries)
            {
                var end = pointRange.Max;

                var start = pointRange.Min;
                var numPoints = end - start + 1;
                var doubleInterval = 2*interval;
                var groupSize = numPoints/doubleInterval;
                var outCapacity = (numPoints/groupSize);
                pointSeries.Capacity = outCapacity;
                double max = double.MinValue;
                int maxIndex = -1;
                var flatPoints = yValues.ToUncheckedList();
                int count = 0;
                for (int i = start; i <= end; i++)
                {
                    double nextValue = flatPoints[i];
                    // The negated test lets equal values move maxIndex to the later index. Any int
                    // beats double.MinValue, so the first point of each group resets maxIndex.
                    if (!(max > nextValue))
                    {
                        maxIndex = i;
                        max = nextValue;
                    }

                    if (++count < groupSize)
                        continue;

                    // X is taken at the group's last index i, or is i itself for category data,
                    // while the stored index is maxIndex.
                    double xValue = isCategory ? i : DateTimeToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xValue, max);
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMaxInt, keeping each full group's smallest value; ties choose the
            /// later index, and a trailing partial group adds nothing.
            /// </summary>
            private void ResampleMinInt([NotNull] IList<DateTime> xValues, [NotNull] IList<int> yValues, [NotNull] IndexRange pointRange, int interval, bool isCategory,
                [NotNull] IPointSeries pointSeries)
            {
                var end = pointRange.Max;

                var start = pointRange.Min;
                var numPoints = end - start + 1;
                var doubleInterval = 2 * interval;
                var groupSize = numPoints / doubleInterval;
                var outCapacity = numPoints / groupSize;
                pointSeries.Capacity = outCapacity;
                double min = double.MaxValue;
                int minIndex = -1;
                var flatPoints = yValues.ToUncheckedList();
                int count = 0;
                for (int i = start; i <= end; i++)
                {
                    double nextValue = flatPoints[i];
                    if (!(min < nextValue))
                    {
                        min = nextValue;
                        minIndex = i;
                    }

                    if (++count < groupSize)
                        continue;

                    double xValue = isCategory ? i : DateTimeToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, min);
                    min = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Emits a point at each full group's last index, with y at the centre of that group's
            /// range: the values 2, 9, 4 give 5.5.
            /// </summary>
            private void ResampleMidInt([NotNull] IList<DateTime> xValues, [NotNull] IList<int> yValues, [NotNull] IndexRange pointRange, int interval, bool isCategory,
                [NotNull] IPointSeries pointSeries)
            {
                var end = pointRange.Max;

                var start = pointRange.Min;
                var numPoints = end - start + 1;
                var doubleInterval = 2*interval;
                var groupSize = numPoints/doubleInterval;
                var outCapacity = (numPoints/groupSize);
                pointSeries.Capacity = outCapacity;
                double min = double.MaxValue;
                double max = double.MinValue;
                var flatPoints = yValues.ToUncheckedList();
                double y;
                int count = 0;

                for (var i = start; i <= end; i++)
                {
                    double nextValue = flatPoints[i];
                    min = min < nextValue ? min : nextValue;
                    max = max > nextValue ? max : nextValue;

                    if (++count < groupSize)
                        continue;

                    double xValue = isCategory ? i : DateTimeToDouble(xValues[i]);

                    y = 0.5*(max + min); 
                    PointSeriesExtensions.AddPoint(pointSeries, i, xValue, y);
                    min = double.MaxValue;
                    max = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Works like ResampleWithRange for int values: it takes x limits from GetRangeInt,
            /// reserves 2*interval+1 slots, filters the whole pointRange into output, and returns
            /// output.
            /// </summary>
            private IPointSeries ResampleUnevenInt([NotNull] IList<DateTime> xValues, [NotNull] IList<int> yValues, [NotNull] IndexRange pointRange, int interval, bool isCategoryData,
                [NotNull] IRange visibleRange, IPointSeries output)
            {
                double min;
                double max;
                GetRangeInt(xValues, pointRange, visibleRange, out min, out max);
                int end = pointRange.Max;
                int start = pointRange.Min;
                int outCapacity = interval*2 + 1;
                output.Capacity = outCapacity;

                SingleToDoubleFilter(xValues, yValues, output, start, end, min, max, interval, isCategoryData);

                return output;
            }

            /// <summary>
            /// The bounds default to the converted first and last x of pointRange. A non-null
            /// visible range that is not an IndexRange overrides them.
            /// </summary>
            private void GetRangeInt([NotNull] IList<DateTime> valueStorage, [NotNull] IndexRange pointRange, [CanBeNull] IRange visibleRange, out double min, out double max)
            {
                min = DateTimeToDouble(valueStorage[pointRange.Min]);
                max = DateTimeToDouble(valueStorage[pointRange.Max]);
                if (visibleRange != null && visibleRange is IndexRange == false)
                {
                    min = visibleRange.Min.ToDouble();
                    max = visibleRange.Max.ToDouble();
                }
            }
            #endregion
        }
    }
#pragma warning restore 618
}
