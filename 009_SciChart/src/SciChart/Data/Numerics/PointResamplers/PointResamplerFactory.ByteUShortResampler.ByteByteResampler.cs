/*
 * Downsamples byte X series paired with ushort or byte Y values into a point series sized to the
 * viewport. Execute clears the output and decides whether resampling is needed. It then resolves
 * Auto into a concrete mode from the category, sorted and evenly-spaced flags, and calls one
 * bucket routine. The fixed-bucket routines (Max, Min, Mid) walk the index range once, cut it into
 * runs of pointCount / (2 * viewport width) samples and emit one point per full run. The
 * uneven-spacing path fixes X bounds with GetRangeBounds and hands the work to
 * ResampleVisibleRange; ScanBucketExtremes reads raw pointers to find one bucket's Y extremes up
 * to an X limit.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;
    using System.Collections.Generic;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ByteUShortResampler : PointResamplerBase<byte, ushort>
        {
            /// <summary>
            /// Emits one point per full bucket. Its Y is the midpoint of the bucket's minimum and
            /// maximum, and its index and X come from the bucket's last sample. Example: min 0, max
            /// 999 and mipFactor 100 give pointCount 1000, bucketSize 200, pointsPerBucket 5 and
            /// capacity 200; samples 0..4 with Y 2, 9, 4, 6, 3 emit index 4 with Y 0.5 * (9 + 2) =
            /// 5.5.
            /// </summary>
            private void ResampleMid(IList<byte> xValues, IList<ushort> yValues, IndexRange indexRange, int mipFactor, bool isCategory, IPointSeries pointData)
            {
                int maxIndex = indexRange.Max;
                int minIndex = indexRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = 2 * mipFactor;
                // pointsPerBucket is a divisor on the next line, so the range must hold at least 2
                // * mipFactor points. Integer division drops the remainder, so the last pointCount
                // % pointsPerBucket samples never fill a bucket and are not emitted; with 1001
                // points and pointsPerBucket 5 the capacity is 200 and index 1000 is left over.
                int pointsPerBucket = pointCount / bucketSize;
                int capacity = pointCount / pointsPerBucket;
                pointData.Capacity = capacity;
                double currentMinimum = double.MaxValue;
                double currentMaximum = double.MinValue;
                // The array is indexed by absolute position i, starting at minIndex rather than
                // zero.
                ushort[] yArray = yValues.ToUncheckedList<ushort>();
                int pointCounter = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    // The running extremes start at the double sentinels, so the first sample of
                    // each bucket always replaces both.
                    currentMinimum = currentMinimum < y ? currentMinimum : y;
                    currentMaximum = currentMaximum > y ? currentMaximum : y;
                    // The pre-increment closes the bucket on its pointsPerBucket-th sample, after
                    // which the counter and extremes reset for the next bucket.
                    if (++pointCounter >= pointsPerBucket)
                    {
                        // Category data uses the sample index as X; otherwise the byte X value is
                        // widened to double.
                        double category = isCategory ? i : ByteToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointData, i, category, 0.5 * (currentMaximum + currentMinimum));
                        currentMinimum = double.MaxValue;
                        currentMaximum = double.MinValue;
                        pointCounter = 0;
                    }
                }
            }

            /// <summary>
            /// Sets capacity to 2 * mipFactor + 1 and passes the X bounds from GetRangeBounds to
            /// ResampleVisibleRange, which does the bucketing; returns the same pointData instance
            /// it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<byte> xValues, IList<ushort> yValues, IndexRange indexRange, int mipFactor, bool isCategory, IRange visibleRange, IPointSeries pointData)
            {
                double xMin;
                double xMax;
                GetRangeBounds(xValues, indexRange, visibleRange, out xMin, out xMax);
                int maxIndex = indexRange.Max;
                int minIndex = indexRange.Min;
                int capacity = mipFactor * 2 + 1;
                pointData.Capacity = capacity;
                ResampleVisibleRange(xValues, yValues, pointData, minIndex, maxIndex, xMin, xMax, mipFactor, isCategory);
                return pointData;
            }

            /// <summary>
            /// Defaults the bounds to the X values at the two ends of indexRange. They are replaced
            /// by visibleRange's Min and Max only when a visible range is given that is not itself
            /// an IndexRange, so an index-based range never overrides data X values.
            /// </summary>
            private void GetRangeBounds(IList<byte> xValues, IndexRange indexRange, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = ByteToDouble(xValues[indexRange.Min]);
                xMax = ByteToDouble(xValues[indexRange.Max]);
                if ((visibleRange != null) && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward while X stays at or below xLimit, for at most maxCount samples,
            /// recording the smallest and largest Y with their indexes; length returns how many
            /// samples were consumed. The first sample fixes whether the run is NaN or numeric, and
            /// the scan stops at the first sample that differs, so one bucket never mixes the two.
            /// Returns true when the run was numeric.
            /// </summary>
            private static unsafe bool ScanBucketExtremes(byte* xPtr, ushort* yPtr, int index, int maxCount, double xLimit, out double newYMin, out double newYMax, out int minYIndex, out int maxYIndex, out int length)
            {
                // Outputs start at the first sample, so if its X already exceeds xLimit the loop
                // is skipped and the method returns true with length 0 and both extremes equal to
                // that Y.
                length = 0;
                maxYIndex = index;
                minYIndex = index;
                double x = ByteToDouble(*xPtr);
                double y = UShortToDouble(*yPtr);
                newYMax = y;
                newYMin = y;
                bool isNaNRun = false;
                bool hasMore = true;
                while (x <= xLimit && hasMore)
                {
                    bool isNaN = double.IsNaN(y);
                    if (length == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }
                    // The <= and >= comparisons let a later equal value take the index, so ties
                    // report the last occurrence; a NaN Y fails both and leaves the indexes
                    // unchanged.
                    if (y <= newYMin)
                    {
                        minYIndex = index;
                        newYMin = y;
                    }
                    if (y >= newYMax)
                    {
                        maxYIndex = index;
                        newYMax = y;
                    }
                    index++;
                    length++;
                    // The pointers advance only while another sample is allowed, so nothing beyond
                    // maxCount samples is read.
                    hasMore = length < maxCount;
                    if (hasMore)
                    {
                        x = ByteToDouble(*(++xPtr));
                        y = UShortToDouble(*(++yPtr));
                    }
                }
                return !isNaNRun;
            }

            /// <summary>
            /// A widening cast: every byte and ushort value is exactly representable as a double.
            /// </summary>
            private static double ByteToDouble(byte value) => 
                (double) value;

            private static double UShortToDouble(ushort value) => 
                (double) value;
        }

        private partial class ByteByteResampler : PointResamplerBase<byte, byte>
        {
            public sealed override void Execute(IList<byte> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                int resamplingWidth;
                IndexRange indexRange = resamplingParams.PointRange;
                resamplingWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                // When ShouldResample declines, the range is copied through ResampleNone with the
                // caller's category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, resamplingWidth))
                {
                    ResampleNone(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    // Auto resolution: category data and sorted, evenly spaced data use MinMax;
                    // sorted, unevenly spaced data uses MinMaxWithUnevenSpacing; unsorted
                    // non-category data falls back to None.
                    if (resamplingMode == ResamplingMode.Auto)
                    {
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
                            else
                            {
                                resamplingMode = ResamplingMode.None;
                            }
                        }
                        else
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                    }
                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            // MinMax and MinOrMax share ResampleMinMax and differ only in the last
                            // flag, which is false here and true for MinOrMax.
                            ResampleMinMax(xValues, yValues, indexRange, resamplingWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;

                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            ResampleMinMaxUneven(xValues, yValues, indexRange, resamplingWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;

                        case ResamplingMode.Max:
                            ResampleMax(xValues, yValues, indexRange, resamplingWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;

                        case ResamplingMode.MinOrMax:
                            ResampleMinMax(xValues, yValues, indexRange, resamplingWidth, resamplingParams.IsCategoryData, pointSeries, true);
                            break;

                        case ResamplingMode.Min:
                            ResampleMin(xValues, yValues, indexRange, resamplingWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;

                        case ResamplingMode.Mid:
                            ResampleMid(xValues, yValues, indexRange, resamplingWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;

                        case ResamplingMode.None:
                            // Reached for an explicit None or for unsorted non-category data after
                            // Auto resolution; the category flag is passed as false.
                            ResampleNone(xValues, yValues, indexRange, false, pointSeries);
                            break;

                        // Auto has already been replaced above, so this case does nothing.
                        case ResamplingMode.Auto:
                            break;
                    }
                }
            }

            /// <summary>
            /// Emits one point per full bucket carrying the bucket's largest Y and that sample's
            /// index, with X taken from the bucket's last sample. Example: pointCount 10 and
            /// mipFactor 2 give pointsPerBucket 2 and capacity 5. Y 3, 7 emits index 1 with Y 7; Y
            /// 7, 1 emits index 2 with Y 7 and the X of index 3.
            /// </summary>
            private void ResampleMax(IList<byte> xValues, IList<byte> yValues, IndexRange indexRange, int mipFactor, bool isCategory, IPointSeries pointData)
            {
                int maxIndex = indexRange.Max;
                int minIndex = indexRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = 2 * mipFactor;
                // Same bucket arithmetic as ResampleMid: pointsPerBucket must be nonzero, and
                // trailing samples that do not fill a bucket are dropped.
                int pointsPerBucket = pointCount / bucketSize;
                int capacity = pointCount / pointsPerBucket;
                pointData.Capacity = capacity;
                double currentMaximum = double.MinValue;
                int currentIndex = -1;
                byte[] yArray = yValues.ToUncheckedList<byte>();
                int pointCounter = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    // With <=, a later equal Y takes the index. A byte is never below
                    // double.MinValue, so the first sample of each bucket always resets
                    // currentIndex and the previous bucket's index is never emitted.
                    if (currentMaximum <= y)
                    {
                        currentIndex = i;
                        currentMaximum = y;
                    }
                    if (++pointCounter >= pointsPerBucket)
                    {
                        double category = isCategory ? i : ToDoubleX(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointData, currentIndex, category, currentMaximum);
                        currentMaximum = double.MinValue;
                        pointCounter = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax but keeps the smallest Y per bucket. The &gt;= comparison gives
            /// ties to the later index, and the double.MaxValue reset guarantees each bucket's
            /// first sample is taken.
            /// </summary>
            private void ResampleMin(IList<byte> xValues, IList<byte> yValues, IndexRange indexRange, int mipFactor, bool isCategory, IPointSeries pointData)
            {
                int maxIndex = indexRange.Max;
                int minIndex = indexRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = 2 * mipFactor;
                int pointsPerBucket = pointCount / bucketSize;
                int capacity = pointCount / pointsPerBucket;
                pointData.Capacity = capacity;
                double currentMinimum = double.MaxValue;
                int currentIndex = -1;
                byte[] yArray = yValues.ToUncheckedList<byte>();
                int pointCounter = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    if (currentMinimum >= y)
                    {
                        currentMinimum = y;
                        currentIndex = i;
                    }
                    if (++pointCounter >= pointsPerBucket)
                    {
                        double category = isCategory ? i : ToDoubleX(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointData, currentIndex, category, currentMinimum);
                        currentMinimum = double.MaxValue;
                        pointCounter = 0;
                    }
                }
            }

            private void ResampleMid(IList<byte> xValues, IList<byte> yValues, IndexRange indexRange, int mipFactor, bool isCategory, IPointSeries pointData)
            {
                int maxIndex = indexRange.Max;
                int minIndex = indexRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int bucketSize = 2 * mipFactor;
                int pointsPerBucket = pointCount / bucketSize;
                int capacity = pointCount / pointsPerBucket;
                pointData.Capacity = capacity;
                double currentMinimum = double.MaxValue;
                double currentMaximum = double.MinValue;
                byte[] yArray = yValues.ToUncheckedList<byte>();
                int pointCounter = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double y = yArray[i];
                    currentMinimum = currentMinimum < y ? currentMinimum : y;
                    currentMaximum = currentMaximum > y ? currentMaximum : y;
                    if (++pointCounter >= pointsPerBucket)
                    {
                        double category = isCategory ? i : ToDoubleX(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointData, i, category, 0.5 * (currentMaximum + currentMinimum));
                        currentMinimum = double.MaxValue;
                        currentMaximum = double.MinValue;
                        pointCounter = 0;
                    }
                }
            }

            /// <summary>
            /// The same flow as the byte/ushort version: bounds from GetRangeBounds, capacity 2 *
            /// mipFactor + 1, and bucketing in ResampleVisibleRange.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<byte> xValues, IList<byte> yValues, IndexRange indexRange, int mipFactor, bool isCategory, IRange visibleRange, IPointSeries pointData)
            {
                double xMin;
                double xMax;
                GetRangeBounds(xValues, indexRange, visibleRange, out xMin, out xMax);
                int maxIndex = indexRange.Max;
                int minIndex = indexRange.Min;
                int capacity = mipFactor * 2 + 1;
                pointData.Capacity = capacity;
                ResampleVisibleRange(xValues, yValues, pointData, minIndex, maxIndex, xMin, xMax, mipFactor, isCategory);
                return pointData;
            }

            private void GetRangeBounds(IList<byte> xValues, IndexRange indexRange, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = ToDoubleX(xValues[indexRange.Min]);
                xMax = ToDoubleX(xValues[indexRange.Max]);
                if ((visibleRange != null) && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }
        }
    }
}
