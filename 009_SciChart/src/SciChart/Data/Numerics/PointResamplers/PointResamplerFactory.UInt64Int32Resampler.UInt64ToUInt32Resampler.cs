/*
 * Downsamples the selected slice of a ulong-X series into an IPointSeries so that about two points
 * per viewport pixel remain. Execute clears the output, then either copies the slice as is or
 * picks a resampling mode (resolving Auto from the category, sorted and evenly-spaced flags) and
 * sends the data to one bucket routine. The fixed-bucket routines split the slice into runs of
 * pointCount / (2 * viewportWidth) points and append one point per full run. The uneven routines
 * first fix an X window from the visible range or from the slice ends, then hand it to a bucket
 * scanner. TryScanBucket walks raw x/y pointers in step until an X limit or a count is reached.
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
        private partial class UInt64Int32Resampler : PointResamplerBase<ulong, int>
        {
            /// <summary>
            /// Appends one point per full bucket carrying the smallest Y in that bucket and the
            /// index where it occurred.
            /// </summary>
            private void ResampleMaxPoints(IList<ulong> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var pointCount = max - min + 1;
                // With 10000 points and viewportWidth 1000, bucketSize is 10000 / 2000 = 5 and
                // capacity is 2000; with 10003 points the capacity is still 2000.
                var bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;

                var minY = double.MaxValue;
                var minIndex = -1;
                var values = yValues.ToUncheckedList();
                var bucketCount = 0;
                for (var i = min; i <= max; i++)
                {
                    double value = values[i];
                    // Using >= means ties move minIndex to the later index.
                    if (minY >= value)
                    {
                        minIndex = i;
                        minY = value;
                    }

                    // A point is emitted only when a bucket fills, so trailing points past the
                    // last full bucket (3 of 10003 in the example above) add nothing.
                    if (++bucketCount < bucketSize)
                    {
                        continue;
                    }

                    // X comes from the last index of the bucket, while the stored index is
                    // minIndex, so X and index may refer to different samples.
                    var x = isCategoryData ? i : ToDoubleFromX(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                    minY = double.MaxValue;
                    bucketCount = 0;
                }
            }

            /// <summary>
            /// Emits one point per full bucket at the bucket's last index, with Y halfway between
            /// the bucket's minimum and maximum.
            /// </summary>
            private void ResampleMidPoints(IList<ulong> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var pointCount = max - min + 1;
                var bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;

                var minY = double.MaxValue;
                var maxY = double.MinValue;
                var values = yValues.ToUncheckedList();
                var bucketCount = 0;
                for (var i = min; i <= max; i++)
                {
                    double value = values[i];
                    minY = Math.Min(minY, value);
                    maxY = Math.Max(maxY, value);

                    if (++bucketCount < bucketSize)
                    {
                        continue;
                    }

                    var x = isCategoryData ? i : ToDoubleFromX(xValues[i]);
                    // For bucket values 2, 8 and 5 the emitted Y is 0.5 * (8 + 2) = 5.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    bucketCount = 0;
                }
            }

            /// <summary>
            /// Sets the X window and capacity, then lets ResampleUnevenBucket fill pointSeries
            /// across the whole slice. The same series instance is returned.
            /// </summary>
            private IPointSeries ResampleUnevenPoints(IList<ulong> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                GetRangeBounds(xValues, pointRange, visibleRange, out var rangeMin, out var rangeMax);
                var max = pointRange.Max;
                var min = pointRange.Min;
                // Room for two points per pixel plus one, e.g. 1601 for a width of 800.
                pointSeries.Capacity = viewportWidth * 2 + 1;
                ResampleUnevenBucket(xValues, yValues, pointSeries, min, max, rangeMin, rangeMax, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Yields the X window for uneven resampling as doubles.
            /// </summary>
            private void GetRangeBounds(IList<ulong> xValues, IndexRange pointRange, IRange visibleRange, out double rangeMin, out double rangeMax)
            {
                var first = ToDoubleFromX(xValues[pointRange.Min]);
                var last = ToDoubleFromX(xValues[pointRange.Max]);
                // A non-index visible range supplies the window in data units. A null range or an
                // IndexRange falls back to the X values at the slice's first and last index.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    rangeMin = visibleRange.Min.ToDouble();
                    rangeMax = visibleRange.Max.ToDouble();
                }
                else
                {
                    rangeMin = first;
                    rangeMax = last;
                }
            }

            /// <summary>
            /// Scans from index while X stays at or below xLimit and fewer than maxCount points are
            /// read, tracking the min and max Y and their indices. The pointers must address the
            /// element at index, with maxCount elements readable. The result is false only for a
            /// bucket made of NaN Y values.
            /// </summary>
            private unsafe static bool TryScanBucket(ulong* xPointer, int* yPointer, int index, int maxCount, double xLimit, out double minY,
                out double maxY, out int minIndex, out int maxIndex, out int scannedCount)
            {
                scannedCount = 0;
                maxIndex = (minIndex = index);
                var x = ToDoubleFromX(*xPointer);
                var y = ToDoubleFromIndex(*yPointer);
                maxY = (minY = y);
                var isNaNBucket = false;
                var hasMore = true;
                // If the first X already exceeds xLimit, nothing is scanned: scannedCount stays 0,
                // min and max both hold that first point, and the result is true.
                while (x <= xLimit && hasMore)
                {
                    var isNaN = double.IsNaN(y);
                    // The first point decides whether this bucket is a NaN run or a value run.
                    if (scannedCount == 0)
                    {
                        isNaNBucket = isNaN;
                    }
                    else if (isNaNBucket != isNaN)
                    {
                        // A change in NaN-ness ends the bucket early, leaving the differing point
                        // for the next scan.
                        return !isNaNBucket;
                    }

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
                    scannedCount++;
                    // Pointers advance only while more points are allowed, so no element beyond
                    // maxCount is read.
                    hasMore = scannedCount < maxCount;
                    if (hasMore)
                    {
                        x = ToDoubleFromX(*(++xPointer));
                        y = ToDoubleFromIndex(*(++yPointer));
                    }
                }

                return !isNaNBucket;
            }

            /// <summary>
            /// Widens to double. ulong values above 2^53 are rounded to the nearest representable
            /// double.
            /// </summary>
            private static double ToDoubleFromX(ulong value)
            {
                return value;
            }

            private static double ToDoubleFromIndex(int value)
            {
                return value;
            }
        }

        private partial class UInt64ToUInt32Resampler : PointResamplerBase<ulong, uint>
        {
            /// <summary>
            /// Fills pointSeries from the slice in resamplingParams. A ResamplingMode with no case
            /// below leaves the series empty after the clear.
            /// </summary>
            public sealed override void Execute(IList<ulong> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The series is emptied before either branch appends, so earlier output never
                // mixes with the new points.
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyValues(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        // Category data resolves to MinMax and unsorted data to None. Sorted data
                        // resolves to MinMax if evenly spaced, otherwise to
                        // MinMaxWithUnevenSpacing.
                        resamplingMode = (resamplingParams.IsCategoryData
                            ? ResamplingMode.MinMax
                            : (!resamplingParams.IsSortedData
                                ? ResamplingMode.None
                                : (resamplingParams.IsEvenlySpacedData
                                    ? ResamplingMode.MinMax
                                    : ResamplingMode.MinMaxWithUnevenSpacing)));
                    }

                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            ResampleMinMaxValues(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                            break;
                        case ResamplingMode.MinMaxWithUnevenSpacing:
                            ResampleUnevenValues(xValues, yValues, pointRange, viewportWidth,
                                resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        case ResamplingMode.Max:
                            ResampleMaxValues(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                pointSeries);
                            break;
                        // Shares the MinMax routine; the trailing true selects its MinOrMax
                        // behaviour.
                        case ResamplingMode.MinOrMax:
                            ResampleMinMaxValues(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                pointSeries, true);
                            break;
                        case ResamplingMode.Min:
                            ResampleMinValues(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                pointSeries);
                            break;
                        case ResamplingMode.Mid:
                            ResampleMidValues(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                                pointSeries);
                            break;
                        // Reached when Auto resolved to None for unsorted data; the copy passes
                        // false for the category flag.
                        case ResamplingMode.None:
                            CopyValues(xValues, yValues, pointRange, false, pointSeries);
                            break;
                    }
                }
            }

            /// <summary>
            /// Emits one point per full bucket with the largest Y and its index, using the same
            /// bucket size and capacity as the other fixed-bucket routines.
            /// </summary>
            private void ResampleMaxValues(IList<ulong> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var pointCount = max - min + 1;
                var bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;

                var maxY = double.MinValue;
                var maxIndex = -1;
                var values = yValues.ToUncheckedList();
                var bucketCount = 0;
                for (var i = min; i <= max; i++)
                {
                    double value = values[i];
                    // Using <= lets ties move maxIndex to the later index. Resetting maxY to
                    // double.MinValue after each emit makes the first value of the next bucket
                    // always qualify.
                    if (maxY <= value)
                    {
                        maxIndex = i;
                        maxY = value;
                    }

                    if (++bucketCount < bucketSize)
                    {
                        continue;
                    }

                    // In category mode the X is the data index itself. Otherwise it is the
                    // converted ulong X at the bucket's last index.
                    var x = isCategoryData ? i : ConvertUInt64(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                    maxY = double.MinValue;
                    bucketCount = 0;
                }
            }

            /// <summary>
            /// The min counterpart of ResampleMaxValues. The bucket minimum wins, with ties going
            /// to the later index, and only full buckets are emitted.
            /// </summary>
            private void ResampleMinValues(IList<ulong> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var pointCount = max - min + 1;
                var bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;

                var minY = double.MaxValue;
                var minIndex = -1;
                var values = yValues.ToUncheckedList();
                var bucketCount = 0;
                for (var i = min; i <= max; i++)
                {
                    double value = values[i];
                    if (minY >= value)
                    {
                        minIndex = i;
                        minY = value;
                    }

                    if (++bucketCount < bucketSize)
                    {
                        continue;
                    }

                    var x = isCategoryData ? i : ConvertUInt64(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                    minY = double.MaxValue;
                    bucketCount = 0;
                }
            }

            /// <summary>
            /// Like the Int32 mid routine: each full bucket yields its last index and X with Y =
            /// 0.5 * (max + min). For uint values 10 and 20 this gives 15.
            /// </summary>
            private void ResampleMidValues(IList<ulong> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var pointCount = max - min + 1;
                var bucketSize = pointCount / (2 * viewportWidth);
                pointSeries.Capacity = pointCount / bucketSize;

                var minY = double.MaxValue;
                var maxY = double.MinValue;
                var values = yValues.ToUncheckedList();
                var bucketCount = 0;
                for (var i = min; i <= max; i++)
                {
                    double value = values[i];
                    minY = Math.Min(minY, value);
                    maxY = Math.Max(maxY, value);

                    if (++bucketCount < bucketSize)
                    {
                        continue;
                    }

                    var x = isCategoryData ? i : ConvertUInt64(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    bucketCount = 0;
                }
            }

            /// <summary>
            /// Fixes the X window, reserves 2 * viewportWidth + 1 slots and delegates the bucketing
            /// to ResampleUnevenBucketValues across the whole slice.
            /// </summary>
            private IPointSeries ResampleUnevenValues(IList<ulong> xValues, IList<uint> yValues, IndexRange pointRange,
                int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                GetValueRangeBounds(xValues, pointRange, visibleRange, out var rangeMin, out var rangeMax);
                var max = pointRange.Max;
                var min = pointRange.Min;
                pointSeries.Capacity = viewportWidth * 2 + 1;
                ResampleUnevenBucketValues(xValues, yValues, pointSeries, min, max, rangeMin, rangeMax, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Mirrors GetRangeBounds for this resampler. It reads the slice ends through
            /// ConvertUInt64 and prefers a non-index visible range when one is given.
            /// </summary>
            private void GetValueRangeBounds(IList<ulong> xValues, IndexRange pointRange, IRange visibleRange, out double rangeMin,
                out double rangeMax)
            {
                var first = ConvertUInt64(xValues[pointRange.Min]);
                var last = ConvertUInt64(xValues[pointRange.Max]);
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    rangeMin = visibleRange.Min.ToDouble();
                    rangeMax = visibleRange.Max.ToDouble();
                }
                else
                {
                    rangeMin = first;
                    rangeMax = last;
                }
            }
        }
    }
}
