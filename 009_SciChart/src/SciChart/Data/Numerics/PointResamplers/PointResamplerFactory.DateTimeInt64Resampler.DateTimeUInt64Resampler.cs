/*
 * Reduces a DateTime-keyed series with long or ulong Y values to a few points per horizontal
 * pixel, so that large series can be drawn quickly. Execute picks a concrete mode, resolving Auto
 * from the data flags, and dispatches to a bucket method or to a shared min/max routine. The Max,
 * Min and Mid methods use the same bucket arithmetic: the range is split into 2 × viewportWidth
 * buckets and one point is appended per full bucket. The pointSeries is cleared, then given a
 * Capacity, then filled through AddPoint, so output always starts from an empty series.
 * GetValueBounds and ScanSeriesBounds give X limits in DateTime ticks and scan raw buffers for
 * per-run extremes.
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
        private partial class DateTimeInt64Resampler : PointResamplerBase<DateTime, long>
        {
            /// <summary>
            /// Emits one point per full bucket: the index and Y of the bucket's largest value,
            /// placed at the X of the bucket's last element.
            /// </summary>
            private void ResampleMaxInt64(IList<DateTime> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth,
                bool isCategorySeries, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                // Integer arithmetic, e.g. min 0, max 999, viewportWidth 100 gives count 1000,
                // bucketCount 200, bucketSize 5, capacity 200.
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double maxY = double.MinValue;
                int maxIndex = -1;
                // The array is indexed with the same absolute indexes (min..max) used for xValues,
                // not from zero.
                long[] yArray = yValues.ToUncheckedList();
                int bucketCounter = 0;
                for (int index = min; index <= max; index++)
                {
                    double y = yArray[index];
                    // The negated test also accepts an equal value, so ties go to the later index;
                    // Y values 3, 7, 7 give maxIndex at the third element.
                    if (!(maxY > y))
                    {
                        maxIndex = index;
                        maxY = y;
                    }
                    if (++bucketCounter >= bucketSize)
                    {
                        // X is taken from the bucket's last element, not from maxIndex; for
                        // category data the index itself is the X coordinate.
                        double xCoord = isCategorySeries ? index : DateTimeToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xCoord, maxY);
                        // Resetting to double.MinValue makes the next bucket's first value always
                        // win, because every converted long is greater. maxIndex is overwritten at
                        // the same moment, so it needs no reset.
                        maxY = double.MinValue;
                        bucketCounter = 0;
                    }
                }
            }

            /// <summary>
            /// Mirror of ResampleMaxInt64 keeping each bucket's smallest Y; ties also resolve to
            /// the later index.
            /// </summary>
            private void ResampleMinInt64(IList<DateTime> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth,
                bool isCategorySeries, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                int minIndex = -1;
                long[] yArray = yValues.ToUncheckedList();
                int bucketCounter = 0;
                for (int index = min; index <= max; index++)
                {
                    double y = yArray[index];
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = index;
                    }
                    if (++bucketCounter >= bucketSize)
                    {
                        double xCoord = isCategorySeries ? index : DateTimeToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xCoord, minY);
                        minY = double.MaxValue;
                        bucketCounter = 0;
                    }
                }
            }

            /// <summary>
            /// Emits, per full bucket, the midpoint of that bucket's minimum and maximum Y. For
            /// example, values 2, 9, 4 give 0.5 × (9 + 2) = 5.5.
            /// </summary>
            private void ResampleMidInt64(IList<DateTime> xValues, IList<long> yValues, IndexRange pointRange, int viewportWidth,
                bool isCategorySeries, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                long[] yArray = yValues.ToUncheckedList();
                int bucketCounter = 0;
                for (int index = min; index <= max; index++)
                {
                    double y = yArray[index];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;
                    if (++bucketCounter >= bucketSize)
                    {
                        double xCoord = isCategorySeries ? index : DateTimeToDouble(xValues[index]);
                        // The index recorded is the bucket's last element, since the midpoint need
                        // not match any real sample.
                        PointSeriesExtensions.AddPoint(pointSeries, index, xCoord, 0.5 * (maxY + minY));
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        bucketCounter = 0;
                    }
                }
            }

            /// <summary>
            /// Gives the output room for 2 × viewportWidth + 1 points and hands the X window, in
            /// tick units, to SearchExtremes.
            /// </summary>
            private IPointSeries ResampleOverRange(
                IList<DateTime> xValues,
                IList<long> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategorySeries,
                IRange visibleRange,
                IPointSeries pointSeries)
            {
                double minX;
                double maxX;
                GetValueBounds(xValues, pointRange, visibleRange, out minX, out maxX);
                int max = pointRange.Max;
                int min = pointRange.Min;
                int capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;
                SearchExtremes(xValues, yValues, pointSeries, min, max, minX, maxX, viewportWidth, isCategorySeries);
                return pointSeries;
            }

            /// <summary>
            /// Defaults to the tick values of the first and last points in pointRange.
            /// </summary>
            private void GetValueBounds(IList<DateTime> xValues, IndexRange pointRange, IRange visibleRange, out double minW, out double maxW)
            {
                minW = DateTimeToDouble(xValues[pointRange.Min]);
                maxW = DateTimeToDouble(xValues[pointRange.Max]);
                // An IndexRange holds indexes rather than ticks, so only other range kinds replace
                // the data bounds with the visible X limits.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minW = visibleRange.Min.ToDouble();
                    maxW = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks the buffers from the pointed-to element, stopping at the first X beyond
            /// xRight, after count points, or where Y switches between NaN and non-NaN. It reports
            /// the run's min and max with their indexes and how many points it consumed.
            /// </summary>
            private static unsafe bool ScanSeriesBounds(DateTime* datesPtr, long* valuesPtr, int index, int count,
                double xRight, out double minValue, out double maxValue, out int minIndex, out int maxIndex, out int numUsedPoints)
            {
                numUsedPoints = 0;
                maxIndex = index;
                minIndex = index;
                // The first element is read before any check, so count must be at least 1 and both
                // pointers must address element index.
                double x = DateTimeToDouble(*datesPtr);
                double y = LongToDouble(*valuesPtr);
                maxValue = y;
                minValue = y;
                bool isNaNRun = false;
                bool hasMore = true;
                // If the first X already exceeds xRight the loop never runs: numUsedPoints stays
                // 0, min and max are both the first point, and the result is true.
                while (x <= xRight & hasMore)
                {
                    bool isNaN = double.IsNaN(y);
                    // The first point fixes whether this run is NaN or not. Any later point of the
                    // other kind ends the scan without being consumed, leaving it for the next
                    // call.
                    if (numUsedPoints == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }
                    // Non-strict comparisons move both extremes to the later index on ties.
                    if (y <= minValue)
                    {
                        minIndex = index;
                        minValue = y;
                    }
                    if (y >= maxValue)
                    {
                        maxIndex = index;
                        maxValue = y;
                    }
                    index++;
                    numUsedPoints++;
                    // The pointers move only while fewer than count points are used, so at most
                    // count elements are read; with count 3 the third point is processed and
                    // nothing beyond it is touched.
                    hasMore = numUsedPoints < count;
                    if (hasMore)
                    {
                        x = DateTimeToDouble(*++datesPtr);
                        y = LongToDouble(*++valuesPtr);
                    }
                }
                // True means the consumed run holds real values; false means it was a run of NaNs.
                return !isNaNRun;
            }

            private static double DateTimeToDouble(DateTime time)
            {
                // Ticks convert exactly only up to 2^53; larger tick counts are rounded, so close
                // instants can map to the same double.
                return (double) time.Ticks;
            }

            private static double LongToDouble(long value)
            {
                // Magnitudes above 2^53 are rounded to the nearest representable double.
                return (double) value;
            }
        }
        
        private partial class DateTimeUInt64Resampler : PointResamplerBase<DateTime, ulong>
        {
            /// <summary>
            /// Entry point for ulong Y values: copies the points unchanged when resampling is not
            /// needed, otherwise resolves Auto and runs the chosen algorithm.
            /// </summary>
            public sealed override void Execute(IList<DateTime> xValues, IList<ulong> yValues, ResamplingParams resamplingParams,
                ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                // Every path below appends to this series, so it is emptied first.
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyUnresampled(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                // Category data and evenly spaced sorted data use plain MinMax. Unsorted data is
                // copied as-is, and sorted, unevenly spaced data uses the X-aware variant.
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
                    // MinMax and MinOrMax share MinMaxMinMax and differ only in its final flag.
                    case ResamplingMode.MinMax:
                        MinMaxMinMax(xValues, yValues, pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries, false);
                        return;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenMinMax(xValues, yValues, pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        return;
                    case ResamplingMode.Max:
                        ResampleMaxUInt64(xValues, yValues, pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        return;
                    case ResamplingMode.MinOrMax:
                        MinMaxMinMax(xValues, yValues, pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries, true);
                        return;
                    case ResamplingMode.Min:
                        ResampleMinUInt64(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries);
                        return;
                    case ResamplingMode.Mid:
                        ResampleMidUInt64(xValues, yValues, pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        return;
                    // Any mode not listed in this switch leaves pointSeries as cleared above.
                    case ResamplingMode.None:
                        // Unlike the early copy, this passes false for the category flag whatever
                        // IsCategoryData says.
                        CopyUnresampled(xValues, yValues, pointRange, false, pointSeries);
                        return;
                }
            }

            /// <summary>
            /// Same bucket scheme as ResampleMaxInt64, for ulong values.
            /// </summary>
            private void ResampleMaxUInt64(IList<DateTime> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth,
                bool isCategorySeries, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double maxY = double.MinValue;
                int maxIndex = -1;
                ulong[] yArray = yValues.ToUncheckedList();
                int bucketCounter = 0;
                for (int index = min; index <= max; index++)
                {
                    // Converting ulong to double rounds values above 2^53, so distinct large
                    // values can tie, and a tie picks the later index.
                    double y = yArray[index];
                    if (!(maxY > y))
                    {
                        maxIndex = index;
                        maxY = y;
                    }
                    if (++bucketCounter >= bucketSize)
                    {
                        double xCoord = isCategorySeries ? index : DateTimeToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xCoord, maxY);
                        maxY = double.MinValue;
                        bucketCounter = 0;
                    }
                }
            }

            /// <summary>
            /// Keeps each full bucket's smallest Y with its index; equal values move minIndex to
            /// the later element.
            /// </summary>
            private void ResampleMinUInt64(IList<DateTime> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth,
                bool isCategorySeries, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                int minIndex = -1;
                ulong[] yArray = yValues.ToUncheckedList();
                int bucketCounter = 0;
                for (int index = min; index <= max; index++)
                {
                    double y = yArray[index];
                    // Accepting equality means a repeated minimum moves to the later index,
                    // matching the Max variant.
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = index;
                    }
                    if (++bucketCounter >= bucketSize)
                    {
                        double xCoord = isCategorySeries ? index : DateTimeToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xCoord, minY);
                        minY = double.MaxValue;
                        bucketCounter = 0;
                    }
                }
            }

            /// <summary>
            /// Midpoint of each full bucket's min and max Y, recorded at the bucket's last index.
            /// </summary>
            private void ResampleMidUInt64(IList<DateTime> xValues, IList<ulong> yValues, IndexRange pointRange, int viewportWidth,
                bool isCategorySeries, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewportWidth;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                ulong[] yArray = yValues.ToUncheckedList();
                int bucketCounter = 0;
                for (int index = min; index <= max; index++)
                {
                    double y = yArray[index];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;
                    if (++bucketCounter >= bucketSize)
                    {
                        double xCoord = isCategorySeries ? index : DateTimeToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, index, xCoord, 0.5 * (maxY + minY));
                        // Both extremes are reset together so the next bucket's first value sets
                        // both of them.
                        maxY = double.MinValue;
                        minY = double.MaxValue;
                        bucketCounter = 0;
                    }
                }
            }
        }
    }
}
