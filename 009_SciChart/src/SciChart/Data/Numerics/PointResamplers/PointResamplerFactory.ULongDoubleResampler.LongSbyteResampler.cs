/*
 * Part of the partial class PointResamplerFactory, holding two nested resamplers that reduce a
 * visible slice of X/Y data to roughly two output points per viewport pixel.
 * ULongDoubleResampler.Execute clears the output series and decides whether to resample at all. It
 * then resolves Auto from the category, sorted and evenly spaced flags and dispatches to a bucket
 * reducer or to the uneven-spacing path. That path first turns the range bounds into doubles and
 * hands them to MinMaxUnevenSpacedFilterRefs. The pointer scan helpers walk matching X and Y
 * buffers to find the extremes of a run. LongSbyteResampler carries the same range path and scan
 * for long X and sbyte Y values.
 */
using System;
using System.Collections.Generic;
using SciChart.Data.Model;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// The <see cref="PointResamplerFactory"/> is now obsolete, having been replaced with the the <see cref="ExtremeResamplersFactory"/>.<para/> Using this class may result in slower or incorrect behaviour in SciChart
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Nested Private Classes
        private partial class ULongDoubleResampler : PointResamplerBase<ulong, double>
        {
            /// <summary>
            /// Fills pointSeries with the points to draw for the index span pointRange, either
            /// unreduced through Filter or reduced by the chosen mode; a mode with no case below
            /// leaves the series empty after the clear.
            /// </summary>
            public sealed override void Execute(
               IList<ulong> xValues,
               IList<double> yValues,
               ResamplingParams resamplingParams,
               ResamplingMode resamplingMode,
               IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // The series is cleared before any branch, so each call rebuilds it from scratch
                // and no earlier result survives, even on the Filter path.
                pointSeries.Clear(false);

                // When no reduction is needed, the raw points in pointRange are copied, and the
                // requested mode is ignored.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    Filter(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto picks a concrete mode: category data always gets MinMax; sorted value data
                // gets MinMax if evenly spaced, otherwise MinMaxWithUnevenSpacing; unsorted value
                // data falls back to None and is only filtered.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        resamplingMode = resamplingParams.IsSortedData
                                         ? (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing)
                                         : ResamplingMode.None;
                    }
                    else 
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    // MinOrMax reuses the MinMax routine, with the last argument set to true to
                    // select its variant.
                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    // None passes false for the category flag whatever resamplingParams says.
                    case ResamplingMode.None:
                        Filter(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Splits pointRange into consecutive buckets of bucketSize points and emits one point
            /// per full bucket, carrying the largest Y and that Y's index.
            /// </summary>
            private void ResampleMax(
               IList<ulong> xValues,
               IList<double> yValues,
               IndexRange pointRange,
               int viewportWidth,
               bool isCategoryData,
               IPointSeries pointSeries)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;
                var count = maxIndex - minIndex + 1;
                // Two buckets per pixel; for example pointRange 0..999 on a 100 pixel viewport
                // gives count 1000, bucketSize 1000 / 200 = 5 and capacity 1000 / 5 = 200 points.
                var bucketSize = count / (2 * viewportWidth);
                pointSeries.Capacity = count / bucketSize;

                var maxValue = double.MinValue;
                var maxValueIndex = -1;
                var yArray = yValues.ToUncheckedList();
                var pointsInBucket = 0;

                for (var i = minIndex; i <= maxIndex; i++)
                {
                    var yValue = yArray[i];
                    // Using >= lets a later equal value take over, so on ties the last
                    // occurrence's index is kept.
                    if (yValue >= maxValue)
                    {
                        maxValueIndex = i;
                        maxValue = yValue;
                    }

                    // A point is emitted only when a bucket fills, so points after the last full
                    // bucket produce no output; with count 1003 and bucketSize 5, the final 3
                    // points are skipped.
                    if (++pointsInBucket < bucketSize) continue;

                    // The X emitted is that of the bucket's last point i, not of the point holding
                    // the maximum; category data uses the index itself as X.
                    var xValue = isCategoryData ? i : ConvertULongToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxValueIndex, xValue, maxValue);
                    // Only the value is reset between buckets, and maxValueIndex is overwritten by
                    // the next bucket's first comparison.
                    maxValue = double.MinValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest Y of each full bucket, with the same
            /// bucket sizing, end-of-bucket X and last-occurrence tie rule through &lt;=.
            /// </summary>
            private void ResampleMin(
               IList<ulong> xValues,
               IList<double> yValues,
               IndexRange pointRange,
               int viewportWidth,
               bool isCategoryData,
               IPointSeries pointSeries)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;
                var count = maxIndex - minIndex + 1;
                var bucketSize = count / (2 * viewportWidth);
                pointSeries.Capacity = count / bucketSize;

                var minValue = double.MaxValue;
                var minValueIndex = -1;
                var yArray = yValues.ToUncheckedList();
                var pointsInBucket = 0;

                for (var i = minIndex; i <= maxIndex; i++)
                {
                    var yValue = yArray[i];
                    if (yValue <= minValue)
                    {
                        minValue = yValue;
                        minValueIndex = i;
                    }

                    if (++pointsInBucket < bucketSize) continue;

                    var xValue = isCategoryData ? i : ConvertULongToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minValueIndex, xValue, minValue);
                    minValue = double.MaxValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Emits, for each full bucket, the midpoint of its minimum and maximum Y at the
            /// bucket's last index and X.
            /// </summary>
            private void ResampleMid(
               IList<ulong> xValues,
               IList<double> yValues,
               IndexRange pointRange,
               int viewportWidth,
               bool isCategoryData,
               IPointSeries pointSeries)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;
                var count = maxIndex - minIndex + 1;
                var bucketSize = count / (2 * viewportWidth);
                pointSeries.Capacity = count / bucketSize;

                var minValue = double.MaxValue;
                var maxValue = double.MinValue;
                var yArray = yValues.ToUncheckedList();
                var pointsInBucket = 0;

                for (var i = minIndex; i <= maxIndex; i++)
                {
                    var yValue = yArray[i];
                    // Running min and max of the bucket; for Y values 2, 8 and 4 they end as 2 and
                    // 8, and the emitted value is 0.5 × (8 + 2) = 5.
                    minValue = minValue < yValue ? minValue : yValue;
                    maxValue = maxValue > yValue ? maxValue : yValue;

                    if (++pointsInBucket < bucketSize) continue;

                    var xValue = isCategoryData ? i : ConvertULongToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (maxValue + minValue));
                    minValue = double.MaxValue;
                    maxValue = double.MinValue;
                    pointsInBucket = 0;
                }
            }

            /// <summary>
            /// Resampling for sorted data whose X steps vary: it works out X bounds, sizes the
            /// series and leaves the point selection to MinMaxUnevenSpacedFilterRefs, returning the
            /// same series it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(
               IList<ulong> xValues,
               IList<double> yValues,
               IndexRange pointRange,
               int viewportWidth,
               bool isCategoryData,
               IRange visibleRange,
               IPointSeries pointSeries)
            {
                double modifiedMax;
                double modifiedMin;
                // The bounds are in X units, not indices, so the filter can place points by X
                // position rather than by count.
                ConvertRangeBounds(xValues, pointRange, visibleRange, out modifiedMin, out modifiedMax);

                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                // Room for two points per pixel column plus one; a 500 pixel viewport gives 2 ×
                // 500 + 1 = 1001.
                var newSize = viewportWidth * 2 + 1;
                pointSeries.Capacity = newSize;

                MinMaxUnevenSpacedFilterRefs(xValues, yValues, pointSeries, minIndex, maxIndex, modifiedMin, modifiedMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Produces the X span as doubles, starting from the X values at both ends of
            /// pointRange.
            /// </summary>
            private void ConvertRangeBounds(
               IList<ulong> xValues,
               IndexRange pointRange,
               IRange visibleRange,
               out double modifiedMin,
               out double modifiedMax)
            {
                modifiedMin = ConvertULongToDouble(xValues[pointRange.Min]);
                modifiedMax = ConvertULongToDouble(xValues[pointRange.Max]);

                // An IndexRange holds indices rather than X values, so in that case, as with a
                // null range, the bounds taken from the data are kept; any other range overrides
                // them with its own Min and Max.
                if (visibleRange == null || visibleRange is IndexRange) return;

                modifiedMin = visibleRange.Min.ToDouble();
                modifiedMax = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Reads from pXValue and pYValue, which must point at the element for startIndex, and
            /// collects a run of up to count points. The run ends when X passes visibleRangeMax or
            /// when Y switches between NaN and non-NaN. It reports the run's min and max with their
            /// indices, and found gives the run length.
            /// </summary>
            private static unsafe bool ScanSeriesRange(
             ulong* pXValue,
             double* pYValue,
             int startIndex,
             int count,
             double visibleRangeMax,
             out double minValue,
             out double maxValue,
             out int minIndex,
             out int maxIndex,
             out int found)
            {
                found = 0;

                // Both indices and values start at the first point, so a run that ends at once
                // still reports that point as min and max.
                minIndex = maxIndex = startIndex;

                var xValue = ConvertULongToDouble(*pXValue);
                var yValue = ToDoubleValue(*pYValue);

                minValue = maxValue = yValue;

                var isPreviousValueNaN = false;
                var hasMore = true;

                // The first point is read before count is checked, so count must be at least one;
                // if the first X already exceeds visibleRangeMax, found stays 0 and the method
                // returns true.
                while (xValue <= visibleRangeMax && hasMore)
                {
                    var isNaN = Double.IsNaN(yValue);
                    // The first point sets whether this run is NaN or not; the break below ends
                    // the run on the first point of the other kind. For Y values 2, 5, 1, NaN,
                    // three points are found, with min 1 at startIndex + 2 and max 5 at startIndex
                    // + 1.
                    if (found == 0)
                    {
                        isPreviousValueNaN = isNaN;
                    }
                    else if (isPreviousValueNaN != isNaN)
                    {
                        break;
                    }

                    // Comparisons with NaN are false, so a NaN run keeps the first point as both
                    // min and max.
                    if (yValue <= minValue)
                    {
                        minIndex = startIndex;
                        minValue = yValue;
                    }

                    if (yValue >= maxValue)
                    {
                        maxIndex = startIndex;
                        maxValue = yValue;
                    }

                    ++startIndex;
                    found++;

                    // The pointers advance only while more points are allowed, so nothing past
                    // count elements is read.
                    hasMore = found < count;
                    if (hasMore)
                    {
                        xValue = ConvertULongToDouble(*++pXValue);
                        yValue = ToDoubleValue(*++pYValue);
                    }
                }

                // True means the run holds real values; false means it was a run of NaN Y values.
                return !isPreviousValueNaN;
            }

            /// <summary>
            /// Implicit ulong to double conversion, which rounds values above 2^53 to the nearest
            /// representable double.
            /// </summary>
            private static double ConvertULongToDouble(ulong value)
            {
                return value;
            }

            /// <summary>
            /// Identity conversion that keeps the scan code the same shape as in other X/Y type
            /// pairings.
            /// </summary>
            private static double ToDoubleValue(double value)
            {
                return value;
            }
        }

        private partial class LongSbyteResampler : PointResamplerBase<long, sbyte>
        {
            /// <summary>
            /// Same path as ResampleMinMaxUnevenSpacing for long X and sbyte Y: it works out X
            /// bounds, sets capacity to 2 × viewportWidth + 1 and lets MinMaxUnevenSpacedFilterRefs
            /// fill the given series.
            /// </summary>
            private SciChart.Data.Model.IPointSeries ResampleRange(
               IList<long> xValues,
               IList<sbyte> yValues,
               IndexRange pointRange,
               int viewportWidth,
               bool isCategoryData,
               IRange visibleRange,
               IPointSeries pointSeries)
            {
                    double modifiedMax;
                    double modifiedMin;
                    ConvertRangeBounds(xValues, pointRange, visibleRange, out modifiedMin, out modifiedMax);

                    var newSize = viewportWidth * 2 + 1;
                    SciChart.Data.Model.IPointSeries returnValue = pointSeries;
                    returnValue.Capacity = newSize;

                    var minIndex = pointRange.Min;
                    var maxIndex = pointRange.Max;

                    MinMaxUnevenSpacedFilterRefs(xValues, yValues, returnValue, minIndex, maxIndex, modifiedMin, modifiedMax, viewportWidth, isCategoryData);

                    return returnValue;
            }

            /// <summary>
            /// Same rule as the ulong version: the data's end X values are kept for a null or
            /// IndexRange visibleRange, and otherwise the range's own bounds are used.
            /// </summary>
            private void ConvertRangeBounds(
               IList<long> xValues,
               IndexRange pointRange,
               IRange visibleRange,
               out double modifiedMin, 
               out double modifiedMax)
            {
                modifiedMin = ConvertLongToDouble(xValues[pointRange.Min]);
                modifiedMax = ConvertLongToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange) return;

                modifiedMin = visibleRange.Min.ToDouble();
                modifiedMax = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Same run scan as ScanSeriesRange over long X and sbyte Y pointers, with the same
            /// stop rules and outputs.
            /// </summary>
            private static unsafe bool ScanValueRange(
             long* pXValue,
             sbyte* pYValue,
             int startIndex,
             int count,
             double visibleRangeMax,
             out double minValue,
             out double maxValue,
             out int minIndex,
             out int maxIndex,
             out int found)
            {
                found = 0;

                minIndex = maxIndex = startIndex;

                var xValue = ConvertLongToDouble(*pXValue);
                var yValue = ConvertSByteToDouble(*pYValue);

                minValue = maxValue = yValue;

                var isPreviousValueNaN = false;
                var hasMore = true;

                while (xValue <= visibleRangeMax && hasMore)
                {
                    // An sbyte converted to double is never NaN, so isNaN is always false here,
                    // the break is never taken and the method always returns true.
                    var isNaN = Double.IsNaN(yValue);
                    if (found == 0)
                    {
                        isPreviousValueNaN = isNaN;
                    }
                    else if (isPreviousValueNaN != isNaN)
                    {
                        break;
                    }

                    if (yValue <= minValue)
                    {
                        minIndex = startIndex;
                        minValue = yValue;
                    }

                    if (yValue >= maxValue)
                    {
                        maxIndex = startIndex;
                        maxValue = yValue;
                    }

                    ++startIndex;
                    found++;

                    hasMore = found < count;
                    if (hasMore)
                    {
                        xValue = ConvertLongToDouble(*++pXValue);
                        yValue = ConvertSByteToDouble(*++pYValue);
                    }
                }

                return !isPreviousValueNaN;
            }

            /// <summary>
            /// Implicit long to double conversion, exact up to a magnitude of 2^53 and rounded
            /// above it.
            /// </summary>
            private static double ConvertLongToDouble(long value)
            {
                return value;
            }

            /// <summary>
            /// Every sbyte from -128 to 127 converts to double exactly.
            /// </summary>
            private static double ConvertSByteToDouble(sbyte value)
            {
                return value;
            }
        }
        #endregion
    }
}
