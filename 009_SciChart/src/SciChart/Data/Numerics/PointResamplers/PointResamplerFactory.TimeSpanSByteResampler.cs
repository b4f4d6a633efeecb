/*
 * Reduces a series with TimeSpan x and sbyte y to about two points per pixel of viewport width,
 * for drawing. ResampleColumn walks the index range in fixed-size buckets and emits one centre
 * value per bucket. ResampleSeries gets the x bounds from GetValueBounds, sizes the output and
 * hands the work to ResampleRange. ScanExtremes is the pointer-level helper that finds the lowest
 * and highest y in a run of points up to an x limit. TimeSpan x values are handled as tick counts
 * throughout.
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
        private partial class TimeSpanSByteResampler : PointResamplerBase<TimeSpan, sbyte>
        {
            private void ResampleColumn(IList<TimeSpan> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryAxis, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;

                // pointRange is inclusive at both ends, so indices 10..19 give a count of 10. With
                // viewportWidth 2, integer division gives step = 10 / 4 = 2, so each bucket holds
                // two samples and the capacity is 5.
                var count = max - min + 1;
                var step = count / (2 * viewportWidth);
                pointSeries.Capacity = count / step;

                var minY = double.MaxValue;
                var maxY = double.MinValue;

                var yArray = yValues.ToUncheckedList();

                var samplesInBucket = 0;
                for (var i = min; i <= max; i++)
                {
                    // Min and max are kept as doubles across the bucket so that the emitted y is
                    // the centre of the bucket's range; for example, samples -4 and 6 give 1.
                    double y = yArray[i];
                    minY = minY < y ? minY : y;
                    maxY = maxY > y ? maxY : y;

                    if (++samplesInBucket < step)
                    {
                        continue;
                    }

                    // On a category axis x is the point index itself; otherwise the TimeSpan is
                    // converted to ticks.
                    var x = isCategoryAxis ? i : TimeSpanToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));

                    // Resetting to the sentinel extremes starts the next bucket fresh instead of
                    // carrying this bucket's extremes forward.
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    samplesInBucket = 0;
                }
            }

            private IPointSeries ResampleSeries(IList<TimeSpan> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryAxis, IRange visibleRange, IPointSeries pointSeries)
            {
                double visibleXMin, visibleXMax;
                GetValueBounds(xValues, pointRange, visibleRange, out visibleXMin, out visibleXMax);

                var max = pointRange.Max;
                var min = pointRange.Min;

                // The output has room for two points per pixel (a minimum and a maximum) plus one
                // extra slot.
                pointSeries.Capacity = viewportWidth * 2 + 1;

                ResampleRange(xValues, yValues, pointSeries, min, max, visibleXMin, visibleXMax, viewportWidth, isCategoryAxis);

                return pointSeries;
            }

            private void GetValueBounds(IList<TimeSpan> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // Without a value-based visible range, the bounds fall back to the x of the first
                // and last points in the inclusive index range.
                xMin = TimeSpanToDouble(xValues[pointRange.Min]);
                xMax = TimeSpanToDouble(xValues[pointRange.Max]);

                // An IndexRange holds indices, not x values, so it cannot supply the x bounds and
                // is passed over here.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            private static unsafe bool ScanExtremes(TimeSpan* pXValues, sbyte* pYValues, int startIndex, int maxCount, double xLimit, out double minY, out double maxY, out int indexOfMin, out int indexOfMax, out int pointsScanned)
            {
                // Both pointers must address at least one valid element, because the first x and y
                // are read before the loop condition is checked. If that first x already exceeds
                // xLimit, nothing is counted and minY and maxY both hold the first y.
                pointsScanned = 0;

                var index = startIndex;
                indexOfMin = index;
                indexOfMax = index;

                var x = TimeSpanToDouble(*pXValues);
                var y = SByteToDouble(*pYValues);

                minY = y;
                maxY = y;

                var isNaNRun = false;
                var hasMore = true;

                while (x <= xLimit && hasMore)
                {
                    var isNaN = double.IsNaN(y);

                    // The first scanned point decides whether this run is NaN or finite. The scan
                    // stops at the first point of the other kind, so one call never mixes the two.
                    if (pointsScanned == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= moves the index on ties, so the last occurrence wins: y
                    // values 3, 1, 1 at indices 0..2 give indexOfMin 2.
                    if (y <= minY)
                    {
                        indexOfMin = index;
                        minY = y;
                    }

                    if (y >= maxY)
                    {
                        indexOfMax = index;
                        maxY = y;
                    }

                    index++;
                    pointsScanned++;

                    // The pointers advance only while maxCount allows, so at most maxCount
                    // elements are read.
                    hasMore = pointsScanned < maxCount;
                    if (hasMore)
                    {
                        x = TimeSpanToDouble(*++pXValues);
                        y = SByteToDouble(*++pYValues);
                    }
                }

                // True means the extremes describe finite values; false means the run consisted of
                // NaN points.
                return !isNaNRun;
            }

            private static double TimeSpanToDouble(TimeSpan value)
            {
                // x values are measured in 100-nanosecond ticks.
                return value.Ticks;
            }

            private static double SByteToDouble(sbyte value)
            {
                return value;
            }
        }
    }
}
