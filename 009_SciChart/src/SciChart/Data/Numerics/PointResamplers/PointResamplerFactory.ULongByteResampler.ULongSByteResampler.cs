/*
 * Reduces a series with ulong x values and byte or sbyte y values to fewer points for drawing,
 * with one nested resampler per y type. Each Execute clears the output series first. It then
 * either copies the point range unchanged or resolves a reduction mode, turning Auto into a
 * concrete mode from the category, sorted and evenly spaced flags, and dispatches to one routine.
 * The fixed-bucket routines split the point range into count / (2 * viewport width) samples per
 * bucket and append one point per full bucket to the caller's series. The uneven-spacing path
 * works from x bounds instead, and ScanBucketExtremes finds the y extremes over one x interval
 * through raw pointers.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ULongByteResampler : PointResamplerBase<ulong, byte>
        {
            /// <summary>
            /// Entry point for one ulong/byte series. The output series is cleared before anything
            /// else, so every routine below appends onto an empty series. valuesPerPixel is the
            /// viewport width, and the bucket routines make twice that many buckets.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int valuesPerPixel = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                // When ShouldResample rejects reduction for this mode, range and width, the point
                // range is copied and no mode resolution happens.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, valuesPerPixel))
                {
                    this.CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    // Auto is resolved in this order: category data uses MinMax, sorted evenly
                    // spaced data also uses MinMax, sorted unevenly spaced data uses
                    // MinMaxWithUnevenSpacing, and unsorted data falls back to None, a plain copy.
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        if (resamplingParams.IsCategoryData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (resamplingParams.IsSortedData && resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (resamplingParams.IsSortedData)
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        else
                            resamplingMode = ResamplingMode.None;
                    }
                    // MinMax and MinOrMax share ResampleMinAndMax and differ only in its last
                    // flag. A mode with no case here adds nothing, so the series stays as cleared
                    // above.
                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            this.ResampleMinAndMax(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            this.ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            this.ResampleMax(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            this.ResampleMinAndMax(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            this.ResampleMin(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            this.ResampleMid(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            // Unlike the copy above, this passes false as the category flag
                            // whatever the parameters say.
                            this.CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                            break;
                    }
                }
            }

            /// <summary>
            /// Splits the point range into consecutive buckets of bucketSize samples. For each full
            /// bucket it adds the largest y, together with the index where that y occurred.
            /// </summary>
            private void ResampleMax(IList<ulong> xValues, IList<byte> yValues, IndexRange pointRange, int valuesPerPixel, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                // For indices 0..999 and a viewport width of 100, count is 1000, bucketCount is
                // 200, bucketSize is 5 and capacity is 200 points.
                int count = maxIndex - minIndex + 1;
                int bucketCount = 2 * valuesPerPixel;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                // double.MinValue is below every byte, so the first sample of each bucket always
                // becomes the running maximum. That also overwrites maxValueIndex, which is never
                // reset between buckets.
                double maxValue = double.MinValue;
                int maxValueIndex = -1;
                // The array is indexed with absolute indices from pointRange, not offsets from
                // minIndex, so it must reach through maxIndex.
                byte[] yArray = ListExtensions.ToUncheckedList<byte>(yValues);
                int index = minIndex;
                int bucketPosition = 0;
                while (index <= maxIndex)
                {
                    double y = yArray[index];
                    // The <= comparison lets a later equal value take over, so ties report the
                    // last index that holds the maximum.
                    if (maxValue <= y)
                    {
                        maxValueIndex = index;
                        maxValue = y;
                    }
                    // The pre-increment counts the current sample first, so a bucket closes on its
                    // bucketSize-th sample and then its counters start over.
                    if (++bucketPosition >= bucketSize)
                    {
                        // For category data x is the bucket's last index itself. Otherwise x is
                        // the x value at that index.
                        double x = isCategoryData ? (double)index : UlongToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxValueIndex, x, maxValue);
                        maxValue = double.MinValue;
                        bucketPosition = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest y per bucket, with the same bucket
            /// sizing and the same x choice.
            /// </summary>
            private void ResampleMin(IList<ulong> xValues, IList<byte> yValues, IndexRange pointRange, int valuesPerPixel, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int count = maxIndex - minIndex + 1;
                int bucketCount = 2 * valuesPerPixel;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                // double.MaxValue is above every byte, so each bucket's first sample seeds the
                // minimum.
                double minValue = double.MaxValue;
                int minValueIndex = -1;
                byte[] yArray = ListExtensions.ToUncheckedList<byte>(yValues);
                int index = minIndex;
                int bucketPosition = 0;
                while (index <= maxIndex)
                {
                    double y = yArray[index];
                    // The >= comparison makes ties report the last index that holds the minimum.
                    if (minValue >= y)
                    {
                        minValue = y;
                        minValueIndex = index;
                    }
                    if (++bucketPosition >= bucketSize)
                    {
                        double x = isCategoryData ? (double)index : UlongToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, minValueIndex, x, minValue);
                        minValue = double.MaxValue;
                        bucketPosition = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Adds one point per full bucket whose y is the midpoint of the bucket's minimum and
            /// maximum, not the mean. For bucket values 2, 8 and 5 the point is 0.5 * (8 + 2) = 5.
            /// Both the point's index and its x come from the bucket's last sample.
            /// </summary>
            private void ResampleMid(
              IList<ulong> xValues,
              IList<byte> yValues,
              IndexRange pointRange,
              int valuesPerPixel,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int count = maxIndex - minIndex + 1;
                int bucketCount = 2 * valuesPerPixel;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double minValue = double.MaxValue;
                double maxValue = double.MinValue;
                byte[] yArray = ListExtensions.ToUncheckedList<byte>(yValues);
                int index = minIndex;
                int bucketPosition = 0;
                while (index <= maxIndex)
                {
                    double y = yArray[index];
                    // Both extremes are updated from the same sample and are reset together when
                    // the bucket closes.
                    minValue = minValue < y ? minValue : y;
                    maxValue = maxValue > y ? maxValue : y;
                    if (++bucketPosition >= bucketSize)
                    {
                        double x = isCategoryData ? (double)index : UlongToDouble(xValues[index]);
                        // Unlike ResampleMax and ResampleMin, the index added here is the bucket's
                        // last index, not the index of an extreme.
                        PointSeriesExtensions.AddPoint(pointSeries, index, x, 0.5 * (maxValue + minValue));
                        minValue = double.MaxValue;
                        maxValue = double.MinValue;
                        bucketPosition = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Sets the capacity to two points per pixel plus one, which is 201 for a width of 100.
            /// It then passes the x bounds and the index bounds to MinMaxUnevenSpacing and returns
            /// the same series it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(
              IList<ulong> xValues,
              IList<byte> yValues,
              IndexRange pointRange,
              int valuesPerPixel,
              bool isCategoryData,
              IRange visibleRange,
              IPointSeries pointSeries)
            {
                // The bounds come back as doubles, so the later work compares in double space
                // rather than in ulong.
                this.GetDoubleXRange(xValues, pointRange, visibleRange, out double dataMin, out double dataMax);
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int capacity = valuesPerPixel * 2 + 1;
                pointSeries.Capacity = capacity;
                this.MinMaxUnevenSpacing(xValues, yValues, pointSeries, minIndex, maxIndex, dataMin, dataMax, valuesPerPixel, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Sets the x bounds to the x values at the first and last index of the point range, so
            /// both indices must be valid in xValues. A non-null visible range replaces them with
            /// its own Min and Max converted to double. An IndexRange is the exception, because in
            /// this code that type carries indices, as pointRange does.
            /// </summary>
            private void GetDoubleXRange(IList<ulong> xValues, IndexRange pointRange, IRange visibleRange, out double dataMin, out double dataMax)
            {
                dataMin = UlongToDouble(xValues[pointRange.Min]);
                dataMax = UlongToDouble(xValues[pointRange.Max]);
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    dataMin = IComparableExtensions.ToDouble(visibleRange.Min);
                    dataMax = IComparableExtensions.ToDouble(visibleRange.Max);
                }
            }

            /// <summary>
            /// Walks xPtr and yPtr forward together from minIndex to find the minimum and maximum y
            /// of one bucket. It stops when x passes xMax, when numIterations samples are counted,
            /// or when a sample's NaN state differs from the first sample's. The first x and y are
            /// read before any check, so both pointers must address at least one element.
            /// </summary>
            private static unsafe bool ScanBucketExtremes(
              ulong* xPtr,
              byte* yPtr,
              int minIndex,
              int numIterations,
              double xMax,
              out double minValue,
              out double maxValue,
              out int minValueIndex,
              out int maxValueIndex,
              out int numValidIterations)
            {
                numValidIterations = 0;
                minValueIndex = minIndex;
                maxValueIndex = minIndex;
                double x = UlongToDouble(*xPtr);
                double y = ByteToDouble(*yPtr);
                minValue = y;
                maxValue = y;
                // The first sample fixes whether the bucket is a NaN run. A later sample of the
                // other kind ends the scan without being counted in numValidIterations.
                bool isNaNBucket = false;
                bool keepScanning = true;
                // The loop runs at least once whenever the first x is within xMax, even if
                // numIterations is zero or less.
                while (x <= xMax && keepScanning)
                {
                    bool isNaN = double.IsNaN(y);
                    if (numValidIterations == 0)
                        isNaNBucket = isNaN;
                    else if (isNaNBucket != isNaN)
                        break;
                    // The <= and >= comparisons let later equal values win. With y values 3, 7, 3,
                    // minValueIndex ends on the third sample and maxValueIndex on the second.
                    if (y <= minValue)
                    {
                        minValueIndex = minIndex;
                        minValue = y;
                    }
                    if (y >= maxValue)
                    {
                        maxValueIndex = minIndex;
                        maxValue = y;
                    }
                    // minIndex serves as the running absolute index reported through minValueIndex
                    // and maxValueIndex.
                    minIndex++;
                    numValidIterations++;
                    keepScanning = numValidIterations < numIterations;
                    // The pointers advance only when another iteration is allowed, so for a
                    // positive numIterations at most that many samples are read.
                    if (keepScanning)
                    {
                        x = UlongToDouble(*(xPtr = xPtr + 1));
                        y = ByteToDouble(*(yPtr = yPtr + 1));
                    }
                }
                // Returns true when the scanned run held ordinary values and false when it was a
                // run of NaN.
                return !isNaNBucket;
            }

            /// <summary>
            /// Implicit ulong-to-double conversion. Values above 2^53 round to the nearest
            /// representable double, so nearby large x values can map to the same double.
            /// </summary>
            private static double UlongToDouble(ulong value)
            {
                return value;
            }

            /// <summary>
            /// Every byte value converts to double exactly.
            /// </summary>
            private static double ByteToDouble(byte value)
            {
                return value;
            }
        }

        private partial class ULongSByteResampler : PointResamplerBase<ulong, sbyte>
        {
            /// <summary>
            /// Same flow as the byte resampler's Execute, but for sbyte y values. Here
            /// MinMaxWithUnevenSpacing dispatches to ResampleMinMax rather than
            /// ResampleMinMaxUnevenSpacing.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int valuesPerPixel = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, valuesPerPixel))
                {
                    this.CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        if (resamplingParams.IsCategoryData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (resamplingParams.IsSortedData && resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (resamplingParams.IsSortedData)
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                        else
                            resamplingMode = ResamplingMode.None;
                    }
                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            this.ResampleMinAndMax(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            this.ResampleMinMax(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            this.ResampleMax(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.MinOrMax:
                            this.ResampleMinAndMax(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            this.ResampleMin(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            this.ResampleMid(xValues, yValues, pointRange, valuesPerPixel, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        case ResamplingMode.None:
                            this.CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                            break;
                    }
                }
            }

            private void ResampleMax(
              IList<ulong> xValues,
              IList<sbyte> yValues,
              IndexRange pointRange,
              int valuesPerPixel,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int count = maxIndex - minIndex + 1;
                int bucketCount = 2 * valuesPerPixel;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                // double.MinValue is below every sbyte, including -128, so each bucket's first
                // sample still seeds the maximum.
                double maxValue = double.MinValue;
                int maxValueIndex = -1;
                sbyte[] yArray = ListExtensions.ToUncheckedList<sbyte>(yValues);
                int index = minIndex;
                int bucketPosition = 0;
                while (index <= maxIndex)
                {
                    double y = yArray[index];
                    // As in the byte version, <= makes a later equal value take over, so ties
                    // report the last index that holds the maximum.
                    if (maxValue <= y)
                    {
                        maxValueIndex = index;
                        maxValue = y;
                    }
                    // A bucket closes on its bucketSize-th sample. The point's x is the bucket's
                    // last index for category data, and that index's x value otherwise.
                    if (++bucketPosition >= bucketSize)
                    {
                        double x = isCategoryData ? (double)index : ToDoubleFromULong(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxValueIndex, x, maxValue);
                        maxValue = double.MinValue;
                        bucketPosition = 0;
                    }
                    index++;
                }
            }
        }
    }
}
