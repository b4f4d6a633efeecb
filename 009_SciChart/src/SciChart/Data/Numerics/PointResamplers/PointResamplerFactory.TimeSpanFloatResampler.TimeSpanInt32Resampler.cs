/*
 * Partial nested resamplers inside PointResamplerFactory reduce a visible index range of TimeSpan
 * X values, paired with float or int Y values, to about two output points per viewport pixel.
 * Execute on the Int32 resampler clears the output and decides whether to resample at all. It then
 * resolves Auto into a concrete mode and dispatches to one bucket routine. Max, Min and Mid
 * routines share one piece of sizing arithmetic, and each full bucket adds one point through
 * PointSeriesExtensions.AddPoint. X is written in TimeSpan ticks, or as the sample index for
 * category data. The bounded path works out X bounds before handing off, and TryComputeRange is
 * the pointer-level scan over one run of samples.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 618

namespace SciChart.Data.Numerics.PointResamplers
{
    using Core.Extensions;
    using Model;
    using Extensions;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class TimeSpanFloatResampler : PointResamplerBase<TimeSpan, float>
        {
            /// <summary>
            /// Adds one point per bucket of consecutive samples, holding the largest Y and the
            /// index where it occurred, with X taken from the bucket's last sample.
            /// </summary>
            private void ResampleMax(IList<TimeSpan> xValues, IList<float> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeEnd = range.Max;
                var rangeMin = range.Min;
                var count = rangeEnd - rangeMin + 1;
                var resampleSize = 2 * viewportWidth;
                // Bucket size is the count divided by twice the viewport width, using integer
                // division. Example: range 0..9999 and width 500 give count 10000, resampleSize
                // 1000, buckets of 10 samples and a capacity of 1000 points.
                var resampleSizeTmp = count / resampleSize;
                var resampleVisibleSamples = count / resampleSizeTmp;

                pointSeries.Capacity = resampleVisibleSamples;

                // The seed is below any finite float, so the first sample of every bucket replaces
                // it, and that also resets maxIndex.
                double max = double.MinValue;
                int maxIndex = -1;
                // The array is indexed by the absolute position i, not by the offset from
                // rangeMin.
                float[] chartYData = yValues.ToUncheckedList();
                int pIndex = 0;

                for (var i = rangeMin; i <= rangeEnd; ++i)
                {
                    double resampledY = chartYData[i];

                    // The negated test moves maxIndex to the later sample on ties. A NaN also
                    // replaces max, and since comparisons with NaN are false, the next sample then
                    // replaces that NaN.
                    if (!(max > resampledY))
                    {
                        maxIndex = i;
                        max = resampledY;
                    }

                    // Only full buckets add a point. Example: count 10005 with buckets of 10
                    // leaves the last 5 samples without output.
                    if (++pIndex >= resampleSizeTmp)
                    {
                        // Category data plots at the sample index; otherwise X is the bucket's
                        // last TimeSpan, converted to ticks.
                        var xDoubleValue = isCategoryData ? i : TimeSpanToDouble(xValues[i]);

                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xDoubleValue, max);
                        max = double.MinValue;
                        pIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Same bucket layout as ResampleMax, but it keeps the smallest Y and its index.
            /// </summary>
            private void ResampleMin(IList<TimeSpan> xValues, IList<float> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeEnd = range.Max;
                var rangeMin = range.Min;
                var count = rangeEnd - rangeMin + 1;
                var resampleSize = 2 * viewportWidth;
                var resampleSizeTmp = count / resampleSize;
                var resampleVisibleSamples = count / resampleSizeTmp;

                pointSeries.Capacity = resampleVisibleSamples;

                double min = double.MaxValue;
                int minIndex = -1;
                float[] chartYData = yValues.ToUncheckedList();
                int pIndex = 0;

                for (var i = rangeMin; i <= rangeEnd; ++i)
                {
                    double resampledY = chartYData[i];

                    // Ties and NaN samples replace the current minimum, in the same way as the
                    // negated test in ResampleMax.
                    if (!(min < resampledY))
                    {
                        min = resampledY;
                        minIndex = i;
                    }

                    if (++pIndex >= resampleSizeTmp)
                    {
                        var xDoubleValue = isCategoryData ? i : TimeSpanToDouble(xValues[i]);

                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xDoubleValue, min);
                        min = double.MaxValue;
                        pIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Adds the midpoint of each bucket's minimum and maximum at the bucket's last index.
            /// Example: bucket values 2, 8 and 5 give 0.5 * (8 + 2) = 5, placed at the index of the
            /// 5.
            /// </summary>
            private void ResampleMinMax(IList<TimeSpan> xValues, IList<float> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeEnd = range.Max;
                var rangeMin = range.Min;
                var count = rangeEnd - rangeMin + 1;
                var resampleSize = 2 * viewportWidth;
                var resampleSizeTmp = count / resampleSize;
                var resampleVisibleSamples = count / resampleSizeTmp;

                pointSeries.Capacity = resampleVisibleSamples;

                double min = double.MaxValue, max = double.MinValue;
                float[] chartYData = yValues.ToUncheckedList();
                int pIndex = 0;

                for (var i = rangeMin; i <= rangeEnd; ++i)
                {
                    double resampledY = chartYData[i];

                    min = min < resampledY ? min : resampledY;
                    max = max > resampledY ? max : resampledY;

                    if (++pIndex >= resampleSizeTmp)
                    {
                        var xDoubleValue = isCategoryData ? i : TimeSpanToDouble(xValues[i]);

                        // Both extremes are reset after each point, so buckets never share values.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xDoubleValue, 0.5 * (max + min));
                        min = double.MaxValue;
                        max = double.MinValue;
                        pIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Returns the same pointSeries instance it was given, after filling it through
            /// ResampleRange over the absolute index range.
            /// </summary>
            private IPointSeries ResampleWithBounds(IList<TimeSpan> xValues, IList<float> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double viewportRangeMin, viewportRangeMax;
                // The bounds are in ticks, or in the visible range's own double units when a
                // data-valued range is supplied.
                GetAxisBounds(xValues, range, visibleRange, out viewportRangeMin, out viewportRangeMax);

                var rangeEnd = range.Max;
                var rangeMin = range.Min;

                // Two points per pixel plus one. Example: width 500 gives a capacity of 1001.
                pointSeries.Capacity = viewportWidth * 2 + 1;

                ResampleRange(xValues, yValues, pointSeries, rangeMin, rangeEnd, viewportRangeMin, viewportRangeMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            private void GetAxisBounds(IList<TimeSpan> xValues, IndexRange range, IRange visibleRange, out double viewportRangeMin, out double viewportRangeMax)
            {
                // The default bounds are the first and last X of the index range, in ticks.
                viewportRangeMin = TimeSpanToDouble(xValues[range.Min]);
                viewportRangeMax = TimeSpanToDouble(xValues[range.Max]);

                // An IndexRange holds indices rather than X values, so the data extent above is
                // kept; the same applies when no range is given.
                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }

                viewportRangeMin = visibleRange.Min.ToDouble();
                viewportRangeMax = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Scans forward from the given pointers and stops at the first X beyond xLimit, after
            /// count samples, or where the run switches between NaN and non-NaN Y. It reports the
            /// extremes, their absolute indices and how many samples it consumed.
            /// </summary>
            private static unsafe bool TryComputeRange(TimeSpan* xPtr, float* yPtr, int index, int count, double xLimit, out double min, out double max, out int minIndex, out int maxIndex, out int processed)
            {
                processed = 0;
                // Both indices start at the first sample, so they stay valid even if the loop
                // never runs.
                maxIndex = minIndex = index;

                // The first element is read before count is checked, so the pointers must
                // reference at least one sample.
                double x = TimeSpanToDouble(*xPtr);
                double y = FloatToDouble(*yPtr);

                max = min = y;

                bool isNaNRun = false;
                bool hasMore = true;

                // If the first X already exceeds xLimit, the loop is skipped, processed stays 0,
                // and the method returns true with min and max equal to the first Y.
                while (x <= xLimit && hasMore)
                {
                    bool isNaN = double.IsNaN(y);

                    // The first sample decides whether this is a NaN run. The first sample of the
                    // other kind ends the scan without being counted, so the next call starts from
                    // it.
                    if (processed == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // The <= and >= tests send ties to the later index. In a NaN run both tests
                    // are false, so the extremes and their indices stay at the first sample.
                    if (y <= min)
                    {
                        minIndex = index;
                        min = y;
                    }

                    if (y >= max)
                    {
                        maxIndex = index;
                        max = y;
                    }

                    index++;
                    processed++;
                    hasMore = processed < count;

                    // Pointers move only while samples remain, so at most count elements are read.
                    if (hasMore)
                    {
                        x = TimeSpanToDouble(*(++xPtr));
                        y = FloatToDouble(*(++yPtr));
                    }
                }

                // True marks a run of real values; false means min and max are NaN and processed
                // covers a gap.
                return !isNaNRun;
            }

            /// <summary>
            /// Ticks are 100-nanosecond units. Example: one second becomes 10,000,000.
            /// </summary>
            private static double TimeSpanToDouble(TimeSpan value)
            {
                return value.Ticks;
            }

            private static double FloatToDouble(float value)
            {
                return value;
            }
        }

        private partial class TimeSpanInt32Resampler : PointResamplerBase<TimeSpan, int>
        {
            /// <summary>
            /// Chooses the resampling mode and dispatches to one routine, writing every result into
            /// pointSeries.
            /// </summary>
            public sealed override void Execute(IList<TimeSpan> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means each call rebuilds the output rather than appending to
                // earlier results.
                pointSeries.Clear(false);

                // When ShouldResample declines, all points in the range pass through and the
                // requested mode is ignored.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidth))
                {
                    ResampleNone(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);

                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Auto becomes MinMax for category data. For other data it becomes MinMax when
                    // the data is sorted and evenly spaced, MinMaxWithUnevenSpacing when it is
                    // sorted but uneven, and None when it is unsorted.
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
                        {
                            if (resamplingParams.IsEvenlySpacedData)
                            {
                                resamplingMode = ResamplingMode.MinMax;
                            }
                            else
                            {
                                resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                            }
                        }
                        else resamplingMode = ResamplingMode.None;
                    }
                    else resamplingMode = ResamplingMode.MinMax;
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax call the same routine and differ only in this final
                        // flag.
                        ResampleMinMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // This is the only branch that receives the visible range.
                        ResampleIndexed(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // This branch passes false for isCategoryData, whereas the early
                        // pass-through above passes the real flag.
                        ResampleNone(xValues, yValues, range, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        // Should really be unreachable, because this mode should have converted to a particular mode above
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// Int32 version of the float ResampleMax, with the same bucket sizing, tie handling
            /// and dropping of the partial trailing bucket.
            /// </summary>
            private void ResampleMax(IList<TimeSpan> xValues, IList<int> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeEnd = range.Max;
                var rangeMin = range.Min;
                var count = rangeEnd - rangeMin + 1;
                var resampleSize = 2 * viewportWidth;
                var resampleSizeTmp = count / resampleSize;
                var resampleVisibleSamples = count / resampleSizeTmp;

                pointSeries.Capacity = resampleVisibleSamples;

                double max = double.MinValue;
                int maxIndex = -1;
                int[] chartYData = yValues.ToUncheckedList();
                int pIndex = 0;

                for (var i = rangeMin; i <= rangeEnd; ++i)
                {
                    // Widening int to double is exact for every Int32 value.
                    double resampledY = chartYData[i];

                    if (!(max > resampledY))
                    {
                        maxIndex = i;
                        max = resampledY;
                    }

                    if (++pIndex >= resampleSizeTmp)
                    {
                        var xDoubleValue = isCategoryData ? i : TimeSpanToDouble(xValues[i]);

                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xDoubleValue, max);
                        max = double.MinValue;
                        pIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Int32 version of the float ResampleMin: it keeps the smallest Y per bucket, and
            /// later samples win ties.
            /// </summary>
            private void ResampleMin(IList<TimeSpan> xValues, IList<int> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeEnd = range.Max;
                var rangeMin = range.Min;
                var count = rangeEnd - rangeMin + 1;
                var resampleSize = 2 * viewportWidth;
                var resampleSizeTmp = count / resampleSize;
                var resampleVisibleSamples = count / resampleSizeTmp;

                pointSeries.Capacity = resampleVisibleSamples;

                double min = double.MaxValue;
                int minIndex = -1;
                int[] chartYData = yValues.ToUncheckedList();
                int pIndex = 0;

                for (var i = rangeMin; i <= rangeEnd; ++i)
                {
                    double resampledY = chartYData[i];

                    if (!(min < resampledY))
                    {
                        min = resampledY;
                        minIndex = i;
                    }

                    if (++pIndex >= resampleSizeTmp)
                    {
                        var xDoubleValue = isCategoryData ? i : TimeSpanToDouble(xValues[i]);

                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xDoubleValue, min);
                        min = double.MaxValue;
                        pIndex = 0;
                    }
                }
            }

            /// <summary>
            /// Adds the midpoint of each bucket's extremes at the bucket's last index. Example: a
            /// bucket of 3, 10 and 7 gives 6.5.
            /// </summary>
            private void ResampleMid(IList<TimeSpan> xValues, IList<int> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeEnd = range.Max;
                var rangeMin = range.Min;
                var count = rangeEnd - rangeMin + 1;
                var resampleSize = 2 * viewportWidth;
                var resampleSizeTmp = count / resampleSize;
                var resampleVisibleSamples = count / resampleSizeTmp;

                pointSeries.Capacity = resampleVisibleSamples;

                double min = double.MaxValue, max = double.MinValue;
                int[] chartYData = yValues.ToUncheckedList();
                int pIndex = 0;

                for (var i = rangeMin; i <= rangeEnd; ++i)
                {
                    double resampledY = chartYData[i];

                    min = min < resampledY ? min : resampledY;
                    max = max > resampledY ? max : resampledY;

                    if (++pIndex >= resampleSizeTmp)
                    {
                        var xDoubleValue = isCategoryData ? i : TimeSpanToDouble(xValues[i]);

                        // The sum is taken in double, so adding two large int extremes cannot
                        // overflow.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xDoubleValue, 0.5 * (max + min));
                        min = double.MaxValue;
                        max = double.MinValue;
                        pIndex = 0;
                    }
                }
            }
        }
    }
}
