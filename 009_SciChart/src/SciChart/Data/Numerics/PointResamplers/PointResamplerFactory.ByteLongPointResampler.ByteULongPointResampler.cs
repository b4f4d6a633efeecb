/*
 * Reduces a series with byte X values and long or ulong Y values to a point series sized for a
 * viewport width, inside two nested resampler classes of the factory. The ulong resampler's
 * Execute clears the output and copies points straight through when ShouldResample declines.
 * Otherwise it resolves Auto mode from the data flags and dispatches to a bucket reducer (Max,
 * Min, Mid) or to a min-max routine. The min-max routines first derive an X window with
 * ComputeValueRange, reserve 2*width+1 slots and hand the work to Resample_MinMaxSequential.
 * ScanPointRange walks raw pointers over a run of points, tracking Y extremes, and small helpers
 * widen byte, long and ulong to double.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ByteLongPointResampler : PointResamplerBase<byte, long>
        {
            /// <summary>
            /// Derives the X window, reserves two slots per pixel plus one, and delegates to
            /// Resample_MinMaxSequential over indexRange; it returns the same pointSeries it was
            /// given, now filled. For example, chartWidth 500 gives capacity 1001.
            /// </summary>
            private IPointSeries ResampleMinMax(IList<byte> xValues, IList<long> yValues, IndexRange indexRange, int chartWidth, bool categoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                int start, end;
                double xMin, xMax;
                ComputeValueRange(xValues, indexRange, visibleRange, out xMin, out xMax);

                start = indexRange.Min;
                end = indexRange.Max;

                int capacity = chartWidth * 2 + 1;
                pointSeries.Capacity = capacity;

                Resample_MinMaxSequential(xValues, yValues, pointSeries, start, end, xMin, xMax, chartWidth, categoryData);

                return pointSeries;
            }

            /// <summary>
            /// Defaults to the X values at the two ends of indexRange, so both indices must be
            /// valid for xValues. A supplied visibleRange replaces them unless it is an IndexRange,
            /// whose bounds are indices rather than X data values.
            /// </summary>
            private void ComputeValueRange(IList<byte> xValues, IndexRange indexRange, IRange visibleRange, out double xMin, out double xMax)
            {
                double start = ByteToDouble(xValues[indexRange.Min]);
                double end = ByteToDouble(xValues[indexRange.Max]);
                xMin = start;
                xMax = end;
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Folds consecutive x/y pairs, starting at data index start, into a running Y minimum
            /// and maximum with their indices. It stops when X exceeds xMax, when maxCount points
            /// are taken, or when a point's NaN state differs from the first point's. n reports the
            /// points consumed, and the result is true for a run of real values and false for a run
            /// of NaN. The first pair is read before any test, so both pointers must address at
            /// least one element.
            /// </summary>
            private static unsafe bool ScanPointRange(byte* pxValues, long* pyValues, int start, int maxCount, double xMax, out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int n)
            {
                n = 0;
                yMinIndex = yMaxIndex = start;
                double xValue = ByteToDouble(*pxValues);
                double yValue = LongToDouble(*pyValues);
                yMin = yMax = yValue;
                bool checkNaN = false;

                while (xValue <= xMax)
                {
                    bool isNaN = double.IsNaN(yValue);
                    if (n == 0)
                    {
                        // The first point fixes whether this run is NaN or real; a later change
                        // ends the run, so gaps and values never merge into one extreme.
                        checkNaN = isNaN;
                    }
                    else if (checkNaN != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= moves the index to the latest equal value; Y values 3, 1, 1
                    // put yMinIndex on the third point.
                    if (yValue <= yMin)
                    {
                        yMinIndex = start;
                        yMin = yValue;
                    }
                    if (yValue >= yMax)
                    {
                        yMaxIndex = start;
                        yMax = yValue;
                    }
                    start++;
                    n++;

                    // This is tested before the pointers advance, so nothing past the maxCount-th
                    // element is read.
                    if (n >= maxCount)
                        break;

                    // The new X is then retested against xMax by the loop condition.
                    xValue = ByteToDouble(*++pxValues);
                    yValue = LongToDouble(*++pyValues);
                }

                return !checkNaN;
            }

            /// <summary>
            /// Widening a byte to double is exact.
            /// </summary>
            private static double ByteToDouble(byte v)
            {
                return v;
            }

            /// <summary>
            /// Long values beyond 2^53 in magnitude round to the nearest representable double.
            /// </summary>
            private static double LongToDouble(long v)
            {
                return v;
            }
        }

        private partial class ByteULongPointResampler : PointResamplerBase<byte, ulong>
        {
            /// <summary>
            /// Empties pointSeries first, then either copies the index range unchanged or reduces
            /// it. Auto resolves as follows: category data becomes MinMax, and sorted evenly spaced
            /// data becomes MinMax. Sorted unevenly spaced data becomes MinMaxWithUnevenSpacing,
            /// and unsorted data becomes None.
            /// </summary>
            public sealed override void Execute(IList<byte> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int chartWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, chartWidth))
                {
                    Resample_NoClipping(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                        resamplingMode = resamplingParams.IsSortedData
                            ? (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing)
                            : ResamplingMode.None;
                    else
                        resamplingMode = ResamplingMode.MinMax;
                }

                // MinMax and MinOrMax share Resample_MinMax, differing only in the last flag
                // (false and true).
                switch (resamplingMode) {
                case ResamplingMode.MinMax: {
                    Resample_MinMax(xValues, yValues, pointRange, chartWidth, resamplingParams.IsCategoryData, pointSeries, false);
                    return;
                }
                case ResamplingMode.MinMaxWithUnevenSpacing: {
                    ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, chartWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                    return;
                }
                // Auto has always been reassigned above, so this case adds no points.
                case ResamplingMode.Auto:
                    return;
                case ResamplingMode.None: {
                    // This path passes false as the category flag whatever IsCategoryData holds,
                    // unlike the early copy above.
                    Resample_NoClipping(xValues, yValues, pointRange, false, pointSeries);
                    return; }
                case ResamplingMode.Max: {
                    ResampleMax(xValues, yValues, pointRange, chartWidth, resamplingParams.IsCategoryData, pointSeries);
                    return; }
                case ResamplingMode.MinOrMax: {
                    Resample_MinMax(xValues, yValues, pointRange, chartWidth, resamplingParams.IsCategoryData, pointSeries, true);
                    return; }
                case ResamplingMode.Min: {
                    ResampleMin(xValues, yValues, pointRange, chartWidth, resamplingParams.IsCategoryData, pointSeries);
                    return; }
                case ResamplingMode.Mid: {
                    ResampleMid(xValues, yValues, pointRange, chartWidth, resamplingParams.IsCategoryData, pointSeries);
                    return; }
                default: return;
                }
            }

            /// <summary>
            /// Splits the range into full buckets of range/(2*chartWidth) points and emits one
            /// point per bucket. Each point carries the index of the bucket's largest Y, the X of
            /// the bucket's last point (or that last index for category data), and that Y. For
            /// indices 0..999 and chartWidth 100, bucketSize is 5 and capacity 200. With 1003
            /// points bucketSize is still 5, and the trailing 3 points fill no bucket and add
            /// nothing.
            /// </summary>
            private void ResampleMax(IList<byte> xValues, IList<ulong> yValues, IndexRange indexRange, int chartWidth, bool categoryData, IPointSeries pointSeries)
            {
                int minIndex, maxIndex, bucketSize, capacity;
                maxIndex = indexRange.Max;
                minIndex = indexRange.Min;

                int range = maxIndex - minIndex + 1;
                int bucketCount = 2 * chartWidth;
                bucketSize = range / bucketCount;

                capacity = range / bucketSize;
                pointSeries.Capacity = capacity;

                double yMax = double.MinValue;
                int candidate = -1;

                // Y values are read by absolute index from minIndex onward, not from zero.
                ulong[] yvalues = yValues.ToUncheckedList();

                int index = minIndex;
                int i = 0;
                while (index <= maxIndex)
                {
                    double y = yvalues[index];
                    // Using >= makes the last of equal maxima the candidate.
                    if (y >= yMax)
                    {
                        candidate = index;
                        yMax = y;
                    }

                    if (++i >= bucketSize)
                    {
                        // X comes from the bucket's final index, so it can belong to a different
                        // point than the reported candidate index.
                        double xdata = categoryData ? index : ByteToDouble(xValues[index]);

                        PointSeriesExtensions.AddPoint(pointSeries, candidate, xdata, yMax);

                        // Only yMax is reset; since every ulong converts to at least 0, the next
                        // bucket's first point always replaces the candidate.
                        yMax = double.MinValue;
                        i = 0;
                    }

                    index++;
                }
            }

            /// <summary>
            /// Mirrors ResampleMax but keeps each bucket's smallest Y, with ties going to the last
            /// equal value. It uses the same bucket sizing, and points left over after the last
            /// full bucket are not emitted.
            /// </summary>
            private void ResampleMin(IList<byte> xValues, IList<ulong> yValues, IndexRange indexRange, int chartWidth, bool categoryData, IPointSeries pointSeries)
            {
                int minIndex, maxIndex, bucketSize, capacity;
                maxIndex = indexRange.Max;
                minIndex = indexRange.Min;

                int range = maxIndex - minIndex + 1;
                int bucketCount = 2 * chartWidth;
                bucketSize = range / bucketCount;

                capacity = range / bucketSize;
                pointSeries.Capacity = capacity;

                double yMin = double.MaxValue;
                int candidate = -1;

                ulong[] yvalues = yValues.ToUncheckedList();

                int index = minIndex;
                int i = 0;
                while (index <= maxIndex)
                {
                    double y = yvalues[index];
                    if (y <= yMin)
                    {
                        yMin = y;
                        candidate = index;
                    }

                    if (++i >= bucketSize)
                    {
                        double xdata = categoryData ? index : ByteToDouble(xValues[index]);

                        PointSeriesExtensions.AddPoint(pointSeries, candidate, xdata, yMin);

                        yMin = double.MaxValue;
                        i = 0;
                    }

                    index++;
                }
            }

            /// <summary>
            /// Emits, for each full bucket, the midpoint of its smallest and largest Y. For Y
            /// values 2, 9, 4, 6 and 5 in one bucket, that is 0.5 * (9 + 2) = 5.5.
            /// </summary>
            private void ResampleMid(IList<byte> xValues, IList<ulong> yValues, IndexRange indexRange, int chartWidth, bool categoryData, IPointSeries pointSeries)
            {
                int minIndex, maxIndex, bucketSize, capacity;
                maxIndex = indexRange.Max;
                minIndex = indexRange.Min;

                int range = maxIndex - minIndex + 1;
                int bucketCount = 2 * chartWidth;
                bucketSize = range / bucketCount;

                capacity = range / bucketSize;
                pointSeries.Capacity = capacity;

                double yMin = double.MaxValue;
                double yMax = double.MinValue;

                ulong[] yvalues = yValues.ToUncheckedList();

                int index = minIndex;
                int i = 0;
                while (index <= maxIndex)
                {
                    double y = yvalues[index];
                    yMin = yMin < y ? yMin : y;
                    yMax = yMax > y ? yMax : y;

                    if (++i >= bucketSize)
                    {
                        double xdata = categoryData ? index : ByteToDouble(xValues[index]);

                        // The reported index is the bucket's last point, not either extreme.
                        PointSeriesExtensions.AddPoint(pointSeries, index, xdata, 0.5 * (yMax + yMin));

                        yMin = double.MaxValue;
                        yMax = double.MinValue;
                        i = 0;
                    }

                    index++;
                }
            }

            /// <summary>
            /// Same steps as the long resampler's min-max path; used for MinMaxWithUnevenSpacing,
            /// passing the derived X window along with the index range.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<byte> xValues, IList<ulong> yValues, IndexRange indexRange, int chartWidth, bool categoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                int start, end;
                double xMin, xMax;
                ComputeValueRange(xValues, indexRange, visibleRange, out xMin, out xMax);

                end = indexRange.Max;
                start = indexRange.Min;

                int capacity = chartWidth * 2 + 1;
                pointSeries.Capacity = capacity;

                Resample_MinMaxSequential(xValues, yValues, pointSeries, start, end, xMin, xMax, chartWidth, categoryData);

                return pointSeries;
            }

            /// <summary>
            /// With indexRange 10..20 and a visibleRange of 3.5..7 that is not an IndexRange, xMin
            /// becomes 3.5 and xMax becomes 7. Without such a range they are the X values at
            /// indices 10 and 20.
            /// </summary>
            private void ComputeValueRange(IList<byte> xValues, IndexRange indexRange, IRange visibleRange, out double xMin, out double xMax)
            {
                double start = ByteToDouble(xValues[indexRange.Min]);
                double end = ByteToDouble(xValues[indexRange.Max]);
                xMin = start;
                xMax = end;
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Identical scan to the long version, reading ulong Y values.
            /// </summary>
            private static unsafe bool ScanPointRange(byte* pxValues, ulong* pyValues, int start, int maxCount, double xMax, out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int n)
            {
                n = 0;
                yMinIndex = yMaxIndex = start;
                double xValue = ByteToDouble(*pxValues);
                double yValue = ULongToDouble(*pyValues);
                yMin = yMax = yValue;
                bool checkNaN = false;

                while (xValue <= xMax)
                {
                    bool isNaN = double.IsNaN(yValue);
                    if (n == 0)
                    {
                        checkNaN = isNaN;
                    }
                    else if (checkNaN != isNaN)
                    {
                        break;
                    }

                    if (yValue <= yMin)
                    {
                        yMinIndex = start;
                        yMin = yValue;
                    }
                    if (yValue >= yMax)
                    {
                        yMaxIndex = start;
                        yMax = yValue;
                    }
                    start++;
                    n++;

                    if (n >= maxCount)
                        break;

                    xValue = ByteToDouble(*++pxValues);
                    yValue = ULongToDouble(*++pyValues);
                }

                return !checkNaN;
            }

            private static double ByteToDouble(byte v)
            {
                return v;
            }

            /// <summary>
            /// Ulong values above 2^53 round to the nearest representable double.
            /// </summary>
            private static double ULongToDouble(ulong v)
            {
                return v;
            }
        }
    }
}
