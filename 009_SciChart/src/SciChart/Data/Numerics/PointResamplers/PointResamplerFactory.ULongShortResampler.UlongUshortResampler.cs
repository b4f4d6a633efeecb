/*
 * Resamples chart points whose X values are ulong and whose Y values are short or ushort, as two
 * private nested resamplers inside PointResamplerFactory. Execute clears the output series, copies
 * points unchanged when ShouldResample declines, resolves Auto to a concrete mode from the
 * category, sorted and even-spacing flags, then dispatches. The Max, Min and Mid modes cut the
 * index range into fixed-size sections and emit one point per full section. The uneven min/max
 * path first fixes an X window with GetXBounds and then hands off to ResampleMinMaxInRange.
 * TryFindMinMax is a pointer-based helper that scans one run of points up to an X limit.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    /// <summary>
    /// Provides the ability to resample points using a specified <see cref="ResamplingMode"/>
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
#region Uint64/Short

        private partial class ULongShortResampler : PointResamplerBase<ulong, short>
        {
            /// <summary>
            /// Reserves room for at most two points per viewport pixel plus one (viewportWidth 500
            /// gives 1001) before delegating the min/max reduction over the X window, and returns
            /// the same series object it was given.
            /// </summary>
            private IPointSeries ResampleWithViewport(IList<ulong> xValues, IList<short> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetXBounds(xValues, indexRange, visibleRange, out xMin, out xMax);

                var indexMax = indexRange.Max;
                var indexMin = indexRange.Min;
                var maxPointCount = viewportWidth * 2 + 1;
                pointSeries.Capacity = maxPointCount;

                this.ResampleMinMaxInRange(xValues, yValues, pointSeries, indexMin, indexMax, xMin, xMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// The X window defaults to the X values at both ends of the index range, converted to
            /// double.
            /// </summary>
            private void GetXBounds(IList<ulong> xValues, IndexRange indexRange, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = UlongToDouble(xValues[indexRange.Min]);
                xMax = UlongToDouble(xValues[indexRange.Max]);

                // A visible range that is itself an IndexRange holds indices rather than X data,
                // so only a non-null data range replaces the defaults.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans from the given pointers in step with start, stopping when X exceeds xEnd, when
            /// count points are consumed, or when a Y value's NaN-ness differs from the first
            /// point's; reports the extremes, their absolute indices and how many points it
            /// consumed.
            /// </summary>
            private static unsafe bool TryFindMinMax(ulong* xValues, short* yValues, int start, int count, double xEnd,
                out double min, out double max, out int minIndex, out int maxIndex, out int processed)
            {
                processed = 0;
                // The first point is read before the loop, so if its X already exceeds xEnd the
                // method returns with processed 0, min and max equal to that Y, and both indices
                // equal to start.
                minIndex = maxIndex = start;
                var xValue = UlongToDouble(*xValues);
                var yValue = ShortToDouble(*yValues);
                min = max = yValue;
                var isNaN = false;
                var canContinue = true;

                while (xValue <= xEnd && canContinue)
                {
                    var yIsNaN = double.IsNaN(yValue);
                    // The first point decides whether this run is a NaN run or a value run; a
                    // change ends the run so that gaps and data are never mixed in one result.
                    if (processed == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

                    // Using <= and >= lets a later equal value take over, so ties report the last
                    // occurrence; for Y 3, 1, 1 minIndex ends on the second 1.
                    if (yValue <= min)
                    {
                        minIndex = start;
                        min = yValue;
                    }

                    if (yValue >= max)
                    {
                        maxIndex = start;
                        max = yValue;
                    }

                    start++;
                    processed++;
                    // The next X and Y are read only while fewer than count points are consumed,
                    // so the pointers never step past the count-th element.
                    canContinue = processed < count;
                    if (canContinue)
                    {
                        xValue = UlongToDouble(*++xValues);
                        yValue = ShortToDouble(*++yValues);
                    }
                }

                // True means the run held real values; false means it was a run of NaN points.
                return !isNaN;
            }

            /// <summary>
            /// Plain implicit conversion; ulong values above 2^53 round to the nearest
            /// representable double.
            /// </summary>
            private static double UlongToDouble(ulong i)
            {
                return i;
            }

            private static double ShortToDouble(short i)
            {
                return i;
            }
        }
#endregion

#region Uint64/UShort

        private partial class UlongUshortResampler : PointResamplerBase<ulong,ushort>
        {
            /// <summary>
            /// Entry point: the output series is always cleared first, then filled either by a
            /// plain copy or by the resolved resampling mode.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var indexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                // When no resampling is needed the points in the range are copied across as they
                // are, keeping the category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    this.TransferPoints(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category data or evenly spaced sorted data, None for
                // unsorted data, and MinMaxWithUnevenSpacing for sorted, unevenly spaced data.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    resamplingMode = resamplingParams.IsCategoryData ? ResamplingMode.MinMax
                                   : !resamplingParams.IsSortedData ? ResamplingMode.None
                                   : resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax
                                   : ResamplingMode.MinMaxWithUnevenSpacing;
                }
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        this.ResampleMinMax(xValues, yValues, indexRange, viewportWidth,
                                              resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        this.ResampleMinMaxUneven(xValues, yValues,  indexRange, viewportWidth, 
                                                     resamplingParams.IsCategoryData, resamplingParams.VisibleRange, 
                                                     pointSeries);
                        break;
                    case ResamplingMode.Max:
                        this.ResampleMax(xValues, yValues,  indexRange, viewportWidth,
                                         resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        this.ResampleMinMax(xValues, yValues,  indexRange, viewportWidth,
                                            resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        this.ResampleMin(xValues,  yValues, indexRange, viewportWidth,
                                         resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        this.ResampleMid(xValues, yValues, indexRange, viewportWidth,
                                         resamplingParams.IsCategoryData, pointSeries);
                        break;

                    // Unlike the early copy above, this path passes false for the category flag.
                    case ResamplingMode.None:
                        this.TransferPoints(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }

            private void ResampleMax(IList<ulong> xValues, IList<ushort> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // The range is inclusive, so indices 0..9999 give 10000 points; with viewportWidth
                // 1000 the filter width is 2000, integer division gives sections of 5 points, and
                // 2000 points are expected.
                var bufferSize = indexRange.Max - indexRange.Min + 1;
                var filterWidth = 2 * viewportWidth;

                var sectionSize = bufferSize / filterWidth;
                var maxPointCount = bufferSize / sectionSize;

                pointSeries.Capacity = maxPointCount;

                var yValList = yValues.ToUncheckedList();
                var maximum = Double.MinValue;
                double nextMax;
                var actualIndexOfMaximum = -1;
                var count = 0;

                for (var i = indexRange.Min; i <= indexRange.Max; i++)
                {
                    nextMax = yValList[i];
                    // The negated comparison lets equal values replace the current maximum, so
                    // ties keep the latest index; resetting to Double.MinValue makes the first
                    // value of each section always win.
                    if (!(maximum > nextMax))
                    {
                        maximum = nextMax;
                        actualIndexOfMaximum = i;
                    }
                    
                    // A point is emitted only when a section fills up, so a trailing group shorter
                    // than sectionSize adds nothing (10003 points in sections of 5 give 2000
                    // points and drop the last 3).
                    if (++count < sectionSize) continue;
                    // X is taken from the last sample of the section, or its index for category
                    // data, while the point's index refers to the sample that held the maximum.
                    var plotIndex = isCategoryData ? i : UlongToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, actualIndexOfMaximum, plotIndex, maximum);

                    // Only the running value is reset; the stored index is overwritten by the
                    // section's first sample on the next pass.
                    maximum = Double.MinValue;
                    count = 0;
                }
            }

            private void ResampleMin(IList<ulong> xValues, IList<ushort> yValues, IndexRange indexRange, 
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var bufferSize = indexRange.Max - indexRange.Min + 1;

                var filterWidth = 2 * viewportWidth;
                var sectionSize = bufferSize / filterWidth;
                var maxPointCount = bufferSize / sectionSize;
                pointSeries.Capacity = maxPointCount;

                var yValList = yValues.ToUncheckedList();
                var minimum = Double.MaxValue;
                var actualIndexOfMinimum = -1;
                var count = 0;
                for (var i = indexRange.Min; i <= indexRange.Max; i++)
                {
                    var nextMin = yValList[i];
                    // As in ResampleMax, the negated test makes ties keep the latest index.
                    if (!(minimum < nextMin))
                    {
                        minimum = nextMin;
                        actualIndexOfMinimum = i;
                    }

                    if (++count < sectionSize) continue;
                    var plotIndex = isCategoryData ? i : UlongToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, actualIndexOfMinimum, plotIndex, minimum);

                    minimum = Double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Resample to a middle point, because min/max may just show outliers
            /// </summary>
            private void ResampleMid(IList<ulong> xValues, IList<ushort> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var bufferSize = indexRange.Max - indexRange.Min + 1;
                var filterWidth = 2 * viewportWidth;
                var sectionSize = bufferSize / filterWidth;

                var maxPointCount = bufferSize / sectionSize;
                pointSeries.Capacity = maxPointCount;

                var yValList = yValues.ToUncheckedList();
                var minimum = Double.MaxValue;
                var maximum = Double.MinValue;
                var count = 0;
                for (var i = indexRange.Min; i <= indexRange.Max; i++)
                {
                    var next = yValList[i];

                    // Tracks both extremes of the current section so their midpoint can be emitted
                    // when it fills.
                    minimum = minimum < next ? minimum : next;
                    maximum = maximum > next ? maximum : next;

                    if (++count < sectionSize) continue;
                    var plotIndex = isCategoryData ? i : UlongToDouble(xValues[i]);

                    // The Y is the midpoint of the section's range, not its average: values 2, 8,
                    // 5 give 0.5 * (8 + 2) = 5, and the point's index and X are those of the
                    // section's last sample.
                    PointSeriesExtensions.AddPoint(pointSeries, i, plotIndex, 0.5 * (maximum + minimum));

                    // Both extremes are reset so that the first value of the next section sets
                    // them.
                    minimum = Double.MaxValue;
                    maximum = Double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Same flow as the short resampler's viewport path: fix the X window, reserve 2 *
            /// viewportWidth + 1 slots, and delegate the min/max reduction over that window.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<ulong> xValues,  IList<ushort> yValues,  IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IRange visibleRange,  IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetXBounds(xValues, indexRange, visibleRange, out xMin, out xMax);

                var indexMax = indexRange.Max;
                var indexMin = indexRange.Min;
                var maxPointCount = viewportWidth * 2 + 1;
                pointSeries.Capacity = maxPointCount;

                this.ResampleMinMaxInRange(xValues, yValues, pointSeries, indexMin, indexMax, xMin, xMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            private void GetXBounds(IList<ulong> xValues, IndexRange indexRange, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = UlongToDouble(xValues[indexRange.Min]);
                xMax = UlongToDouble(xValues[indexRange.Max]);

                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same scan as the short version, with ushort Y values read through the pointer and
            /// widened to double.
            /// </summary>
            private static unsafe bool TryFindMinMax(ulong* xValues, ushort* yValues, int start, int count, double xEnd,
                out double min, out double max, out int minIndex, out int maxIndex, out int processed)
            {
                processed = 0;
                minIndex = maxIndex = start;
                var xValue = UlongToDouble(*xValues);
                var yValue = UshortToDouble(*yValues);
                min = max = yValue;
                var isNaN = false;
                var canContinue = true;

                while (xValue <= xEnd && canContinue)
                {
                    var yIsNaN = double.IsNaN(yValue);
                    if (processed == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

                    // Ties again move the index to the later equal value.
                    if (yValue <= min)
                    {
                        minIndex = start;
                        min = yValue;
                    }

                    if (yValue >= max)
                    {
                        maxIndex = start;
                        max = yValue;
                    }

                    start++;
                    processed++;
                    canContinue = processed < count;
                    if (canContinue)
                    {
                        xValue = UlongToDouble(*++xValues);
                        yValue = UshortToDouble(*++yValues);
                    }
                }

                return !isNaN;
            }

            private static double UlongToDouble(ulong i)
            {
                return i;
            }

            private static double UshortToDouble(ushort i)
            {
                return i;
            }
        }
#endregion
    }
}
