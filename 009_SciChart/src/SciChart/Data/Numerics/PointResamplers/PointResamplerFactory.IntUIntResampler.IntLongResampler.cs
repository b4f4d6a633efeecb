/*
 * Reduces int-keyed series with uint or long Y values to roughly as many points as a viewport of a
 * given pixel width can show, writing into a caller-supplied point series. Each Execute clears the
 * output and falls back to a straight copy when the shared ShouldResample test declines. Otherwise
 * it resolves Auto mode from the category, sorted and evenly spaced flags and dispatches to one
 * bucketing routine. The uint resampler's Max, Min and Mid routines split the index range into
 * fixed-size buckets sized from twice the viewport width and emit one point per full bucket. Its
 * uneven path instead bounds the work by X values taken from a visible range.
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
        private partial class IntUIntResampler : PointResamplerBase<int, uint>
        {
            /// <summary>
            /// Auto resolves in four ways. Category data always becomes MinMax, and unsorted
            /// non-category data becomes None, a plain copy. Sorted, evenly spaced data becomes
            /// MinMax, and sorted, unevenly spaced data becomes MinMaxWithUnevenSpacing. Auto is
            /// resolved only after ShouldResample has already agreed to resample.
            /// </summary>
            public sealed override void Execute(IList<int> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                // Clearing first means every path below, including the early copy, fills an empty
                // series rather than appending to old output.
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // This copy keeps the caller's category flag, whereas the None branch further
                    // down always passes false.
                    Copy(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (!resamplingParams.IsSortedData)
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
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }
                // Any mode value not matched by a case leaves pointSeries empty after the earlier
                // Clear.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        {
                            ResampleMinorMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, adaptiveFlip: false);
                            return;
                        }

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        {
                            ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        }

                    case ResamplingMode.Max:
                        {
                            ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }

                    case ResamplingMode.MinOrMax:
                        {
                            ResampleMinorMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, adaptiveFlip: true);
                            break;
                        }

                    case ResamplingMode.Min:
                        {
                            ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }

                    case ResamplingMode.Mid:
                        {
                            ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }

                    case ResamplingMode.None:
                        Copy(xValues, yValues, pointRange, isCategoryData: false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Emits one point per full bucket of bucketSize consecutive indices, carrying the
            /// index and Y of that bucket's largest value. For example, 1000 points in a 100-pixel
            /// viewport give 200 buckets of 5 and a capacity of 200.
            /// </summary>
            private void ResampleMax(IList<int> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries points)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                // Integer division drops any remainder. With 1003 points and 200 buckets,
                // bucketSize is 5, so the last 3 indices never close a bucket and are not emitted.
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                points.Capacity = capacity;
                double maxY = double.MinValue;
                int maxIndex = -1;
                // Y values are read by absolute index i from pointRange.Min to pointRange.Max, so
                // that range must lie inside yValues.
                uint[] yArray = yValues.ToUncheckedList();
                int bucketPosition = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // Written as not-greater-than, so an equal later value replaces the earlier
                    // one, and the reported index is the last occurrence of the bucket maximum.
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }
                    if (++bucketPosition >= bucketSize)
                    {
                        // X comes from the bucket's final index i, not from maxIndex, so the point
                        // is placed at the bucket's right edge while its index points at the peak.
                        // For category data the index itself is the X value.
                        double x = isCategoryData ? i : IntToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(points, maxIndex, x, maxY);
                        // Resetting to double.MinValue guarantees that the first value of the next
                        // bucket always becomes its maximum.
                        maxY = double.MinValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax with the smallest Y per bucket, using the same bucket sizing and
            /// the same remainder behaviour.
            /// </summary>
            private void ResampleMin(IList<int> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries points)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                points.Capacity = capacity;
                double minY = double.MaxValue;
                int minIndex = -1;
                uint[] yArray = yValues.ToUncheckedList();
                int bucketPosition = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    // Not-less-than lets ties move to the later index, so the reported index is
                    // the last occurrence of the bucket minimum.
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = i;
                    }
                    if (++bucketPosition >= bucketSize)
                    {
                        double x = isCategoryData ? i : IntToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(points, minIndex, x, minY);
                        minY = double.MaxValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Emits the midpoint of each bucket's Y extent, not the mean of its values. A bucket
            /// holding 2, 9 and 4 yields 0.5 × (9 + 2) = 5.5. The point takes the bucket's last
            /// index and its X.
            /// </summary>
            private void ResampleMid(IList<int> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries points)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                points.Capacity = capacity;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                uint[] yArray = yValues.ToUncheckedList();
                int bucketPosition = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = yArray[i];
                    minY = ((minY < y) ? minY : y);
                    maxY = ((maxY > y) ? maxY : y);
                    if (++bucketPosition >= bucketSize)
                    {
                        double x = isCategoryData ? i : IntToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(points, i, x, 0.5 * (maxY + minY));
                        // Both extremes are reset so that each bucket's midpoint depends only on
                        // its own values.
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        bucketPosition = 0;
                    }
                }
            }

            /// <summary>
            /// Bounds come from GetRangeAsDoubles, and the per-pixel min/max work is handed to
            /// AddMinMax. Capacity is reserved for two points per pixel plus one.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<int> xValues, IList<uint> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange xVisibleRange, IPointSeries points)
            {
                GetRangeAsDoubles(xValues, pointRange, xVisibleRange, out var minX, out var maxX);
                int max = pointRange.Max;
                int min = pointRange.Min;
                int capacity = viewportWidth * 2 + 1;
                points.Capacity = capacity;
                AddMinMax(xValues, yValues, points, min, max, minX, maxX, viewportWidth, isCategoryData);
                return points;
            }

            /// <summary>
            /// Defaults to the X values at both ends of the point range. A non-null visible range
            /// replaces them unless it is an IndexRange, which is skipped so the bounds stay in X
            /// units.
            /// </summary>
            private void GetRangeAsDoubles(IList<int> xValues, IndexRange pointRange, IRange xVisibleRange, out double minX, out double maxX)
            {
                minX = IntToDouble(xValues[pointRange.Min]);
                maxX = IntToDouble(xValues[pointRange.Max]);
                if (xVisibleRange != null && !(xVisibleRange is IndexRange))
                {
                    minX = xVisibleRange.Min.ToDouble();
                    maxX = xVisibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks forward from the two pointers, which must address element start, while X stays
            /// at or below xThreshold and fewer than localDistinctPointCount points are consumed.
            /// It tracks the Y extremes with absolute indices and reports the count consumed in
            /// finalNDistinctX. The first X and Y are read before any check, so at least one
            /// element must be readable. If that first X already exceeds the threshold, nothing is
            /// consumed, both extremes equal the first Y, and the result is true.
            /// </summary>
            private unsafe static bool ScanMinMaxSegment(int* xPointer, uint* yPointer, int start, int localDistinctPointCount, double xThreshold, out double minY, out double maxY, out int indexMinY, out int indexMaxY, out int finalNDistinctX)
            {
                finalNDistinctX = 0;
                indexMaxY = (indexMinY = start);
                double x = IntToDouble(*xPointer);
                double y = UIntToDouble(*yPointer);
                maxY = (minY = y);
                bool isNaNSegment = false;
                bool hasMore = true;
                // hasMore caps the walk at localDistinctPointCount, so the pointers never advance
                // past that many elements.
                while (x <= xThreshold && hasMore)
                {
                    // The segment's NaN status is fixed by its first point, and the scan stops as
                    // soon as a point differs, so a segment is either all NaN or all numbers. For
                    // this uint resampler UIntToDouble never yields NaN, so the segment always
                    // reads as numeric.
                    bool isNaN = double.IsNaN(y);
                    if (finalNDistinctX == 0)
                    {
                        isNaNSegment = isNaN;
                    }
                    else if (isNaNSegment != isNaN)
                    {
                        break;
                    }
                    // Both tests use <= and >=, so on the first pass both indices stay at start,
                    // and later ties move each index to the latest equal point.
                    if (y <= minY)
                    {
                        indexMinY = start;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        indexMaxY = start;
                        maxY = y;
                    }
                    start++;
                    finalNDistinctX++;
                    hasMore = finalNDistinctX < localDistinctPointCount;
                    if (hasMore)
                    {
                        x = IntToDouble(*(++xPointer));
                        y = UIntToDouble(*(++yPointer));
                    }
                }
                // True means the segment held real numbers, and false means it was a run of NaN
                // values.
                return !isNaNSegment;
            }

            /// <summary>
            /// Widening int to double is exact for every int value, since a double holds 53 bits of
            /// integer precision.
            /// </summary>
            private static double IntToDouble(int item)
            {
                return item;
            }

            /// <summary>
            /// Every uint value, up to about 4.29 billion, also converts to double exactly.
            /// </summary>
            private static double UIntToDouble(uint item)
            {
                return item;
            }
        }

        private partial class IntLongResampler : PointResamplerBase<int, long>
        {
            /// <summary>
            /// Resolves Auto and clears the output the same way as the uint resampler. The
            /// uneven-spacing mode is routed through ResampleWithRange, and Mid is routed through
            /// ResampleMinMax.
            /// </summary>
            public sealed override void Execute(IList<int> xValues, IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    Copy(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (!resamplingParams.IsSortedData)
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
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        {
                            ResampleMinorMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, adaptiveFlip: false);
                            return;
                        }

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        {
                            ResampleWithRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;
                        }

                    case ResamplingMode.Max:
                        {
                            ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }

                    case ResamplingMode.MinOrMax:
                        {
                            ResampleMinorMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, adaptiveFlip: true);
                            break;
                        }

                    case ResamplingMode.Min:
                        {
                            ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }

                    case ResamplingMode.Mid:
                        {
                            ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                            break;
                        }

                    case ResamplingMode.None:
                        Copy(xValues, yValues, pointRange, isCategoryData: false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Uses the same bucket sizing as the uint version. 1000 points over 100 pixels give
            /// buckets of 5, and any remainder after the last full bucket is not emitted.
            /// </summary>
            private void ResampleMax(IList<int> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries points)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                points.Capacity = capacity;
                double maxY = double.MinValue;
                int maxIndex = -1;
                long[] yArray = yValues.ToUncheckedList();
                int bucketPosition = 0;
                for (int i = min; i <= max; i++)
                {
                    // Converting long to double rounds magnitudes above 2^53, so for example 2^53
                    // + 1 is compared and reported as 2^53, and nearby large values can tie.
                    double y = yArray[i];
                    // Ties go to the later index, so the reported index is the last occurrence of
                    // the bucket maximum.
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }
                    if (++bucketPosition >= bucketSize)
                    {
                        // As in the uint version, X belongs to the bucket's last index, while the
                        // emitted index is that of the maximum.
                        double x = isCategoryData ? i : ToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(points, maxIndex, x, maxY);
                        maxY = double.MinValue;
                        bucketPosition = 0;
                    }
                }
            }
        }
    }
}
