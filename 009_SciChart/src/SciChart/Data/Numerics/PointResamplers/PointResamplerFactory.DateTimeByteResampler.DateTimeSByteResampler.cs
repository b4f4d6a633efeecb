/*
 * Reduces a DateTime-keyed series of byte or sbyte Y values to about two points per viewport pixel
 * before drawing, and writes the result into a point series the caller supplies. For sbyte data,
 * Execute clears that series and copies points straight through when
 * PointResamplerBase.ShouldResample declines. Otherwise it turns Auto into a concrete mode using
 * the category, sorted and evenly-spaced flags, then dispatches to one resampler. The Min, Max and
 * Mid resamplers walk the index range in fixed-size buckets and add one point per full bucket. The
 * uneven min-max path first fixes the X bounds from the data ends or from a value-based visible
 * range, then hands the work to a core routine.
 */
using System.Collections.Generic;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region X = DateTime, Y = byte

        private partial class DateTimeByteResampler : PointResamplerBase<System.DateTime, System.Byte>
        {
            #region Private methods

            /// <summary>
            /// Point resamples a dataset keeping the minimum Y-value of each bucket
            /// </summary>
            private void ResampleByteMin(
                IList<System.DateTime> xValues, 
                IList<System.Byte> yValues,
                IndexRange pointRange,
                int viewportWidth, 
                bool isCategoryData, 
                IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int i = pointRange.Min;

                // The bucket size is the inclusive point count divided by twice the viewport
                // width, using integer division: 1000 points (0..999) and a width of 100 give
                // pointsPerPixel 5 and capacity 200. The capacity line needs pointsPerPixel to be
                // at least 1, which holds only when the range spans at least 2*viewportWidth
                // points.
                int pointsPerPixel = (max - i + 1)/(2*viewportWidth);
                int capacity = (max - i + 1)/pointsPerPixel;
                pointSeries.Capacity = capacity;

                // minY starts at double.MaxValue, so the first value of each bucket always
                // replaces it; that also overwrites minIndex, so minIndex needs no reset between
                // buckets.
                double minY = double.MaxValue;
                int minIndex = -1;
                byte[] yValuesUnchecked = yValues.ToUncheckedList();

                int count = 0;
           
                while (i <= max)
                {
                    double y = yValuesUnchecked[i];
                    // Using <= sends ties to the later index: in a bucket 4, 2, 2 the point kept
                    // is the second 2.
                    if (y <= minY)
                    {
                        minY = y;
                        minIndex = i;
                    }

                    // A point is added only when a bucket fills; with 1003 points and
                    // pointsPerPixel 5, the last 3 points form a partial bucket and add nothing.
                    if (++count >= pointsPerPixel)
                    {
                        // The X emitted is that of the bucket's last point i (or i itself for
                        // category data), while the index passed with it is minIndex, the position
                        // of the minimum.
                        double x = isCategoryData ? i : DateTimeToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        minY = double.MaxValue;
                        count = 0;
                    }

                    i++;
                }
            }
            
            /// <summary>
            /// Point resamples a dataset using the midpoint of the minimum and maximum of each bucket
            /// </summary>
            private void ResampleByteMid(
                IList<System.DateTime> xValues,
                IList<System.Byte> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int i = pointRange.Min;

                // Same sizing rule as ResampleByteMin, with the same need for at least
                // 2*viewportWidth points so pointsPerPixel is not 0.
                int pointsPerPixel = (max - i + 1)/(2*viewportWidth);
                int capacity = (max - i + 1)/pointsPerPixel;
                pointSeries.Capacity = capacity;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                byte[] yValuesUnchecked = yValues.ToUncheckedList();

                int count = 0;

                while (i <= max)
                {
                    double y = yValuesUnchecked[i];
                    // Min and max are kept without their indices, because only their midpoint is
                    // emitted.
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;
                    if (++count >= pointsPerPixel)
                    {
                        double x = isCategoryData ? i : DateTimeToDouble(xValues[i]);
                        // The midpoint is attached to i, the bucket's last index; a bucket 2, 8, 5
                        // yields 0.5*(8+2) = 5.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5*(maxY + minY));
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        count = 0;
                    }
                    i++;
                } 
            }

            /// <summary>
            /// Sets the output capacity to two points per pixel plus one (a width of 100 gives
            /// 201), resolves the X bounds, then lets ResampleByteUnevenCore fill pointSeries,
            /// which is the same instance returned.
            /// </summary>
            private IPointSeries ResampleByteUnevenMinMax(
                IList<System.DateTime> xValues,
                IList<System.Byte> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IRange visibleRange,
                IPointSeries pointSeries)
            {
                double xMin;
                double xMax;
                GetValueBounds(xValues, pointRange, visibleRange, out xMin, out xMax);
                int max = pointRange.Max;
                int min = pointRange.Min;
                int capacity = viewportWidth*2 + 1;
                pointSeries.Capacity = capacity;
                ResampleByteUnevenCore(xValues, yValues, pointSeries, min, max, xMin, xMax, viewportWidth, isCategoryData);
                return pointSeries;
            }

            private void GetValueBounds(
                IList<System.DateTime> xValues, 
                IndexRange pointRange, 
                IRange visibleRange,
                out double xMin, 
                out double xMax)
            {
                double first = DateTimeToDouble(xValues[pointRange.Min]);
                xMin = first;
                double last = DateTimeToDouble(xValues[pointRange.Max]);
                xMax = last;
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward from the element that xPtr and yPtr address and reports the lowest and
            /// highest Y with their absolute indices, starting from index. The scan stops after
            /// count points, at the first X above xLimit, or where Y switches between NaN and
            /// non-NaN. scanned gives how many points were consumed, and the result is true when
            /// the run was not NaN.
            /// </summary>
            private static unsafe bool ScanExtremes(
                System.DateTime* xPtr,
                byte* yPtr,
                int index,
                int count,
                double xLimit,
                out double yMin,
                out double yMax,
                out int minIndex,
                out int maxIndex,
                out int scanned)
            {
                scanned = 0;
                minIndex = maxIndex = index;
                // The first point is read before any check, so both pointers must address a valid
                // element even when count is 0 or that X already exceeds xLimit; in that case
                // scanned stays 0 and both extremes equal that first Y.
                double x = DateTimeToDouble(*xPtr);
                double y = ByteToDouble(*yPtr);
                yMin = yMax = y;
                bool isNaNRun = false;
                bool hasMore = true;

                while (x <= xLimit && hasMore)
                {
                    // The first point decides whether the run is NaN; a later point of the other
                    // kind ends the scan without being counted. Here Y comes from a byte, which is
                    // never NaN, so in this class the break is not taken and the result is true.
                    bool isNaN = double.IsNaN(y);
                    if (scanned == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= moves minIndex and maxIndex to the later of equal values:
                    // with Y 3, 7, 7 starting at index 10, maxIndex ends at 12.
                    if (y <= yMin)
                    {
                        minIndex = index;
                        yMin = y;
                    }
                    if (y >= yMax)
                    {
                        maxIndex = index;
                        yMax = y;
                    }
                    index++;
                    scanned++;
                    hasMore = scanned < count;
                    // The next point is loaded only while fewer than count points have been
                    // scanned, so the pointers never step past the count-th element.
                    if (hasMore)
                    {
                        x = DateTimeToDouble(*++xPtr);
                        y = ByteToDouble(*++yPtr);
                    }
                }
                return !isNaNRun;
            }

            private static double DateTimeToDouble(System.DateTime value)
            {
                // Tick counts convert to double exactly only up to 2^53; larger counts may round
                // to a nearby representable value.
                return value.Ticks;
            }

            /// <summary>
            /// A widening conversion: every byte from 0 to 255 maps exactly.
            /// </summary>
            private static double ByteToDouble(byte value)
            {
                return value;
            }

            #endregion
        }
        #endregion

        #region X = DateTime, Y = sbyte

        private partial class DateTimeSByteResampler : PointResamplerBase<System.DateTime, System.SByte>
        {
            /// <summary>
            /// Point resamples a dataset using the requested resampling mode
            /// </summary>
            /// <param name="xValues">The X-Values of the dataset</param>
            /// <param name="yValues">The Y-Values of the dataset</param>
            /// <param name="resamplingParams">The parameters describing the range and the data</param>
            /// <param name="resamplingMode">The resampling mode to apply</param>
            /// <param name="pointSeries">The PointSeries to write to</param>
            public override sealed void Execute(
                IList<System.DateTime> xValues,
                IList<System.SByte> yValues,
                ResamplingParams resamplingParams,
                ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                // The output series is cleared before any path runs, so the default case, which
                // returns without adding anything, leaves it empty.
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);

                // When ShouldResample declines, points are copied with the real category flag and
                // no mode is applied.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopySByteValues(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                // Auto is resolved in this order: category data uses MinMax, unsorted data becomes
                // None and is copied, evenly spaced sorted data uses MinMax, and anything else
                // takes the uneven min-max path.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    bool isCategoryData = resamplingParams.IsCategoryData;
                    if (isCategoryData)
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
                    // MinMax and MinOrMax share ResampleSByteMinMax and differ only in the final
                    // bool argument.
                    case ResamplingMode.MinMax:
                        this.ResampleSByteMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        this.ResampleSByteUnevenMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        this.ResampleSByteMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        this.ResampleSByteMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        this.ResampleSByteMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        this.ResampleSByteMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    // None leaves the switch and reaches the copy after it, which passes false for
                    // isCategoryData; every other listed case returns directly.
                    case ResamplingMode.None:
                        break;
                    default:
                        return;
                }
                CopySByteValues(xValues, yValues, pointRange, false, pointSeries);
            }
            #region Private methods

            /// <summary>
            /// Point resamples a dataset keeping the maximum Y-value of each bucket
            /// </summary>
            private void ResampleSByteMax(
                IList<System.DateTime> xValues,
                IList<System.SByte> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int i = pointRange.Min;
                // Same sizing as the other bucket methods: 600 points and a width of 150 give
                // pointsPerPixel 2 and capacity 300.
                int pointsPerPixel = (max - i + 1) / (2 * viewportWidth);
                int capacity = (max - i + 1) / pointsPerPixel;
                pointSeries.Capacity = capacity;

                // maxY starts at double.MinValue, the most negative double and below any sbyte, so
                // each bucket's first value replaces it and also sets maxIndex.
                double maxY = double.MinValue;
                int maxIndex = -1;
                sbyte[] yValuesUnchecked = yValues.ToUncheckedList();

                int count = 0;

                while (i <= max)
                {
                    double y = yValuesUnchecked[i];
                    // Using >= keeps the later index among equal maxima.
                    if (y >= maxY)
                    {
                        maxIndex = i;
                        maxY = y;
                    }
                    if (++count >= pointsPerPixel)
                    {
                        // X comes from the bucket's last point i, while the index stored with it
                        // is maxIndex.
                        double x = isCategoryData ? i : ToTicks(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                        maxY = double.MinValue;
                        count = 0;
                    }
                    i++;
                }
            }

            /// <summary>
            /// Point resamples a dataset keeping the minimum Y-value of each bucket
            /// </summary>
            private void ResampleSByteMin(
                IList<System.DateTime> xValues,
                IList<System.SByte> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int i = pointRange.Min;
                int pointsPerPixel = (max - i + 1)/(2*viewportWidth);
                int capacity = (max - i + 1)/pointsPerPixel;
                pointSeries.Capacity = capacity;

                // sbyte values go down to -128, yet starting from double.MaxValue still lets the
                // first value of each bucket win and set minIndex.
                double minY = double.MaxValue;
                int minIndex = -1;
                sbyte[] yValuesUnchecked = yValues.ToUncheckedList();

                int count = 0;
                while (i <= max)
                {
                    double y = yValuesUnchecked[i];
                    if (y <= minY)
                    {
                        minY = y;
                        minIndex = i;
                    }
                    // As in the other bucket methods, a trailing partial bucket is never emitted,
                    // and the X comes from the bucket's last point rather than from minIndex.
                    if (++count >= pointsPerPixel)
                    {
                        double x = isCategoryData ? i : ToTicks(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                        minY = double.MaxValue;
                        count = 0;
                    }
                    i++;
                }
            }
            /// <summary>
            /// Point resamples a dataset using the midpoint of the minimum and maximum of each bucket
            /// </summary>
            private void ResampleSByteMid(
                IList<System.DateTime> xValues,
                IList<System.SByte> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int i = pointRange.Min;

                // Same bucket sizing, needing at least 2*viewportWidth points so the divisor on
                // the next line is not 0.
                int pointsPerPixel = (max - i + 1)/(2*viewportWidth);
                int capacity = (max - i + 1)/pointsPerPixel;
                pointSeries.Capacity = capacity;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                sbyte[] yValuesUnchecked = yValues.ToUncheckedList();

                int count = 0;

                while (i <= max)
                {
                    double y = yValuesUnchecked[i];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;
                    if (++count >= pointsPerPixel)
                    {
                        double x = isCategoryData ? i : ToTicks(xValues[i]);
                        // With sbyte data the midpoint can fall between negative and positive
                        // values: a bucket -4, 6 emits 0.5*(6 + -4) = 1 at index i.
                        PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5*(maxY + minY));
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        count = 0;
                    }
                    i++;
                }
            }

            /// <summary>
            /// Like the byte version: capacity is 2*viewportWidth+1, the bounds come from
            /// GetSByteValueBounds, and ResampleSByteUnevenCore writes into the passed series,
            /// which is also returned. isCategoryData is passed to the core, but the bounds ignore
            /// it.
            /// </summary>
            private IPointSeries ResampleSByteUnevenMinMax(
                IList<System.DateTime> xValues,
                IList<System.SByte> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IRange visibleRange,
                IPointSeries pointSeries)
            {
                double xMin;
                double xMax;
                GetSByteValueBounds(xValues, pointRange, visibleRange, out xMin, out xMax);
                int max = pointRange.Max;
                int min = pointRange.Min;
                int capacity = viewportWidth*2 + 1;
                pointSeries.Capacity = capacity;
                ResampleSByteUnevenCore(xValues, yValues, pointSeries, min, max, xMin, xMax, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Same rule as GetValueBounds, using ToTicks on the end points; a null visible range,
            /// or one of IndexRange type, leaves the data-end bounds in place.
            /// </summary>
            private void GetSByteValueBounds(
                IList<System.DateTime> xValues,
                IndexRange pointRange,
                IRange visibleRange,
                out double xMin,
                out double xMax)
            {
                double first = ToTicks(xValues[pointRange.Min]);
                xMin = first;
                double last = ToTicks(xValues[pointRange.Max]);
                xMax = last;
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }
            #endregion
        }

        #endregion
    }
}
