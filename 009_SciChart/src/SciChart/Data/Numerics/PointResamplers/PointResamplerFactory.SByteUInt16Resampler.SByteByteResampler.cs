/*
 * Two nested resamplers reduce long series with sbyte X values to about two points per viewport
 * pixel: one for ushort Y values and one for byte Y values. Execute on the byte version checks
 * that resampling is needed, resolves Auto to a concrete mode from the category, sorted and
 * evenly-spaced flags, and sends the work to one method per mode. The bucket methods split the
 * index range into equal runs, reduce each run to one Y, and append it to the caller's
 * pointSeries. The range helpers find the X window and walk raw pointers to collect Y extremes up
 * to an X limit.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class SByteUInt16Resampler : PointResamplerBase<sbyte, ushort>
        {
            /// <summary>
            /// Emits one point per full bucket, carrying the bucket's largest Y and that point's
            /// index, with X taken from the bucket's last sample. Example: 1000 points and a
            /// 100-pixel viewport give buckets of 5 and a capacity of 200.
            /// </summary>
            private void ResampleMax(IList<sbyte> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                // Integer division leaves a remainder, so trailing points after the last full
                // bucket produce no output point.
                int bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;
                double max = double.MinValue;
                int maxPointIndex = -1;
                // The array is indexed with the same absolute indices as yValues, from
                // pointRange.Min to pointRange.Max, not from zero.
                ushort[] yArray = yValues.ToUncheckedList();
                for (int i = minIndex, bucketCount = 0; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    // Using <= lets a later equal value take over, so on ties the last index in
                    // the bucket is reported.
                    if (max <= y)
                    {
                        maxPointIndex = i;
                        max = y;
                    }
                    // The output X comes from index i, the bucket's last sample, while
                    // maxPointIndex may point earlier in the same bucket.
                    if (++bucketCount < bucketSize) continue;
                    double x = isCategoryData ? i : ConvertSByte(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxPointIndex, x, max);
                    // Resetting to MinValue makes the first Y of the next bucket always win, so
                    // maxPointIndex never carries over from the previous bucket.
                    max = double.MinValue;
                    bucketCount = 0;
                }
            }
            /// <summary>
            /// Mirrors ResampleMax but keeps the smallest Y per bucket, and on ties the last index
            /// that reached it.
            /// </summary>
            private void ResampleMin(IList<sbyte> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;
                double min = double.MaxValue;
                int minPointIndex = -1;
                ushort[] yArray = yValues.ToUncheckedList();
                for (int i = minIndex, bucketCount = 0; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    if (min >= y)
                    {
                        min = y;
                        minPointIndex = i;
                    }
                    if (++bucketCount < bucketSize) continue;
                    double x = isCategoryData ? i : ConvertSByte(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minPointIndex, x, min);
                    min = double.MaxValue;
                    bucketCount = 0;
                }
            }
            /// <summary>
            /// Plots the centre of each bucket's Y span, not its mean. Example: a bucket of 2, 8, 4
            /// gives 0.5 * (8 + 2) = 5.
            /// </summary>
            private void ResampleMid(IList<sbyte> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;
                double min = double.MaxValue, max = double.MinValue;
                ushort[] yArray = yValues.ToUncheckedList();
                for (int i = minIndex, bucketCount = 0; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    min = min < y ? min : y;
                    max = max > y ? max : y;
                    if (++bucketCount < bucketSize) continue;
                    double x = isCategoryData ? i : ConvertSByte(xValues[i]);
                    // Unlike Max and Min, the reported index is the bucket's last index i, because
                    // no single point holds the midpoint value.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    bucketCount = 0;
                }
            }
            /// <summary>
            /// Sizes the series for two points per pixel plus one, then passes the X window from
            /// GetDataRange to ResampleInRange, which fills pointSeries. The same series instance
            /// is returned.
            /// </summary>
            private IPointSeries ResampleRange(IList<sbyte> xValues, IList<ushort> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX, maxX;
                GetDataRange(xValues, pointRange, visibleRange, out minX, out maxX);
                int endIndex = pointRange.Max;
                int startIndex = pointRange.Min;
                pointSeries.Capacity = viewportWidth * 2 + 1;
                ResampleInRange(xValues, yValues, pointSeries, startIndex, endIndex, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }
            private void GetDataRange(IList<sbyte> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                // Both ends of pointRange are read even when a visible range replaces them, so
                // pointRange must be valid within xValues.
                double firstX = ConvertSByte(xValues[pointRange.Min]), lastX = ConvertSByte(xValues[pointRange.Max]);
                // An IndexRange holds indices, not X values, so in that case, or when no range is
                // given, the first and last X in pointRange become the window.
                if (visibleRange != null && visibleRange is IndexRange == false)
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
                else
                {
                    minX = firstX;
                    maxX = lastX;
                }
            }
            /// <summary>
            /// Walks the pointers forward from index while X stays at or below xLimit and fewer
            /// than count points have been read. It records min and max Y with their indices and
            /// reports in pointCount how many points were taken. It reads the first element before
            /// checking count, so at least one element must be readable.
            /// </summary>
            private static unsafe bool TryGetRangeIndices(sbyte* xValues, ushort* yValues, int index, int count, double xLimit, out double minY, out double maxY, out int minIndex, out int maxIndex, out int pointCount)
            {
                pointCount = 0;
                maxIndex = minIndex = index;
                double x = ConvertSByte(*xValues);
                double y = ConvertUShort(*yValues);
                // Seeding with the first Y means, if the first X already exceeds xLimit, the
                // outputs describe that point with pointCount 0.
                maxY = minY = y;
                bool isNaN = false;
                bool hasMore = true;
                while (x <= xLimit && hasMore)
                {
                    bool yIsNaN = double.IsNaN(y);
                    // The first point fixes whether this run is NaN or not, and the run ends at
                    // the first point that differs. Y here comes from a ushort and is never NaN,
                    // so no split happens and the method returns true.
                    if (pointCount == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }
                    // Both comparisons use the inclusive form, so on equal values the later index
                    // is kept.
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
                    hasMore = pointCount < count;
                    // Pointers move only while points remain, so nothing past count elements is
                    // read.
                    if (hasMore)
                    {
                        x = ConvertSByte(*++xValues);
                        y = ConvertUShort(*++yValues);
                    }
                }
                // A false result tells the caller the run was all NaN, so its min and max are not
                // plottable values.
                return !isNaN;
            }
            /// <summary>
            /// Widening sbyte to double is exact, and category data skips it by using the index as
            /// X.
            /// </summary>
            private static double ConvertSByte(sbyte value)
            {
                return value;
            }
            private static double ConvertUShort(ushort value)
            {
                return value;
            }
        }

        private partial class SByteByteResampler : PointResamplerBase<sbyte, byte>
        {
            /// <summary>
            /// Output always starts from a cleared series, so every return path, including the
            /// default case, leaves only what this call adds.
            /// </summary>
            public sealed override void Execute(IList<sbyte> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                // When resampling is not needed, the raw points are copied as they are, keeping
                // the caller's category flag.
                if (PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth) == false)
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                // Auto picks MinMax for category data, which is spaced by index. Unsorted X cannot
                // be bucketed by position, so it falls back to None. Sorted data uses plain MinMax
                // only when spacing is even.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData == false)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    else
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }
                switch (resamplingMode)
                {
                    case ResamplingMode.None:
                        // Here category is passed as false, so X values come from the data even
                        // when the flag was set.
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        return;
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax shares ResampleMinMax, and the final true argument is the only
                        // difference from MinMax.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        return;
                    // Unlisted modes return with the series left empty after the earlier Clear.
                    default:
                        return;
                }
            }
            /// <summary>
            /// Same bucketing as the ushort version, with byte Y values, and with X converted
            /// through SByteToDouble.
            /// </summary>
            private void ResampleMax(IList<sbyte> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;
                double max = double.MinValue;
                int maxPointIndex = -1;
                byte[] yArray = yValues.ToUncheckedList();
                for (int i = minIndex, bucketCount = 0; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    // Ties keep the last index here too, because the comparison is inclusive.
                    if (max <= y)
                    {
                        maxPointIndex = i;
                        max = y;
                    }
                    if (++bucketCount < bucketSize) continue;
                    double x = isCategoryData ? i : SByteToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxPointIndex, x, max);
                    max = double.MinValue;
                    bucketCount = 0;
                }
            }
            /// <summary>
            /// Keeps each full bucket's smallest byte Y; leftover points after the last full bucket
            /// are not emitted.
            /// </summary>
            private void ResampleMin(IList<sbyte> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;
                double min = double.MaxValue;
                int minPointIndex = -1;
                byte[] yArray = yValues.ToUncheckedList();
                for (int i = minIndex, bucketCount = 0; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    // The inclusive comparison moves minPointIndex to the latest index holding the
                    // minimum.
                    if (min >= y)
                    {
                        min = y;
                        minPointIndex = i;
                    }
                    if (++bucketCount < bucketSize) continue;
                    double x = isCategoryData ? i : SByteToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minPointIndex, x, min);
                    min = double.MaxValue;
                    bucketCount = 0;
                }
            }
            /// <summary>
            /// Emits the midpoint of each bucket's byte Y span at the bucket's last index, for
            /// example 0.5 * (200 + 10) = 105.
            /// </summary>
            private void ResampleMid(IList<sbyte> xValues, IList<byte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;
                double min = double.MaxValue, max = double.MinValue;
                byte[] yArray = yValues.ToUncheckedList();
                for (int i = minIndex, bucketCount = 0; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    min = min < y ? min : y;
                    max = max > y ? max : y;
                    if (++bucketCount < bucketSize) continue;
                    double x = isCategoryData ? i : SByteToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    bucketCount = 0;
                }
            }
        }
    }
}
