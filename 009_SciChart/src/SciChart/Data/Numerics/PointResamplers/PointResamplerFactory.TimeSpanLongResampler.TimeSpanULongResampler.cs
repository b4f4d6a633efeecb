/*
 * Reduces series with TimeSpan X values and long or ulong Y values to a smaller set of points
 * sized to the viewport width, writing the result into the IPointSeries passed in. Each Execute
 * clears that output, keeps every point when resampling is not needed, and otherwise turns Auto
 * into a concrete mode from the category, sorted and even-spacing flags. It then hands off to one
 * routine per mode. The bucketed routines walk the index range in fixed-size groups and emit one
 * point per group. The emitted X is either the sample index (category data) or a tick count
 * converted to double.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;
    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    /// <summary>
    /// Provides a factory for type-safe PointResampler instances
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class TimeSpanLongResampler : PointResamplerBase<TimeSpan, long>
        {
            /// <summary>
            /// Resolves the resampling mode and fills pointSeries. The output series is the only
            /// state the routines share, and each routine adds to it and sets its Capacity.
            /// </summary>
            public sealed override void Execute(IList<TimeSpan> xValues, IList<long> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var indexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // Clearing first means every branch below starts from an empty series. A mode that
                // no case handles leaves the series empty.
                pointSeries.Clear(false);

                // When ShouldResample says no, every point in the range is copied straight across,
                // whatever mode was requested.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    CreateNoResampling(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Only Auto is rewritten here; every other mode passes through unchanged to the
                // dispatch below.
                switch (resamplingMode)
                {
                    case ResamplingMode.Auto:
                        // Category data is treated as evenly spaced by index, so min/max bucketing
                        // is used whatever the X values are.
                        if (resamplingParams.IsCategoryData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                            break;
                        }

                        var isSorted = resamplingParams.IsSortedData;
                        // Unsorted X values cannot be split into X buckets, so Auto falls back to
                        // no resampling.
                        if (!isSorted)
                        {
                            resamplingMode = ResamplingMode.None;
                            break;
                        }
                        if (resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                            break;
                        }
                        // Sorted X values that are not evenly spaced need the X-aware min/max path
                        // rather than fixed index buckets.
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        break;
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.None:
                        CreateNoResampling(xValues, yValues, indexRange, false, pointSeries);
                        break;
                    case ResamplingMode.MinMax:
                        CreateMinMaxResampling(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenSpacing(xValues, yValues, indexRange, viewportWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        CreateMinMaxResampling(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Keeps the largest Y of each bucket of pointsPerPixel consecutive samples. Example:
            /// 10000 points on an 1000-pixel viewport give actualViewportWidth 2000 and
            /// pointsPerPixel 5, so 2000 points are emitted.
            /// </summary>
            private void ResampleMax(IList<TimeSpan> xValues, IList<long> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // compute some values
                var endIndex = indexRange.Max;
                var startIndex = indexRange.Min;
                var numberOfPoints = endIndex - startIndex + 1;
                var actualViewportWidth = 2 * viewportWidth; // Actually resample by a factor of 2

                // Integer division, so any remainder is dropped. For example, 10003 points on 2000
                // buckets still gives 5 points per bucket.
                var pointsPerPixel = numberOfPoints / actualViewportWidth;
                // Used only to presize the output. With the numbers above it is 10000 / 5 = 2000.
                var numPoints = numberOfPoints / pointsPerPixel;

                pointSeries.Capacity = numPoints;

                // Resample a large dataset based on the viewport dimensions
                var yMax = double.MinValue;
                // Starting from double.MinValue means the first sample of each bucket always sets
                // yMax, because every long converts to a larger double.
                var maxIndex = -1;

                // Get arrays for the dataseries
                var yArr = yValues.ToUncheckedList();

                var j = 0;
                for (var i = startIndex; i <= endIndex; i++)
                {
                    double yVal = yArr[i];
                    // Using <= means that on a tie the latest index in the bucket is reported as
                    // the maximum.
                    if (yMax <= yVal)
                    {
                        maxIndex = i;
                        yMax = yVal;
                    }

                    // A point is emitted only once a bucket is full. If the range length is not a
                    // multiple of pointsPerPixel, the last partial bucket is never added.
                    if (++j < pointsPerPixel)
                    {
                        continue;
                    }

                    // The X position is taken from the last sample of the bucket, while the index
                    // and Y come from the maximum sample. For category data the index itself is
                    // the X value.
                    var xValue = isCategoryData ? i : ToTicks(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xValue, yMax);
                    // Only yMax needs resetting. maxIndex is overwritten by the first sample of
                    // the next bucket, because of the MinValue start.
                    yMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Same bucketing as ResampleMax but keeps the smallest Y per bucket. The &gt;= test
            /// means ties pick the latest index.
            /// </summary>
            private void ResampleMin(IList<TimeSpan> xValues, IList<long> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // compute some values
                var endIndex = indexRange.Max;
                var startIndex = indexRange.Min;
                var numberOfPoints = endIndex - startIndex + 1;
                var actualViewportWidth = 2 * viewportWidth; // Actually resample by a factor of 2

                var pointsPerPixel = numberOfPoints / actualViewportWidth;
                var numPoints = numberOfPoints / pointsPerPixel;
                pointSeries.Capacity = numPoints;

                // Resample a large dataset based on the viewport dimensions
                var yMin = double.MaxValue;
                var minIndex = -1;

                // Get arrays for the dataseries
                var yArr = yValues.ToUncheckedList();

                var j = 0;
                for (var i = startIndex; i <= endIndex; i++)
                {
                    double yVal = yArr[i];
                    if (yMin >= yVal)
                    {
                        yMin = yVal;
                        minIndex = i;
                    }

                    if (++j < pointsPerPixel)
                    {
                        continue;
                    }

                    // As in ResampleMax, the X value is taken from the bucket's last sample, not
                    // from minIndex.
                    var xValue = isCategoryData ? i : ToTicks(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, yMin);
                    yMin = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Emits, per bucket, the midpoint of the bucket's minimum and maximum Y. For example,
            /// values 2, 8 and 5 give 0.5 * (8 + 2) = 5.
            /// </summary>
            private void ResampleMid(IList<TimeSpan> xValues, IList<long> yValues, IndexRange indexRange,
                   int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // compute some values
                var endIndex = indexRange.Max;
                var startIndex = indexRange.Min;
                var numberOfPoints = endIndex - startIndex + 1;
                var actualViewportWidth = 2 * viewportWidth; // Actually resample by a factor of 2

                var pointsPerPixel = numberOfPoints / actualViewportWidth;
                var numPoints = numberOfPoints / pointsPerPixel;
                pointSeries.Capacity = numPoints;

                // Resample a large dataset based on the viewport dimensions
                var yMin = double.MaxValue;
                var yMax = double.MinValue;

                // Get arrays for the dataseries
                var yArr = yValues.ToUncheckedList();

                var j = 0;
                for (var i = startIndex; i <= endIndex; i++)
                {
                    double yVal = yArr[i];
                    // Both extremes are tracked on every sample, unlike the single-extreme
                    // routines, because the midpoint needs both.
                    yMin = yMin < yVal ? yMin : yVal;
                    yMax = yMax > yVal ? yMax : yVal;

                    if (++j < pointsPerPixel)
                    {
                        continue;
                    }

                    var xValue = isCategoryData ? i : ToTicks(xValues[i]);
                    // The reported index is the last sample of the bucket, since the midpoint
                    // belongs to no single sample.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (yMax + yMin));
                    yMin = double.MaxValue;
                    yMax = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Prepares the X window and output capacity, then passes the work to
            /// ResampleAtMinMaxWithUnevenSpacing. It returns the same series it was given.
            /// </summary>
            private IPointSeries ResampleUnevenSpacing(IList<TimeSpan> xValues, IList<long> yValues,
                IndexRange indexRange, int desiredWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                ConvertRangeToDoubles(xValues, indexRange, visibleRange, out double xMin, out double xMax);

                int endIndex = indexRange.Max;
                int startIndex = indexRange.Min;
                // Room for two points per pixel plus one. For example, a desiredWidth of 800 gives
                // 1601.
                var capacity = desiredWidth * 2 + 1;

                pointSeries.Capacity = capacity;

                ResampleAtMinMaxWithUnevenSpacing(xValues, yValues, pointSeries, startIndex, endIndex,
                    xMin, xMax, desiredWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Defaults the X window to the tick values of the first and last samples in the index
            /// range.
            /// </summary>
            private void ConvertRangeToDoubles(IList<TimeSpan> xValues, IndexRange indexRange, IRange visibleRange,
                out double xMin, out double xMax)
            {
                xMin = ToTicks(xValues[indexRange.Min]);
                xMax = ToTicks(xValues[indexRange.Max]);
                // The visible range overrides that window only when it holds data values. An
                // IndexRange holds indices, so converting it would give a window in the wrong
                // units.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward from the pointers, collecting the Y minimum and maximum and their
            /// indices until X passes xMax, maxCount samples have been read, or the NaN state of Y
            /// changes. Example: X ticks 10, 20, 30 with xMax 25 and maxCount 10 gives count 2. The
            /// first X and Y are read before any check, so at least one element must be readable at
            /// the pointers.
            /// </summary>
            private static unsafe bool FindMinMaxIndices(TimeSpan* xPtr, long* yPtr, int index, int maxCount,
                double xMax, out double yMinD, out double yMaxD, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                minIndex = index;
                maxIndex = index;
                // X is compared as ticks, so xMax must be in tick units as well.
                double xNextD = ToTicks(*xPtr);
                double yNextD = LongToDouble(*yPtr);
                yMaxD = yNextD;
                yMinD = yNextD;
                bool isNaNRun = false;
                bool hasCapacity = true;

                while (xNextD <= xMax && hasCapacity)
                {
                    var yIsNaN = double.IsNaN(yNextD);
                    if (count == 0)
                    {
                        // The first sample decides whether this run is made of NaN or real values.
                        // A converted long is never NaN, so for this type the run is always real.
                        isNaNRun = yIsNaN;
                    }
                    else if (isNaNRun != yIsNaN) // a NaN signifies a break - it is invalid to resample across
                    {
                        break;
                    }

                    // The <= and >= tests let later equal values take over minIndex and maxIndex.
                    if (yNextD <= yMinD)
                    {
                        minIndex = index;
                        yMinD = yNextD;
                    }
                    if (yNextD >= yMaxD)
                    {
                        maxIndex = index;
                        yMaxD = yNextD;
                    }
                    index++;

                    count++;
                    // The pointers are advanced only while capacity remains. As a result, nothing
                    // past maxCount samples is ever read.
                    hasCapacity = count < maxCount;
                    if (hasCapacity)
                    {
                        xNextD = ToTicks(*++xPtr);
                        yNextD = LongToDouble(*++yPtr);
                    }
                }
                // Returns true when the run holds real Y values. For long input this is every
                // call.
                return !isNaNRun;
            }

            /// <summary>
            /// TimeSpan ticks are 100-nanosecond units. Above 2^53, converting them to double
            /// rounds to the nearest value a double can represent.
            /// </summary>
            private static double ToTicks(TimeSpan currentValue)
            {
                return currentValue.Ticks;
            }

            private static double LongToDouble(long currentValue)
            {
                return currentValue;
            }
        }

        private partial class TimeSpanULongResampler : PointResamplerBase<TimeSpan, ulong>
        {
            /// <summary>
            /// Same mode resolution as the long resampler, for unsigned Y values. Its
            /// MinMaxWithUnevenSpacing, Min and Mid cases call unsigned-specific routines.
            /// </summary>
            public sealed override void Execute(IList<TimeSpan> xValues, IList<ulong> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var indexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // Clears the output so that a mode without a matching case leaves it empty.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    CreateNoResampling(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category or evenly spaced data, None for unsorted data,
                // and MinMaxWithUnevenSpacing otherwise.
                switch (resamplingMode)
                {
                    case ResamplingMode.Auto:
                        if (resamplingParams.IsCategoryData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                            break;
                        }

                        var isSorted = resamplingParams.IsSortedData;
                        if (!isSorted)
                        {
                            resamplingMode = ResamplingMode.None;
                            break;
                        }
                        if (resamplingParams.IsEvenlySpacedData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                            break;
                        }
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        break;
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.None:
                        CreateNoResampling(xValues, yValues, indexRange, false, pointSeries);
                        break;
                    case ResamplingMode.MinMax:
                        CreateMinMaxResampling(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenUnsigned(xValues, yValues, indexRange, viewportWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        CreateMinMaxResampling(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMaxUnsigned(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidUnsigned(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Same bucketed maximum as the long version, using ulong Y values. Example: 6000
            /// points on 1000 pixels give 3 points per bucket and 2000 output points.
            /// </summary>
            private void ResampleMax(IList<TimeSpan> xValues, IList<ulong> yValues, IndexRange indexRange,
                int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // compute some values
                var endIndex = indexRange.Max;
                var startIndex = indexRange.Min;
                var numberOfPoints = endIndex - startIndex + 1;
                var actualViewportWidth = 2 * viewportWidth; // Actually resample by a factor of 2

                var pointsPerPixel = numberOfPoints / actualViewportWidth;
                var numPoints = numberOfPoints / pointsPerPixel;

                pointSeries.Capacity = numPoints;

                // Resample a large dataset based on the viewport dimensions
                var yMax = double.MinValue;
                var maxIndex = -1;

                // Get arrays for the dataseries
                var yArr = yValues.ToUncheckedList();

                var j = 0;
                for (var i = startIndex; i <= endIndex; i++)
                {
                    // Large ulong values lose precision when widened to double, so values that
                    // differ only slightly can compare as equal.
                    double yVal = yArr[i];
                    if (yMax <= yVal)
                    {
                        maxIndex = i;
                        yMax = yVal;
                    }

                    // Only full buckets emit a point, so any remainder samples at the end are not
                    // added.
                    if (++j < pointsPerPixel)
                    {
                        continue;
                    }

                    // The X value comes from the bucket's last sample, converted through
                    // TimeSpanToDouble unless the data is category data.
                    var xValue = isCategoryData ? i : TimeSpanToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xValue, yMax);
                    yMax = double.MinValue;
                    j = 0;
                }
            }
        }
    }
}
