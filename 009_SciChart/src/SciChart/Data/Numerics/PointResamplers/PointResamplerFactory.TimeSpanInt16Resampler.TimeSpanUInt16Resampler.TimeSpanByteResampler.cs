/*
 * Three nested resamplers reduce series with TimeSpan X values and short, ushort or byte Y values
 * to a point count on the order of the viewport width, writing the result into an IPointSeries.
 * Execute first clears the destination. It copies points unchanged when ShouldResample declines,
 * resolves Auto from the category, sorted and evenly-spaced flags, and then dispatches to one
 * routine per mode. The Max, Min and Mid routines walk the index range in fixed-size buckets and
 * emit one point per complete bucket. The uneven-spacing path first works out an X window from the
 * visible range or the data endpoints. X values become doubles through their tick count, so every
 * X comparison and every emitted X is in ticks, except for category data, where the index is used.
 */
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
        /// A <see cref="IPointResampler{T}"/> for X Values of type <see cref="TimeSpan"/> and Y values of type shorts
        /// </summary>
        private partial class TimeSpanInt16Resampler : PointResamplerBase<TimeSpan, short>
        {
            /// <summary>
            /// Gets the minimum and maximum x values 
            /// </summary>
            private void GetIndexedXRange(IList<TimeSpan> xValues, IndexRange range, IRange xrange, out double min0, out double max0)
            {
                // Both endpoints are read from the first and last index of the range, so the range
                // must lie inside xValues even when a visible range ends up supplying the result.
                double minX = ConvertTimeSpanToDouble(xValues[range.Min]);
                double maxX = ConvertTimeSpanToDouble(xValues[range.Max]);

                // Only a non-null range that is not an IndexRange is taken as X-value bounds. For
                // example, a visible range of 10..20 yields min0 = 10 and max0 = 20 whatever the
                // data holds. An IndexRange or null falls back to the data's endpoint ticks.
                if (!(xrange is IndexRange || xrange == null))
                {
                    min0 = xrange.Min.ToDouble();
                    max0 = xrange.Max.ToDouble();
                    return;
                }
                else
                {
                    min0 = minX;
                    max0 = maxX;
                }
            }

            /// <summary>
            /// Consumes consecutive points from the two pointers until X passes maxXValue, count
            /// points have been read, or Y switches between NaN and non-NaN. It reports the Y
            /// extremes with absolute indices (offset by start), the number consumed in count1, and
            /// whether the run was non-NaN.
            /// </summary>
            private static unsafe bool ScanInt16Points(TimeSpan* xPtr, short* yPtr, int start, int count, double maxXValue, out double minY, out double maxY, out int minIdx, out int maxIdx, out int count1)
            {
                count1 = 0;
                // A run of one point therefore reports that same point as both minimum and
                // maximum.
                minIdx = maxIdx = start;

                double focalX = ConvertTimeSpanToDouble(*xPtr);
                double focalY = ConvertInt16ToDouble(*yPtr);

                // Seeding the extremes from the first point means the comparisons below always
                // start from a real sample.
                minY = maxY = focalY;

                bool hadNan = false;
                bool inRange = true;

                while (focalX <= maxXValue && inRange)
                {
                    bool isNaN = double.IsNaN(focalY);

                    // The first point fixes whether this run is NaN. A later point of the other
                    // kind ends the loop before it is counted, so count1 excludes it and the next
                    // scan can start exactly there.
                    if (count1 == 0)
                    {
                        hadNan = isNaN;
                    }
                    else if (hadNan != isNaN)
                    {
                        break;
                    }

                    // The comparisons are inclusive, so among equal Y values the last one in the
                    // run supplies minIdx and maxIdx.
                    if (focalY <= minY)
                    {
                        minIdx = start;
                        minY = focalY;
                    }
                    if (focalY >= maxY)
                    {
                        maxIdx = start;
                        maxY = focalY;
                    }

                    start++;
                    count1++;
                    // With count = 3, the third pass sets count1 = 3 and inRange to false, so the
                    // pointers stop advancing and no element past the third is read.
                    inRange = count1 < count;

                    if (inRange)
                    {
                        focalX = ConvertTimeSpanToDouble(*(++xPtr));
                        focalY = ConvertInt16ToDouble(*(++yPtr));
                    }
                }

                // The result is false when the whole run consisted of NaN values.
                return !hadNan;
            }

            private static double ConvertTimeSpanToDouble(TimeSpan valueAtIndex)
            {
                // One tick is 100 ns, so one second becomes 10,000,000; doubles hold such tick
                // counts exactly up to 2^53.
                return valueAtIndex.Ticks;
            }

            private static double ConvertInt16ToDouble(short valueAtIndex)
            {
                return valueAtIndex;
            }
        }

        /// <summary>
        /// A <see cref="IPointResampler{T}"/> for X Values of type <see cref="TimeSpan"/> and Y values of type ushorts
        /// </summary>
        private partial class TimeSpanUInt16Resampler : PointResamplerBase<TimeSpan, UInt16>
        {
            public sealed override void Execute(IList<TimeSpan> xValues, IList<UInt16> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                IList<TimeSpan> dt = (IList<TimeSpan>)xValues;
                IList<UInt16> dy = (IList<UInt16>)yValues;

                // Emptying the destination first makes each call replace the previous output;
                // every later path only appends.
                pointSeries.Clear(false);

                // When resampling is declined, every point in the range is copied, and the
                // category flag is passed through.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidth))
                {
                    DoResampleNone(dt, dy, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
             
                // The checks run in order. Category data becomes MinMax before sortedness is
                // looked at, so unsorted category data is still bucketed. Unsorted value data is
                // not reduced. Sorted data picks MinMax or the uneven-spacing variant by its
                // spacing flag.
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
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {                        
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }                    
                }                            
                           
                switch (resamplingMode)
                {          
                    case ResamplingMode.MinMax:                        
                        DoResample_1Y(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this mode uses the visible range, which GetXValueRange turns into
                        // an X window.
                        ResampleWithUnevenSpacing(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        DoResample_1Y(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    // Unlike the early copy above, an explicit None always passes false for the
                    // category flag.
                    case ResamplingMode.None:
                        DoResampleNone(dt, dy, range, false, pointSeries);
                        break;

                    // An unrecognised mode leaves the destination empty, because it was cleared
                    // above.
                    default:
                        break;
                }         
            }

            private void ResampleMax(IList<TimeSpan> dateXValues, IList<UInt16> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries destination)
            {
                int maxIndex = range.Max;
                int minIndex = range.Min;

                // Worked example: a range of 0..9999 gives 10,000 points. With a viewport of 1000,
                // pointsPerPixel is 2000 and segmentCount is 5. Each bucket holds 5 points, and
                // resultPointCount is 2000.
                var pointCount = (maxIndex - minIndex + 1);
                int pointsPerPixel = 2 * viewportWidth;
                var segmentCount = pointCount / pointsPerPixel;
                var resultPointCount = pointCount / segmentCount;

                // Avoid reallocation
                destination.Capacity = resultPointCount;

                // Starting at double.MinValue lets the first value of a bucket replace it. Using
                // <= means the last of equal maxima supplies the index.
                double maxV = double.MinValue;
                int maxIdx = -1;
                ushort[] valueArray = yValues.ToUncheckedList();

                var count = 0;

                for (int idx = minIndex; idx <= maxIndex; idx++)
                {
                    double v1 = valueArray[idx];

                    if (maxV <= v1)
                    {
                        maxIdx = idx;
                        maxV = v1;
                    }

                    // A bucket is emitted only when it holds segmentCount points; a trailing
                    // remainder smaller than that produces no point.
                    if (++count < segmentCount)
                    {
                        continue;
                    }

                    // The X comes from the bucket's last index, while the index passed with it is
                    // that of the maximum. With segmentCount 5 and a maximum at index 2, the point
                    // carries index 2 and the X of index 4.
                    double xDateValue = isCategoryData ? idx : ConvertTimeSpanToDoubleValue(dateXValues[idx]);

                    PointSeriesExtensions.AddPoint(destination, maxIdx, xDateValue, maxV);

                    // The running maximum and the counter are reset so the next bucket is judged
                    // on its own values.
                    maxV = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMax with the same bucket arithmetic, but keeps the smallest Y per
            /// bucket.
            /// </summary>
            private void ResampleMin(IList<TimeSpan> dateXValues, IList<UInt16> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries destination)
            {
                int maxIndex = range.Max;
                int minIndex = range.Min;

                var pointCount = (maxIndex - minIndex + 1);
                int pointsPerPixel = 2 * viewportWidth;
                var segmentCount = pointCount / pointsPerPixel;
                var resultPointCount = pointCount / segmentCount;

                // Avoid reallocation
                destination.Capacity = resultPointCount;

                // Starting at double.MaxValue lets the first value replace it. Using >= means the
                // last of equal minima supplies the index.
                double minV = double.MaxValue;
                int minIdx = -1;
                ushort[] valueArray = yValues.ToUncheckedList();

                var count = 0;

                for (int idx = minIndex; idx <= maxIndex; idx++)
                {
                    double v1 = valueArray[idx];

                    if (minV >= v1)
                    {
                        minV = v1;
                        minIdx = idx;
                    }

                    if (++count < segmentCount)
                    {
                        continue;
                    }

                    // As in ResampleMax, X is taken from the bucket's last index, while minIdx
                    // marks where the minimum occurred.
                    double xDateValue = isCategoryData ? idx : ConvertTimeSpanToDoubleValue(dateXValues[idx]);

                    PointSeriesExtensions.AddPoint(destination, minIdx, xDateValue, minV);

                    minV = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Emits one point per bucket whose Y is halfway between the bucket's extremes.
            /// </summary>
            private void ResampleMid(IList<TimeSpan> xValues, IList<UInt16> yValues, IndexRange range, int viewportWidth, bool isCategoryData, IPointSeries destination)
            {
                int maxIndex = range.Max;
                int minIndex = range.Min;

                var pointCount = (maxIndex - minIndex + 1);
                int pointsPerPixel = 2 * viewportWidth;
                var segmentCount = pointCount / pointsPerPixel;
                var resultPointCount = pointCount / segmentCount;

                // Avoid reallocation
                destination.Capacity = resultPointCount;

                double minV = double.MaxValue;
                double maxV = double.MinValue;
                ushort[] valueArray = yValues.ToUncheckedList();

                var count = 0;

                for (int idx = minIndex; idx <= maxIndex; idx++)
                {
                    double v1 = valueArray[idx];

                    minV = (v1 < minV ? v1 : minV);

                    maxV = (v1 > maxV ? v1 : maxV);

                    if (++count < segmentCount)
                    {
                        continue;
                    }

                    // For bucket values 2, 8 and 5, minV is 2 and maxV is 8, so v is 5.0. That
                    // value need not equal any sample in the bucket.
                    double v = 0.5 * (maxV + minV);

                    double xDateValue = isCategoryData ? idx : ConvertTimeSpanToDoubleValue(xValues[idx]);

                    // Both the index and the X come from the bucket's last point, since no single
                    // point carries the midpoint value.
                    PointSeriesExtensions.AddPoint(destination, idx, xDateValue, v);

                    // Both extremes are reset so each midpoint reflects only its own bucket.
                    minV = double.MaxValue;
                    maxV = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Sets up the X window and output capacity, then hands the index bounds and window to
            /// ResampleXRange, which fills the destination. The same destination instance is
            /// returned.
            /// </summary>
            private IPointSeries ResampleWithUnevenSpacing(
                IList<TimeSpan> xDateValues, 
                IList<UInt16> yValues, 
                IndexRange iRange, 
                int viewportWidth, 
                bool isCategoryData,
                IRange xRange,
                IPointSeries destination)
            {                            
                double minXValue = 0.0;
                double maxXValue = 0.0;
                GetXValueRange(xDateValues, iRange, xRange, out minXValue, out maxXValue);

                int ir = iRange.Max;
                int il = iRange.Min;
                // The capacity is two slots per pixel plus one; a viewport of 400 gives 801.
                int s = viewportWidth * 2 + 1;

                destination.Capacity = s;

                ResampleXRange(xDateValues, yValues, destination, il, ir, minXValue, maxXValue, viewportWidth, isCategoryData);

                return destination;
            }

            /// <summary>
            /// Gets the minimum and maximum x values 
            /// </summary>
            private void GetXValueRange(IList<TimeSpan> xValues, IndexRange range, IRange xrange, out double min0, out double max0)
            {
                // This is the same rule as GetIndexedXRange for the short resampler: use the
                // visible range unless it is null or an IndexRange, else use the indexed data
                // endpoints in ticks.
                double minX = ConvertTimeSpanToDoubleValue(xValues[range.Min]);
                double maxX = ConvertTimeSpanToDoubleValue(xValues[range.Max]);

                // An IndexRange holds positions, not X values, so it is treated like a missing
                // range.
                if (!(xrange is IndexRange || xrange == null))
                {
                    min0 = xrange.Min.ToDouble();
                    max0 = xrange.Max.ToDouble();
                    return;
                }
                else
                {
                    min0 = minX;
                    max0 = maxX;
                }
            }

            /// <summary>
            /// This follows the same scan as ScanInt16Points, with ushort Y values. It stops at
            /// maxXValue, at count points, or at a NaN/non-NaN switch, and returns true for a
            /// non-NaN run.
            /// </summary>
            private static unsafe bool ScanUInt16Points(TimeSpan* xPtr, UInt16* yPtr, int start, int count, double maxXValue, out double minY, out double maxY, out int minIdx, out int maxIdx, out int count1)
            {
                count1 = 0;
                minIdx = maxIdx = start;

                double focalX = ConvertTimeSpanToDoubleValue(*xPtr);
                double focalY = ConvertUInt16ToDouble(*yPtr);

                minY = maxY = focalY;

                bool hadNan = false;
                bool inRange = true;

                // The loop checks X against the window before each point, so the first point
                // beyond maxXValue is not counted and can begin the next scan.
                while (focalX <= maxXValue && inRange)
                {
                    bool isNaN = double.IsNaN(focalY);

                    if (count1 == 0)
                    {
                        hadNan = isNaN;
                    }
                    else if (hadNan != isNaN)
                    {
                        break;
                    }

                    if (focalY <= minY)
                    {
                        minIdx = start;
                        minY = focalY;
                    }
                    if (focalY >= maxY)
                    {
                        maxIdx = start;
                        maxY = focalY;
                    }

                    start++;
                    count1++;
                    // inRange is updated before the pointers move, so reading stays within count
                    // elements of the start.
                    inRange = count1 < count;

                    if (inRange)
                    {
                        focalX = ConvertTimeSpanToDoubleValue(*(++xPtr));
                        focalY = ConvertUInt16ToDouble(*(++yPtr));
                    }
                }

                return !hadNan;
            }

            private static double ConvertTimeSpanToDoubleValue(TimeSpan valueAtIndex)
            {
                // Uses the same tick conversion as the short resampler, so X windows computed in
                // either class share units.
                return valueAtIndex.Ticks;
            }

            private static double ConvertUInt16ToDouble(UInt16 valueAtIndex)
            {
                // A ushort widens to double exactly, so Y extremes compare without rounding.
                return valueAtIndex;
            }
        }

        /// <summary>
        /// A <see cref="IPointResampler{T}"/> for X Values of type <see cref="TimeSpan"/> and Y values of type bytes
        /// </summary>
        private partial class TimeSpanByteResampler : PointResamplerBase<TimeSpan, Byte>
        {
            /// <summary>
            /// Follows the same sequence as the ushort resampler: clear, early copy, Auto
            /// resolution, then dispatch by mode. The uneven-spacing mode goes to
            /// ResampleWithinRange.
            /// </summary>
            public sealed override void Execute(IList<TimeSpan> xValues, IList<Byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                IList<TimeSpan> dt = (IList<TimeSpan>)xValues;
                IList<byte> dy = (IList<byte>)yValues;

                // The destination is cleared first so the early return and every mode start from
                // an empty series.
                pointSeries.Clear(false);

                // Declined resampling copies the whole range and keeps the category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidth))
                {
                    DoResampleNone(dt, dy, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // The resolution order matches the ushort resampler: category first, then
                // sortedness, then spacing.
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
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        DoResample_1Y(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // This is the only branch here that passes the visible range, which the
                        // uneven-spacing routine needs for its X window.
                        ResampleWithinRange(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        DoResample_1Y(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(dt, dy, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        // The explicit None case passes false for the category flag, unlike the
                        // early copy above.
                        DoResampleNone(dt, dy, range, false, pointSeries);
                        break;

                    // Any other mode writes nothing, so the caller receives the empty series left
                    // by the clear.
                    default:
                        break;
                }
            }           
        }
    }
}
