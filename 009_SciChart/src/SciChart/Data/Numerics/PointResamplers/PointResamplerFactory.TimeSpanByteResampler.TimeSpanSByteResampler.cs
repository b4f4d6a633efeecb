/*
 * Reduces series with TimeSpan x values and byte or sbyte y values to fewer points in an
 * IPointSeries, for drawing at a given viewport width. Execute on the sbyte resampler picks a
 * resampling mode, resolving Auto from the category, sorted and evenly-spaced flags, and sends the
 * work to one routine. The Min, Max and Mid routines split the point range into buckets of gap =
 * count / (2 * maxWidth) consecutive points and add one point for each full bucket.
 * ResampleWithinRange takes x bounds from GetViewportBounds and hands them to ResampleBins;
 * ScanForExtremes walks raw pointers to find the lowest and highest y over a run bounded by an x
 * limit. Each routine sets the series Capacity before adding, and no state is shared between calls
 * apart from the series passed in.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;
    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region PointResamplerBase implementations

        private unsafe partial class TimeSpanByteResampler : PointResamplerBase<TimeSpan, byte>
        {
            /// <summary>
            /// Adds one point per full bucket, with y set to the midpoint of the bucket's lowest
            /// and highest value and both index and x taken from the bucket's last point. For
            /// example, a bucket holding y values 3, 9 and 5 yields (3 + 9) / 2 = 6.
            /// </summary>
            private void ResampleMid(
                IList<TimeSpan> xValues,
                IList<byte> yValues,
                IndexRange pointRange,
                int maxWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                var pmin = pointRange.Min;
                var pmax = pointRange.Max;

                int width = 2 * maxWidth;
                // Number of points per bucket. For example, pmin 0, pmax 999 and maxWidth 100 give
                // width 200, gap 1000 / 200 = 5 and vpCount 200. The range must hold at least
                // width points; otherwise gap is 0 and the next line's integer division throws.
                int gap = (pmax - pmin + 1) / width;
                int vpCount = (pmax - pmin + 1) / gap;

                int modCounter = 0;

                int i = pmin;
                // These start values are replaced by the first value of every bucket, because
                // every byte is below double.MaxValue and above double.MinValue.
                double currentMin = double.MaxValue;
                byte[] yArray = yValues.ToUncheckedList();

                // vpCount is the number of full buckets, which is exactly how many points the loop
                // adds.
                pointSeries.Capacity = vpCount;

                double currentMax = double.MinValue;
                while (i <= pmax)
                {
                    double val = yArray[i];

                    if (currentMin > val)
                    {
                        currentMin = val;
                    }

                    if (currentMax <= val)
                    {
                        currentMax = val;
                    }

                    // The bucket stays open until gap points have been seen. Points after the last
                    // full bucket never reach AddPoint: 1003 points with gap 5 leave the final 3
                    // points out.
                    if (++modCounter < gap)
                    {
                        i++;
                        continue;
                    }

                    // In category mode x is the data index itself; otherwise it is the tick count
                    // of the bucket's last point.
                    double xVal = isCategoryData ? i : TicksToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, xVal, (currentMin + currentMax) / 2);
                    // Both values are reset so the next bucket's extremes do not carry over from
                    // this one.
                    currentMin = double.MaxValue;
                    currentMax = double.MinValue;

                    modCounter = 0;
                    i++;
                }
            }

            /// <summary>
            /// Follows the same bucket walk as ResampleMid but keeps each bucket's minimum. The
            /// &gt;= test lets a later equal value win, so the stored index is the last occurrence
            /// of the minimum within the bucket.
            /// </summary>
            private void ResampleMin(
                IList<TimeSpan> xValues,
                IList<byte> yValues,
                IndexRange pointRange,
                int maxWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int pmin = pointRange.Min;
                int pmax = pointRange.Max;

                int width = 2 * maxWidth;   // 2 data points per viewport point
                int gap = (pmax - pmin + 1) / width;
                int vpCount = (pmax - pmin + 1) / gap;

                int modCounter = 0;

                int i = pmin;
                int currentMinVpIndex = -1;
                double currentMin = double.MaxValue;
                byte[] yArray = yValues.ToUncheckedList();

                pointSeries.Capacity = vpCount;

                while (i <= pmax)
                {
                    double val = yArray[i];

                    if (currentMin >= val)
                    {
                        currentMin = val;
                        currentMinVpIndex = i;
                    }

                    if (++modCounter < gap)
                    {
                        i++;
                        continue;
                    }

                    double xVal = isCategoryData ? i : TicksToDouble(xValues[i]);
                    // The index is where the minimum was found, while x comes from the bucket's
                    // last point, so the two can refer to different points.
                    PointSeriesExtensions.AddPoint(pointSeries, currentMinVpIndex, xVal, currentMin);

                    currentMin = double.MaxValue;
                    modCounter = 0;
                    i++;
                }
            }

            /// <summary>
            /// Mirrors ResampleMin for the maximum. With the &lt;= test, ties go to the later
            /// index, so the stored index is the last occurrence of the maximum in the bucket.
            /// </summary>
            private void ResampleMax(
                IList<TimeSpan> xValues,
                IList<byte> yValues,
                IndexRange pointRange,
                int maxWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int pmin = pointRange.Min;
                int pmax = pointRange.Max;

                int width = 2 * maxWidth;   // 2 data points per viewport point
                int gap = (pmax - pmin + 1) / width;
                int vpCount = (pmax - pmin + 1) / gap;

                int modCounter = 0;

                int i = pmin;
                int currentMaxVpIndex = -1;
                double currentMax = double.MinValue;
                byte[] yArray = yValues.ToUncheckedList();

                pointSeries.Capacity = vpCount;

                while (i <= pmax)
                {
                    double val = yArray[i];

                    if (currentMax <= val)
                    {
                        currentMax = val;
                        currentMaxVpIndex = i;
                    }

                    if (++modCounter < gap)
                    {
                        i++;
                        continue;
                    }

                    double xVal = isCategoryData ? i : TicksToDouble(xValues[i]);
                    // As in ResampleMin, the index marks the extreme while x marks the end of the
                    // bucket.
                    PointSeriesExtensions.AddPoint(pointSeries, currentMaxVpIndex, xVal, currentMax);

                    currentMax = double.MinValue;

                    modCounter = 0;
                    i++;
                }
            }

            /// <summary>
            /// Computes the x bounds, reserves room in the series and lets ResampleBins fill it. It
            /// returns the same series instance it received.
            /// </summary>
            private IPointSeries ResampleWithinRange(
                IList<TimeSpan> xValues,
                IList<byte> yValues,
                IndexRange indexRange,
                int maxWidth,
                bool isCategoryData,
                IRange xVisibleRange,
                IPointSeries pointSeries)
            {
                double xLower, xUpper;
                GetViewportBounds(xValues, indexRange, xVisibleRange, out xLower, out xUpper);

                var pmax = indexRange.Max;
                var pmin = indexRange.Min;

                // Reserves two points per pixel plus one; for example, maxWidth 100 reserves 201.
                int width = maxWidth * 2 + 1;

                pointSeries.Capacity = width;

                ResampleBins(xValues, yValues, pointSeries, pmin, pmax, xLower, xUpper, maxWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// By default the bounds are the tick values of the first and last x in the index
            /// range. A visible range replaces them, except when it is itself an IndexRange, whose
            /// Min and Max are indices rather than x values.
            /// </summary>
            private void GetViewportBounds(
                IList<TimeSpan> xValues,
                IndexRange indexRange,
                IRange xVisibleRange,
                out double xLower,
                out double xUpper)
            {
                xLower = TicksToDouble(xValues[indexRange.Min]);
                xUpper = TicksToDouble(xValues[indexRange.Max]);

                if (xVisibleRange != null && !(xVisibleRange is IndexRange))
                {
                    xLower = xVisibleRange.Min.ToDouble();
                    xUpper = xVisibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks from index while x stays at or below xEnd and fewer than count points have
            /// been read, tracking the lowest and highest y and their indices. For example, x ticks
            /// 10, 20, 30, 40 with y 5, 2, 7, 2 and xEnd 30 stop after 3 points, giving minY 2 at
            /// index + 1, maxY 7 at index + 2 and processed 3.
            /// </summary>
            private static bool ScanForExtremes(
                TimeSpan* xPtr,
                byte* yPtr,
                int index,
                int count,
                double xEnd,
                out double minY,
                out double maxY,
                out int minIndex,
                out int maxIndex,
                out int processed)
            {
                processed = 0;
                // Both out values are filled before the loop, so if the first x already exceeds
                // xEnd the caller still gets the first point's index and values, with processed
                // left at 0.
                maxIndex = minIndex = index;

                double xVal = TicksToDouble(*xPtr);
                double yVal = ByteToDouble(*yPtr);
                maxY = minY = yVal;

                bool isNaNRun = false;
                bool hasMore = true;

                while (hasMore && xVal <= xEnd)
                {
                    bool isNaN = double.IsNaN(yVal);

                    // The first point fixes whether the run is NaN or numeric. The scan stops at
                    // the first point of the other kind, so a run never mixes NaN with numbers.
                    if (processed == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= makes ties move the indices to the later point.
                    if (yVal <= minY)
                    {
                        minIndex = index;
                        minY = yVal;
                    }

                    if (yVal >= maxY)
                    {
                        maxIndex = index;
                        maxY = yVal;
                    }

                    index++;
                    processed++;
                    hasMore = processed < count;

                    // Pointers advance only while more points remain, so nothing past count is
                    // read. The caller must pass count of at least 1, because the first point is
                    // read before any check.
                    if (hasMore)
                    {
                        xVal = TicksToDouble(*(++xPtr));
                        yVal = ByteToDouble(*(++yPtr));
                    }
                }

                // Returns true when the run was numeric and false when it was all NaN.
                return !isNaNRun;
            }

            /// <summary>
            /// X values are handled as raw tick counts, so x arithmetic here is in ticks; for
            /// example, 1.5 seconds becomes 15,000,000.
            /// </summary>
            private static double TicksToDouble(TimeSpan value)
            {
                return value.Ticks;
            }

            private static double ByteToDouble(byte value)
            {
                return value;
            }
        }

        private unsafe partial class TimeSpanSByteResampler : PointResamplerBase<TimeSpan, sbyte>
        {
            /// <summary>
            /// Clears the series, then either copies the range unchanged or resamples it with the
            /// chosen mode.
            /// </summary>
            public sealed override void Execute(IList<TimeSpan> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, 
            ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // When PointResamplerBase.ShouldResample returns false, the points are copied with
                // the category flag from resamplingParams and no resampling takes place.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    Copy(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category data, None for unsorted data, MinMax for
                // sorted, evenly spaced data, and MinMaxWithUnevenSpacing for sorted data that is
                // not evenly spaced.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // choose reasonable defaults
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

                // No default branch exists, so a mode not listed here leaves the series empty
                // after the earlier Clear.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleSeries(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    // MinOrMax shares the MinMax routine and differs only in the final argument,
                    // true here and false for MinMax.
                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    // Mid is handled by ResampleColumn, not by a bucket-midpoint routine in this
                    // class.
                    case ResamplingMode.Mid:
                        ResampleColumn(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        Copy(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Uses the same bucket walk as the byte ResampleMin, including ties going to the later
            /// index. Every sbyte from -128 to 127 converts exactly to double, and x is converted
            /// by TimeSpanToDouble.
            /// </summary>
            private void ResampleMin(
                IList<TimeSpan> xValues,
                IList<sbyte> yValues,
                IndexRange pointRange,
                int maxWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int pmin = pointRange.Min;
                int pmax = pointRange.Max;

                int width = 2 * maxWidth;   // 2 data points per viewport point
                int gap = (pmax - pmin + 1) / width;
                // gap must be at least 1, so the range needs at least 2 * maxWidth points;
                // otherwise this division throws.
                int vpCount = (pmax - pmin + 1) / gap;

                int modCounter = 0;

                int i = pmin;
                int currentMinVpIndex = -1;
                double currentMin = double.MaxValue;
                sbyte[] yArray = yValues.ToUncheckedList();

                pointSeries.Capacity = vpCount;

                // Only full buckets emit a point; a trailing remainder smaller than gap is left
                // out.
                while (i <= pmax)
                {
                    double val = yArray[i];

                    if (currentMin >= val)
                    {
                        currentMin = val;
                        currentMinVpIndex = i;
                    }

                    if (++modCounter < gap)
                    {
                        i++;
                        continue;
                    }

                    double xVal = isCategoryData ? i : TimeSpanToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, currentMinVpIndex, xVal, currentMin);

                    currentMin = double.MaxValue;
                    modCounter = 0;
                    i++;
                }
            }

            /// <summary>
            /// Uses the same bucket walk as the byte ResampleMax: the highest value wins, and ties
            /// go to the later index.
            /// </summary>
            private void ResampleMax(
                IList<TimeSpan> xValues,
                IList<sbyte> yValues,
                IndexRange pointRange,
                int maxWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int pmin = pointRange.Min;
                int pmax = pointRange.Max;

                int width = 2 * maxWidth;   // 2 data points per viewport point
                int gap = (pmax - pmin + 1) / width;
                int vpCount = (pmax - pmin + 1) / gap;

                int modCounter = 0;

                int i = pmin;
                int currentMaxVpIndex = -1;
                double currentMax = double.MinValue;
                sbyte[] yArray = yValues.ToUncheckedList();

                pointSeries.Capacity = vpCount;

                while (i <= pmax)
                {
                    double val = yArray[i];

                    if (currentMax <= val)
                    {
                        currentMax = val;
                        currentMaxVpIndex = i;
                    }

                    if (++modCounter < gap)
                    {
                        i++;
                        continue;
                    }

                    // The index points at the maximum, but x belongs to the last point of the
                    // bucket.
                    double xVal = isCategoryData ? i : TimeSpanToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, currentMaxVpIndex, xVal, currentMax);

                    currentMax = double.MinValue;
                    
                    modCounter = 0;
                    i++;
                }
            }
        }

        #endregion
    }
}
