/*
 * Reduces DateTime-keyed series with double or float y values to a bounded number of points and
 * writes the result into a caller-supplied point series. Each Execute clears that series and adds
 * every point in the range unchanged when PointResamplerBase.ShouldResample declines. Otherwise it
 * turns Auto into a concrete mode from the category, sorted and evenly spaced flags, then hands
 * off to one per-mode routine. The Max, Min and Mid routines split the index range into buckets of
 * dataCount / (2 * viewportWidth) points and emit one point per full bucket. In that point, x is
 * the tick count of the bucket's last sample, or its index for category data.
 */
using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class DateTimeDoublePointResampler : PointResamplerBase<DateTime, double>
        {
            public sealed override void Execute(IList<DateTime> xValues, IList<double> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Both the early-return path and the resampling path run after this, so points
                // never pile up across repeated calls to Execute.
                pointSeries.Clear(false);

                // If resampling is not required, add all points unchanged
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    AddUnchecked(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // If ResamplingMode unspecified, try to guess the best one based on params
                if (ResamplingMode.Auto == resamplingMode)
                {
                    // Fallback to MinMax for Category Data
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    // For sorted data, resample with MinMax or MinMaxWithUnevenSpacing, depending on IsEvenlySpacedData
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }
                // Under Auto, unsorted non-category data resolves to None and is added without any
                // reduction.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        AddMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // This is the only mode that also takes the visible range, which
                        // ResampleMinMaxUneven uses to set its x bounds.
                        ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        AddMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // Category data reaching this case through Auto has already been mapped to
                        // MinMax, so None is only hit by sorted-flag-false data or an explicit
                        // request.
                        AddUnchecked(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }
            /// <summary>
            /// Emits the largest y of each full bucket, tagged with that sample's index but with x
            /// from the bucket's last sample.
            /// </summary>
            private void ResampleMax(IList<DateTime> xValues, IList<double> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = indexRange.Min,
                    max = indexRange.Max;
                int stride, count, dataCount = max - min + 1;
                // With indices 0..9999 and viewportWidth 500, dataCount is 10000, stride 1000 and
                // count 10, so each bucket holds 10 samples and the capacity is 1000.
                stride = 2 * viewportWidth;
                count = dataCount / stride;
                int resampleCount = dataCount / count;
                pointSeries.Capacity = resampleCount;
                // ys is indexed with absolute positions from min to max, not offsets from min.
                double[] ys = yValues.ToUncheckedList();
                int maxIndex = -1;
                // double.MinValue is the most negative finite double, so the first real sample in
                // a bucket always replaces it.
                double maxValue = double.MinValue;
                int bucketSize = 0;
                int i = min;
                while (i <= max)
                {
                    double y = ys[i];
                    // Because the test uses <=, the last of several equal maxima wins. A NaN never
                    // compares true, so it is never picked.
                    if (maxValue <= y)
                    {
                        maxIndex = i;
                        maxValue = y;
                    }
                    // Samples after the last full bucket, dataCount % count of them, add no point.
                    if (++bucketSize >= count)
                    {
                        // x comes from i, the bucket's final sample, while the point's index is
                        // maxIndex, so the two can refer to different samples.
                        double? xVal = isCategoryData ? (double?)i : ToTicks(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xVal.Value, maxValue);
                        // maxIndex is not reset here. It is overwritten by the next bucket's first
                        // non-NaN sample.
                        maxValue = double.MinValue;
                        bucketSize = 0;
                    }
                    i++;
                }
            }
            /// <summary>
            /// Mirrors ResampleMax but keeps each bucket's smallest y, using the same bucket size,
            /// capacity and x choice.
            /// </summary>
            private void ResampleMin(IList<DateTime> xValues, IList<double> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = indexRange.Min,
                    max = indexRange.Max;
                int stride, count, dataCount = max - min + 1;
                stride = 2 * viewportWidth;
                count = dataCount / stride;
                int resampleCount = dataCount / count;
                pointSeries.Capacity = resampleCount;
                double[] ys = yValues.ToUncheckedList();
                int minIndex = -1;
                double minValue = double.MaxValue;
                int bucketSize = 0;
                int i = min;
                while (i <= max)
                {
                    double y = ys[i];
                    // With >=, the last of several equal minima supplies minIndex.
                    if (minValue >= y)
                    {
                        minIndex = i;
                        minValue = y;
                    }
                    if (++bucketSize >= count)
                    {
                        double? xVal = isCategoryData ? (double?)i : ToTicks(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xVal.Value, minValue);
                        minValue = double.MaxValue;
                        bucketSize = 0;
                    }
                    i++;
                }
            }
            /// <summary>
            /// Emits one point per full bucket whose y is the midpoint of that bucket's range. Both
            /// index and x come from the bucket's last sample.
            /// </summary>
            private void ResampleMid(IList<DateTime> xValues, IList<double> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = indexRange.Min,
                    max = indexRange.Max;
                int stride, count, dataCount = max - min + 1;
                stride = 2 * viewportWidth;
                count = dataCount / stride;
                int resampleCount = dataCount / count;
                pointSeries.Capacity = resampleCount;
                double[] ys = yValues.ToUncheckedList();
                double curMin = double.MaxValue,
                       curMax = double.MinValue;
                int bucketSize = 0;
                int i = min;
                while (i <= max)
                {
                    var y = ys[i];
                    // A NaN sample fails the < and > tests, so the ternaries keep y and NaN
                    // replaces the running extreme.
                    curMin = curMin < y ? curMin : y;
                    curMax = curMax > y ? curMax : y;
                    if (++bucketSize >= count)
                    {
                        double? xVal = isCategoryData ? (double?)i : ToTicks(xValues[i]);
                        // For bucket values 2, 8, 5 the point gets y = 0.5 * (8 + 2) = 5, placed
                        // at the third sample's index and x.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xVal.Value, 0.5 * (curMax + curMin));
                        curMin = double.MaxValue;
                        curMax = double.MinValue;
                        bucketSize = 0;
                    }
                    i++;
                }
            }

            /// <summary>
            /// Sizes the series for 2 * viewportWidth + 1 points, works out x bounds, and passes
            /// the index range and bounds to AddMinMaxWithUnevenSpacingUnchecked, which fills the
            /// series.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<DateTime> xValues, IList<double> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                int max = indexRange.Max,
                    min = indexRange.Min,
                    stride = viewportWidth * 2 + 1;
                // start and end are tick-scale x values, not indices.
                GetViewportBounds(xValues, indexRange, visibleRange, out double start, out double end);
                pointSeries.Capacity = stride;
                AddMinMaxWithUnevenSpacingUnchecked(xValues, yValues, pointSeries, min, max, start, end, viewportWidth, isCategoryData);
                return pointSeries;
            }
            /// <summary>
            /// Gives x bounds in ticks, taken from the first and last samples of the index range
            /// unless a usable visible range overrides them.
            /// </summary>
            private void GetViewportBounds(IList<DateTime> xValues, IndexRange indexRange, IRange visibleRange, out double visibleMin, out double visibleMax)
            {
                double min = ToTicks(xValues[indexRange.Min]);
                double max = ToTicks(xValues[indexRange.Max]);
                visibleMin = min;
                visibleMax = max;
                // An IndexRange holds positions, as pointRange does here, so its Min and Max can't
                // serve as x bounds; the data's own first and last ticks are kept instead.
                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }
                // The visible range's Min and Max replace both bounds, even when they lie outside
                // the data.
                visibleMin = visibleRange.Min.ToDouble();
                visibleMax = visibleRange.Max.ToDouble();
            }
            /// <summary>
            /// Scans forward from the element at start, counting it in pointCount, until x passes
            /// visibleMax, count samples are consumed, or a sample's NaN state differs from the
            /// first one's. It reports the run's min and max and their absolute indices. Both
            /// pointers must address the element at start and remain valid for count elements.
            /// </summary>
            private static unsafe bool FindMinMaxIndices(DateTime* pDateTime, double* pDouble, int start, int count, double visibleMax, out double min, out double max, out int minIndex, out int maxIndex, out int pointCount)
            {
                pointCount = 0;
                minIndex = maxIndex = start;
                // The first element is read before any check, so count must be at least 1.
                double x = ToTicks(*pDateTime);
                double y = ToDoubleValue(*pDouble);
                max = min = y;
                bool isNanConsistent = false;
                bool hasMore = true;
                // If the first x already exceeds visibleMax, the loop never runs: pointCount stays
                // 0, both indices equal start, and the method returns true.
                while (x <= visibleMax & hasMore)
                {
                    bool isNanCurrent = double.IsNaN(y);
                    // The first sample fixes whether this run is a NaN run or a non-NaN run.
                    if (pointCount == 0)
                    {
                        isNanConsistent = isNanCurrent;
                    }
                    else if (isNanConsistent != isNanCurrent)
                    {
                        // The differing sample is not consumed, so pointCount and start point at
                        // it for the next run.
                        break;
                    }
                    // With y values 3, 1, NaN, the run takes 3 and 1, stops at NaN with pointCount
                    // 2, and reports min 1 and max 3. In a NaN run these tests stay false, so min
                    // and max remain NaN at index start.
                    if (y <= min)
                    {
                        minIndex = start;
                        min = y;
                    }
                    if (y >= max)
                    {
                        maxIndex = start;
                        max = y;
                    }
                    ++start;
                    ++pointCount;
                    // The next pair is read only while samples remain, so the pointers never step
                    // past count elements.
                    hasMore = pointCount < count;
                    if (hasMore)
                    {
                        x = ToTicks(*(++pDateTime));
                        y = ToDoubleValue(*(++pDouble));
                    }
                }
                // True means the run held real values; false means every sample in it was NaN.
                return !isNanConsistent;
            }
            /// <summary>
            /// A tick is 100 nanoseconds, so x values from here are on a tick scale rather than
            /// seconds or days.
            /// </summary>
            private static double ToTicks(DateTime value)
            {
                return value.Ticks;
            }
            /// <summary>
            /// Returns a double y value unchanged, letting the scan above read y with the same
            /// shape it uses for x.
            /// </summary>
            private static double ToDoubleValue(double value)
            {
                return value;
            }
        }

        private partial class DateTimeFloatPointResampler : PointResamplerBase<DateTime, float>
        {
            /// <summary>
            /// Follows the same flow as the double resampler, except MinMaxWithUnevenSpacing goes
            /// to ResampleWithRange and Min goes to ResampleMinMax.
            /// </summary>
            public sealed override void Execute(IList<DateTime> xValues, IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // If resampling is not required, add all points unchanged
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    AddUnchecked(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // If ResamplingMode unspecified, try to guess the best one based on params
                if (ResamplingMode.Auto == resamplingMode)
                {
                    // Fallback to MinMax for Category Data
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    // For sorted data, resample with MinMax or MinMaxWithUnevenSpacing, depending on IsEvenlySpacedData
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        AddMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleWithRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        AddMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        // Min mode is routed to ResampleMinMax here, not to a dedicated Min
                        // routine as in the double resampler.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        AddUnchecked(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Same bucketing as the double version. Each float y is widened to double before
            /// comparison and output.
            /// </summary>
            private void ResampleMax(IList<DateTime> xValues, IList<float> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int min = indexRange.Min,
                    max = indexRange.Max;
                int stride, count, dataCount = max - min + 1;
                stride = 2 * viewportWidth;
                count = dataCount / stride;
                int resampleCount = dataCount / count;
                pointSeries.Capacity = resampleCount;
                float[] ys = yValues.ToUncheckedList();
                int maxIndex = -1;
                double maxValue = double.MinValue;
                int bucketSize = 0;
                int i = min;
                while (i <= max)
                {
                    // Widening a float to double is exact, so the emitted maximum equals the
                    // stored float.
                    double y = ys[i];
                    if (maxValue <= y)
                    {
                        maxIndex = i;
                        maxValue = y;
                    }
                    if (++bucketSize >= count)
                    {
                        double? xVal = isCategoryData ? (double?)i : ToTicks(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xVal.Value, maxValue);
                        maxValue = double.MinValue;
                        bucketSize = 0;
                    }
                    i++;
                }
            }
        }
    }
}
