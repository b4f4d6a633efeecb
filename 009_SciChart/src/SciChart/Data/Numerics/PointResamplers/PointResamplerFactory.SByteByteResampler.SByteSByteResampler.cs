/*
 * Reduces an sbyte X series with a byte or sbyte Y series to fewer points for drawing, by emitting
 * per-bucket extremes, midpoints or min/max pairs over an index range. Execute on the sbyte/sbyte
 * resampler first clears the output series and decides whether to resample at all. It then turns
 * Auto into a concrete mode using the category, sorted and even-spacing flags, and dispatches to
 * one bucket routine. The bucket routines split the range into groups of count / (2 *
 * pointsPerPixel) points and append one point per full group. The uneven-spacing path gets X
 * bounds from GetDataBounds, sizes the series and hands off to a shared core routine, while the
 * pointer scanners walk raw X/Y arrays to find the extremes of one run.
 */
using System.Collections.Generic;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Core.Helpers;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class SByteByteResampler : PointResamplerBase<sbyte, byte>
        {
            /// <summary>
            /// Executes the resampling part taking into account the specified index range
            /// </summary>
            /// <param name="xValues"></param>
            /// <param name="yValues"></param>
            /// <param name="indexRange"></param>
            /// <param name="pointsPerPixel"></param>
            /// <param name="isCategoryAxis"></param>
            /// <param name="range"></param>
            /// <param name="pointSeries"></param>
            private unsafe IPointSeries ResampleMinMaxUnevenSpacing(IList<sbyte> xValues, IList<byte> yValues, IndexRange indexRange, int pointsPerPixel, bool isCategoryAxis, IRange range, IPointSeries pointSeries)
            {
                // The X bounds come from the visible range when one is given, otherwise from the
                // first and last X in the index range.
                GetDataBounds(xValues, indexRange, range, out double dataMin, out double dataMax);
                // Capacity is two points per pixel column plus one, so 300 columns give 601.
                var n = pointSeries.Capacity = 2 * pointsPerPixel + 1;
                int min = indexRange.Min;
                int max = indexRange.Max;
                ResampleMinMaxUnevenSpacingCore(xValues, yValues, pointSeries, min, max, dataMin, dataMax, pointsPerPixel, isCategoryAxis);
                return pointSeries;
            }

            /// <summary>
            /// The X values at indexRange.Min and indexRange.Max are read before the range test, so
            /// both indices must be valid for xValues even when the visible range supplies the
            /// bounds.
            /// </summary>
            private void GetDataBounds(IList<sbyte> xValues, IndexRange indexRange, IRange range, out double dataMin, out double dataMax)
            {
                var startX = SByteToDouble(xValues[indexRange.Min]);
                var endX = SByteToDouble(xValues[indexRange.Max]);

                // An IndexRange holds point indices rather than X values, so it is treated like a
                // null range and the data's own first and last X are used.
                if (range != null && range is IndexRange == false)
                {
                    dataMin = range.Min.ToDouble();
                    dataMax = range.Max.ToDouble();
                }
                else
                {
                    dataMin = startX;
                    dataMax = endX;
                }
            }

            /// <summary>
            /// Scans forward while X stays within max, tracking the Y min and max over a run of points that share the same NaN state
            /// </summary>
            /// <returns></returns>
            private static unsafe bool ScanMinMaxBytes(sbyte* arrx, byte* arry, int start, int end, double max, out double yMin, out double yMax, out int iMinX, out int iMaxX, out int newSize)
            {
                // newSize counts the points the run consumed, so the caller can advance past them.
                newSize = 0;

                // If the first X already exceeds max, the loop never runs, newSize stays 0, both
                // indices stay at start and yMin and yMax hold the first Y.
                iMaxX = iMinX = start;

                double valueX = SByteToDouble(*arrx);
                double valueY = ByteToDouble(*arry);

                yMax = yMin = valueY;

                bool isNaN = false;
                bool hasNext = true;

                // The X limit is checked before each point, so the first point whose X exceeds max
                // ends the run without being included.
                while (valueX <= max && hasNext)
                {
                    var hasNaN = double.IsNaN(valueY);

                    // The first point fixes whether the run is NaN or not, and a later point in
                    // the other state ends the run before it is counted, so one run never mixes
                    // the two.
                    if (newSize == 0)
                    {
                        isNaN = hasNaN;
                    }
                    else if (isNaN != hasNaN)
                    {
                        break;
                    }

                    // Because of <= and >=, the later index wins on ties: for Y values 3, 1, 1, 5
                    // the minimum is reported at the third point and the maximum at the fourth.
                    if (valueY <= yMin)
                    {
                        iMinX = start;
                        yMin = valueY;
                    }

                    if (valueY >= yMax)
                    {
                        iMaxX = start;
                        yMax = valueY;
                    }

                    ++start;
                    ++newSize;

                    // end is compared with newSize, so it caps how many points are scanned from
                    // start rather than naming an absolute index: with start 10 and end 4, at most
                    // points 10 through 13 are read.
                    hasNext = newSize < end;

                    if (!hasNext)
                    {
                        break;
                    }

                    // Both pointers advance together and only after the count check, so no more
                    // than end points are read.
                    valueX = SByteToDouble(*++arrx);
                    valueY = ByteToDouble(*++arry);
                }

                // True means the run held real values, false means it was a run of NaN Y values.
                return !isNaN;
            }

            /// <summary>
            /// Widening sbyte or byte to double is exact, because every value of those types fits
            /// in a double.
            /// </summary>
            private static double SByteToDouble(sbyte value) => value;

            private static double ByteToDouble(byte value) => value;
        }
        private partial class SByteSByteResampler : PointResamplerBase<sbyte, sbyte>
        {
            /// <summary>
            /// Executes the resampling part taking into account the specified index range
            /// </summary>
            /// <param name="xValues"></param>
            /// <param name="yValues"></param>
            /// <param name="resamplingParams"></param>
            /// <param name="resamplingMode"></param>
            /// <param name="pointSeries"></param>
            public sealed override void Execute(IList<sbyte> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var indexRange = resamplingParams.PointRange;
                int pointsPerPixel = resamplingParams.ViewportWidth;

                // The bucket routines only append points, so the series is emptied before any of
                // them runs.
                pointSeries.Clear(false);

                // When resampling is not warranted, the range is handed to ResampleRows and no
                // mode is resolved.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, pointsPerPixel))
                {
                    ResampleRows(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Category data always uses MinMax, unsorted data falls back to None, sorted but
                // unevenly spaced data uses MinMaxWithUnevenSpacing, and sorted evenly spaced data
                // uses MinMax.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        if (!resamplingParams.IsSortedData)
                        {
                            resamplingMode = ResamplingMode.None;
                        }
                        else
                        {
                            if (!resamplingParams.IsEvenlySpacedData)
                            {
                                resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                            }
                            else
                            {
                                resamplingMode = ResamplingMode.MinMax;
                            }
                        }
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share one routine, and its last argument selects
                        // between the two behaviours.
                        MinMax(xValues, yValues, indexRange, pointsPerPixel, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only the uneven-spacing path receives the visible range, which it uses
                        // to bound X.
                        ResampleMinMaxUnevenSpacing(xValues, yValues, indexRange, pointsPerPixel, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, pointsPerPixel, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, indexRange, pointsPerPixel, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, pointsPerPixel, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, pointsPerPixel, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.None: //DOES NOT CHANGE
                        // Unlike the early ResampleRows call, this one passes false for the
                        // category flag whatever resamplingParams.IsCategoryData says.
                        ResampleRows(xValues, yValues, indexRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto: //IF HERE DO NOT RESAMPLE
                        return;
                    default:
                        return;
                }
            }

            /// <summary>
            /// Pick max where N points exist per pixel
            /// </summary>
            /// <param name="xValues"></param>
            /// <param name="yValues"></param>
            /// <param name="indexRange"></param>
            /// <param name="pointsPerPixel"></param>
            /// <param name="isCategoryAxis"></param>
            /// <param name="pointSeries"></param>
            private void ResampleMax(IList<sbyte> xValues, IList<sbyte> yValues, IndexRange indexRange, int pointsPerPixel, bool isCategoryAxis, IPointSeries pointSeries)
            {
                int end = indexRange.Max;
                int start = indexRange.Min;

                // The index range is inclusive, so 0..999 gives a count of 1000.
                int count = end - start + 1;
                // Integer division rounds step down: count 1000 with pointsPerPixel 100 gives step
                // 5 and capacity 200, which is about two output points per pixel.
                int step = count / (2 * pointsPerPixel);

                pointSeries.Capacity = count / step;

                // double.MinValue is the most negative finite double, so the first Y in each
                // bucket always replaces it.
                double elementMax = double.MinValue;
                int iMaxX = -1;
                int inc = 0;

                var arrY = yValues.ToUncheckedList();

                for (int i = start; i <= end; i++)
                {
                    double valueY = arrY[i];

                    // <= lets a later equal Y take the index, so the last occurrence of the bucket
                    // maximum is reported.
                    if (elementMax <= valueY)
                    {
                        iMaxX = i;
                        elementMax = valueY;
                    }

                    // A point is emitted only when a bucket fills. Points after the last full
                    // bucket add nothing: 1003 points with step 5 give 200 points, and the final 3
                    // are not emitted.
                    if (++inc >= step)
                    {
                        // The emitted X comes from the bucket's last index i, while the stored
                        // index is iMaxX. On a category axis the index itself serves as X.
                        double valueX = isCategoryAxis ? i : ConvertXValue(xValues[i]);

                        PointSeriesExtensions.AddPoint(pointSeries, iMaxX, valueX, elementMax);

                        // iMaxX is not reset, but resetting elementMax makes the next bucket's
                        // first Y overwrite it.
                        elementMax = double.MinValue;
                        inc = 0;
                    }
                }
            }

            /// <summary>
            /// Pick min where N points exist per pixel
            /// </summary>
            /// <param name="xValues"></param>
            /// <param name="yValues"></param>
            /// <param name="indexRange"></param>
            /// <param name="pointsPerPixel"></param>
            /// <param name="isCategoryAxis"></param>
            /// <param name="pointSeries"></param>
            private void ResampleMin(IList<sbyte> xValues, IList<sbyte> yValues, IndexRange indexRange, int pointsPerPixel, bool isCategoryAxis, IPointSeries pointSeries)
            {
                int end = indexRange.Max;
                int start = indexRange.Min;

                int count = end - start + 1;
                // Bucket sizing is the same as in ResampleMax.
                int step = count / (2 * pointsPerPixel);

                pointSeries.Capacity = count / step;

                double elementMin = double.MaxValue;
                int iMinX = -1;
                int inc = 0;

                var arrY = yValues.ToUncheckedList();

                for (int i = start; i <= end; i++)
                {
                    double valueY = arrY[i];

                    // >= makes the last occurrence of the bucket minimum win on ties, mirroring
                    // ResampleMax.
                    if (elementMin >= valueY)
                    {
                        elementMin = valueY;
                        iMinX = i;
                    }

                    if (++inc >= step)
                    {
                        double valueX = isCategoryAxis ? i : ConvertXValue(xValues[i]);

                        PointSeriesExtensions.AddPoint(pointSeries, iMinX, valueX, elementMin);

                        // double.MaxValue makes the next bucket's first Y the new minimum.
                        elementMin = double.MaxValue;
                        inc = 0;
                    }
                }
            }

            /// <summary>
            /// Pick mid where N points exist per pixel
            /// </summary>
            /// <param name="xValues"></param>
            /// <param name="yValues"></param>
            /// <param name="indexRange"></param>
            /// <param name="pointsPerPixel"></param>
            /// <param name="isCategoryAxis"></param>
            /// <param name="pointSeries"></param>
            private void ResampleMid(IList<sbyte> xValues, IList<sbyte> yValues, IndexRange indexRange, int pointsPerPixel, bool isCategoryAxis, IPointSeries pointSeries)
            {
                int end = indexRange.Max;
                int start = indexRange.Min;

                int count = end - start + 1;
                int step = count / (2 * pointsPerPixel);

                pointSeries.Capacity = count / step;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                int inc = 0;

                var arrY = yValues.ToUncheckedList();

                for (int i = start; i <= end; i++)
                {
                    double valueY = arrY[i];

                    // Both extremes are tracked so that the midpoint can be computed when the
                    // bucket fills.
                    minY = minY < valueY ? minY : valueY;
                    maxY = maxY > valueY ? maxY : valueY;

                    if (++inc >= step)
                    {
                        double valueX = isCategoryAxis ? i : ConvertXValue(xValues[i]);

                        // The Y is the centre of the bucket's range, not its average: Y values 2,
                        // 8, 5 give 0.5 * (8 + 2) = 5. The stored index is the bucket's last index
                        // i.
                        PointSeriesExtensions.AddPoint(pointSeries, i, valueX, 0.5 * (maxY + minY));

                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        inc = 0;
                    }
                }
            }

            /// <summary>
            /// Same flow as the byte-Y variant: GetDataBounds supplies the bounds, capacity is
            /// viewportWidth * 2 + 1, and the shared core routine processes start..end.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<sbyte> xValues, IList<sbyte> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryAxis, IRange visibleRange, IPointSeries pointSeries)
            {
                GetDataBounds(xValues, indexRange, visibleRange, out double dataMin, out double dataMax);

                var end = indexRange.Max;
                var start = indexRange.Min;

                // A viewport 500 wide gives a capacity of 1001.
                var capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;

                ResampleMinMaxUnevenSpacingCore(xValues, yValues, pointSeries, start, end, dataMin, dataMax, viewportWidth, isCategoryAxis);

                return pointSeries;
            }

            /// <summary>
            /// A non-null visible range that is not an IndexRange sets the bounds; otherwise the X
            /// values at both ends of the index range do, and both ends are read either way.
            /// </summary>
            private void GetDataBounds(IList<sbyte> xValues, IndexRange indexRange, IRange range, out double dataMin, out double dataMax)
            {
                var startX = ConvertXValue(xValues[indexRange.Min]);
                var endX = ConvertXValue(xValues[indexRange.Max]);

                if (range != null && range is IndexRange == false)
                {
                    dataMin = range.Min.ToDouble();
                    dataMax = range.Max.ToDouble();
                }
                else
                {
                    dataMin = startX;
                    dataMax = endX;
                }
            }

            /// <summary>
            /// Scans forward while X stays within max, tracking the Y min and max over a run of points that share the same NaN state
            /// </summary>
            /// <returns></returns>
            private static unsafe bool ScanMinMaxSBytes(sbyte* arrx, sbyte* arry, int start, int end, double max, out double yMin, out double yMax, out int iMinX, out int iMaxX, out int newSize)
            {
                // Works like ScanMinMaxBytes, but reads sbyte Y values.
                newSize = 0;

                iMaxX = iMinX = start;

                double valueX = ConvertXValue(*arrx);
                double valueY = ConvertYValue(*arry);

                yMax = yMin = valueY;

                bool isNaN = false;
                bool hasNext = true;

                // Points are consumed while X <= max and fewer than end points have been read. A
                // switch between NaN and non-NaN Y also ends the run.
                while (valueX <= max && hasNext)
                {
                    var hasNaN = double.IsNaN(valueY);

                    if (newSize == 0)
                    {
                        isNaN = hasNaN;
                    }
                    else if (isNaN != hasNaN)
                    {
                        break;
                    }

                    if (valueY <= yMin)
                    {
                        iMinX = start;
                        yMin = valueY;
                    }

                    if (valueY >= yMax)
                    {
                        iMaxX = start;
                        yMax = valueY;
                    }

                    ++start;
                    ++newSize;

                    hasNext = newSize < end;

                    if (!hasNext)
                    {
                        break;
                    }

                    valueX = ConvertXValue(*++arrx);
                    valueY = ConvertYValue(*++arry);
                }

                return !isNaN;
            }

            /// <summary>
            /// sbyte widens exactly to double, covering -128 to 127.
            /// </summary>
            private static double ConvertXValue(sbyte value) => value;

            private static double ConvertYValue(sbyte value) => value;
        }
    }
}
