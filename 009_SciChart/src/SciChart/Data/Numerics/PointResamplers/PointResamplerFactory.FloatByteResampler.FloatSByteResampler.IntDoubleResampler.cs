/*
 * Reduces a window of chart points to a smaller set for drawing, with one nested resampler for
 * each pairing of x and y element types (float/byte, float/sbyte, int/double). Each Execute
 * empties the output series, copies the range unchanged when PointResamplerBase.ShouldResample
 * says no reduction is needed, turns Auto into a concrete mode from the data's category, sorted
 * and evenly-spaced flags, and then dispatches to a mode-specific routine. The Max, Min and Mid
 * routines split the index range into equal groups sized from twice the viewport width and emit
 * one point per full group. ScanPointRange walks raw pointers to find a run's y extremes up to an
 * x limit, and the Convert helpers widen each element type to double.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class FloatByteResampler : PointResamplerBase<float, byte>
        {
    
            /// <summary>
            /// Scans forward from one point while x stays at or below xLimit, collecting the min and
            /// max y and their indices. The caller must ensure pointsToSummarize points are
            /// readable past the start pointer. Returns false when NaN and non-NaN y values mix
            /// after the first scanned point, or when every scanned y is NaN.
            /// </summary>
            private static unsafe bool ScanPointRange(float* xValues, byte* yValues, int index, int pointsToSummarize, double xLimit, out double minY, out double maxY, out int minIndex, out int maxIndex, out int count)
            {
                // Counts the points consumed, the starting one included: with pointsToSummarize 4
                // and every x within xLimit the loop body runs three times and count ends at 4; if
                // the second x already exceeds xLimit, count ends at 1.
                count = 0;

                // first x value is in the viewport - start the loop from the next index
                double y = ConvertByte(*yValues);
                // The starting point seeds both extremes, so a scan that stops at once reports
                // that point as both min and max.
                double maxYVal = y;
                double minYVal = y;

                bool allYNaNs = false;
                bool first = true;
                
                // These are absolute indices, advanced in step with the pointers, so they can be
                // used against the full lists.
                maxIndex = minIndex = index;    

                // The pre-increment skips the first point, which is already counted in minYVal and
                // maxYVal, and stops at pointsToSummarize or at the first x past xLimit.
                while (++count < pointsToSummarize && *++xValues <= xLimit)
                {
                    index++;
                    // The x and y pointers advance together, so this y always belongs to the x
                    // just tested against xLimit.
                    y = ConvertByte(*++yValues);

                    // The NaN state is taken from the second point, not the starting one; every
                    // later point must match it.
                    if (first)
                    {
                        allYNaNs = Double.IsNaN(y);
                        first = false;
                    }
                    else if (allYNaNs != Double.IsNaN(y))
                    {
                        minY = minYVal;
                        maxY = maxYVal;
                        return false;
                    }
                    
                    // Using <= and >= lets later points win ties: y values 3, 5, 5 give maxIndex
                    // at the second 5.
                    if (y <= minYVal)
                    {
                        minIndex = index;
                        minYVal = y;
                    }
                    if (y >= maxYVal)
                    {
                        maxIndex = index;
                        maxYVal = y;
                    }
                }
                minY = minYVal;
                maxY = maxYVal;

                // If the loop never runs, allYNaNs stays false and the scan reports success with
                // the starting point alone.
                return !allYNaNs;
            }

            /// <summary>
            /// Widening float to double is exact, so x values keep their precision in the double
            /// arithmetic.
            /// </summary>
            static double ConvertFloat(float xVal)
            {
                return xVal;
            }

            static double ConvertByte(byte yVal)
            {
                return yVal;
            }
        }

        private partial class FloatSByteResampler : PointResamplerBase<float, sbyte>
        {
            /// <summary>
            /// Execute is the single entry point for this type pair; the outcome goes into
            /// pointSeries, which it fills in place.
            /// </summary>
            public sealed override void Execute(IList<float> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // Every path, including the early copy below, starts from an emptied series, so
                // points never build up across calls.
                pointSeries.Clear(false);

                // If the expected number of points in this series is less than the resampler.MaxPointsThreshold
                // then you don't need to get MinMax to correctly represent the series in the viewport. That
                // is because in the worst case, for every pixel of the viewport width there are 2 points (min, max) 
                // OR (max, min)
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    IterateAndCopyPoints(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolution: category data and sorted evenly spaced data get MinMax, sorted
                // uneven data gets MinMaxWithUnevenSpacing, and unsorted data falls through to
                // None.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData && resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }

                // A mode not matched by any case adds nothing, leaving the series empty after the
                // Clear above.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        IterateMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        IterateMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        IterateAndCopyPoints(xValues, yValues, indexRange, false, pointSeries); 
                        break;
                }
            }

            #region PointResampler Implementations

            /// <summary>
            /// Emits one point per group, carrying the group's largest y and that y's own index.
            /// </summary>
            private void ResampleMax(IList<float> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int pointsToSummarize = 2 * viewportWidth;
                // Integer division: 10000 points over an 800-pixel viewport gives 10000 / 1600 = 6
                // points per group and a capacity of 10000 / 6 = 1666. A group size of 0 would
                // make the next division throw DivideByZeroException, so at least 2 *
                // viewportWidth points are needed here.
                var numberOfPointsPerGroup = pointCount / pointsToSummarize;
                var resampledArraySize = pointCount / numberOfPointsPerGroup;
                pointSeries.Capacity = resampledArraySize;

                double yMaxVal = double.MinValue;
                int yMaxIndex = -1;
                // The array is indexed with the absolute indices from pointRange, not offsets from
                // minIndex.
                sbyte[] yValuesArray = yValues.ToUncheckedList();
                int count = 0;

                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double y = yValuesArray[i];
                    // The negated test updates when y is greater than or equal to the current max,
                    // so the last of equal maxima is kept.
                    if (!(yMaxVal > y))
                    {
                        yMaxIndex = i;
                        yMaxVal = y;
                    }

                    // A point is emitted only when a group is full; with 10003 points and groups
                    // of 5, the last 3 points never produce output.
                    if (++count < numberOfPointsPerGroup)
                        continue;

                    // x comes from the last point of the group, while the stored index is that of
                    // the max, so the two can refer to different points.
                    double xVal = isCategoryData ? i : ConvertFloat(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, yMaxIndex, xVal, yMaxVal);

                    // yMaxIndex is not reset, but since every sbyte is at least double.MinValue
                    // the first point of the next group always overwrites it.
                    yMaxVal = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMax with the smallest y per group; the same group sizing and the
            /// same dropping of a trailing partial group apply.
            /// </summary>
            private void ResampleMin(IList<float> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int pointsToSummarize = 2 * viewportWidth;
                var numberOfPointsPerGroup = pointCount / pointsToSummarize;
                var resampledArraySize = pointCount / numberOfPointsPerGroup;
                pointSeries.Capacity = resampledArraySize;

                double yMinVal = double.MaxValue;
                int yMinIndex = -1;
                sbyte[] yValuesArray = yValues.ToUncheckedList();
                int count = 0;

                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double y = yValuesArray[i];
                    // Updates when y is less than or equal to the current min, so the last of
                    // equal minima keeps its index.
                    if (!(yMinVal < y))
                    {
                        yMinVal = y;
                        yMinIndex = i;
                    }

                    if (++count < numberOfPointsPerGroup)
                        continue;

                    double xVal = isCategoryData ? i : ConvertFloat(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, yMinIndex, xVal, yMinVal);

                    yMinVal = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Emits one point per group at the midpoint of the group's y range, indexed and placed
            /// at the group's last point.
            /// </summary>
            private void ResampleMid(IList<float> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;
                int pointCount = maxIndex - minIndex + 1;
                int pointsToSummarize = 2 * viewportWidth;
                var numberOfPointsPerGroup = pointCount / pointsToSummarize;
                var resampledArraySize = pointCount / numberOfPointsPerGroup;
                pointSeries.Capacity = resampledArraySize;

                double yMinVal = double.MaxValue;
                double yMaxVal = double.MinValue;
                sbyte[] yValuesArray = yValues.ToUncheckedList();
                int count = 0;

                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double y = yValuesArray[i];
                    yMinVal = yMinVal < y ? yMinVal : y;
                    yMaxVal = yMaxVal > y ? yMaxVal : y;

                    if (++count < numberOfPointsPerGroup)
                        continue;

                    double xVal = isCategoryData ? i : ConvertFloat(xValues[i]);

                    // For a group with y values 2, 10 and 6 the emitted y is 0.5 * (10 + 2) = 6,
                    // which need not match any real sample.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xVal, 0.5 * (yMaxVal + yMinVal));

                    yMinVal = double.MaxValue;
                    yMaxVal = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Resamples sorted but unevenly spaced data between x bounds taken from
            /// GetViewportBounds, handing the point walk to IterateAndCopyPointsUnevenSpaced.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<float> xValues, IList<sbyte> yValues,IndexRange indexRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minXVal, maxXVal;
                GetViewportBounds(xValues, indexRange, visibleRange, out minXVal, out maxXVal);

                int indexMin = indexRange.Min;
                int indexMax = indexRange.Max;
                
                // Sized for up to two points per pixel plus one: an 800-pixel viewport gives
                // capacity 1601.
                int cachedCapacity = (viewportWidth*2+1);
                pointSeries.Capacity = cachedCapacity;

                IterateAndCopyPointsUnevenSpaced(xValues, yValues, pointSeries, indexMin, indexMax, minXVal, maxXVal, viewportWidth, isCategoryData);

                // Returns the same instance it was given; Execute ignores the return value and
                // uses the filled pointSeries.
                return pointSeries;
            }
            
            /// <summary>
            /// Chooses the x interval used for resampling: the visible range's own bounds when it
            /// is a value range, otherwise the x values of the first and last points in indexRange.
            /// </summary>
            private void GetViewportBounds(IList<float> xValues, IndexRange indexRange, IRange visibleRange, out double minXVal, out double maxXVal)
            {
                // Both ends are read on every path, so indexRange must lie within xValues even
                // when visibleRange supplies the bounds.
                double minXOfPoints = ConvertFloat(xValues[indexRange.Min]);
                double maxXOfPoints = ConvertFloat(xValues[indexRange.Max]);

                if (visibleRange == null)
                {
                    minXVal = minXOfPoints;
                    maxXVal = maxXOfPoints;
                }
                else if (visibleRange is IndexRange)
                {
                    // An IndexRange holds point indices rather than x values, so the x values of
                    // the range's end points are used instead.
                    minXVal = minXOfPoints;
                    maxXVal = maxXOfPoints;
                }
                else
                {
                    minXVal = visibleRange.Min.ToDouble();
                    maxXVal = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same scan as the float/byte version: from the starting pointer it reads at most
            /// pointsToSummarize points, stops at the first x beyond xLimit, and reports the y
            /// extremes, their absolute indices and the number of points consumed.
            /// </summary>
            private unsafe static bool ScanPointRange(float* xValues, sbyte* yValues, int index, int pointsToSummarize, double xLimit, out double minY,out double maxY, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;

                // first x value is in the viewport - start the loop from the next index
                double y = ConvertSByte(*yValues);
                double maxYVal = y;
                double minYVal = y;

                bool allYNaNs = false;
                bool first = true;
                
                maxIndex = minIndex = index;    

                // The count test runs first and short-circuits, so the x pointer never moves past
                // the last of the pointsToSummarize points the caller made readable.
                while (++count < pointsToSummarize && *++xValues <= xLimit)
                {
                    index++;
                    y = ConvertSByte(*++yValues);

                    if (first)
                    {
                        allYNaNs = Double.IsNaN(y);
                        first = false;
                    }
                    else if (allYNaNs != Double.IsNaN(y))
                    {
                        minY = minYVal;
                        maxY = maxYVal;
                        return false;
                    }
                    
                    if (y <= minYVal)
                    {
                        minIndex = index;
                        minYVal = y;
                    }
                    if (y >= maxYVal)
                    {
                        maxIndex = index;
                        maxYVal = y;
                    }
                }
                minY = minYVal;
                maxY = maxYVal;

                return !allYNaNs;
            }

            static double ConvertFloat(float xVal)
            {
                return xVal;
            }

            /// <summary>
            /// Widening keeps the sign, so negative sbyte values compare correctly against the
            /// double.MinValue and double.MaxValue seeds used by ResampleMax and ResampleMin.
            /// </summary>
            static double ConvertSByte(sbyte yVal)
            {
                return yVal;
            }
            #endregion    
        }

        private partial class IntDoubleResampler : PointResamplerBase<int, double>
        {
            /// <summary>
            /// Follows the same clear, threshold-check, Auto-resolution and dispatch sequence as
            /// the float/sbyte Execute, but with int x values and double y values.
            /// </summary>
            public sealed override void Execute(IList<int> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // If the expected number of points in this series is less than the resampler.MaxPointsThreshold
                // then you don't need to get MinMax to correctly represent the series in the viewport. That
                // is because in the worst case, for every pixel of the viewport width there are 2 points (min, max) 
                // OR (max, min)
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    IterateAndCopyPoints(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData && resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        IterateMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // For this type pair the uneven, Max, Min and Mid modes go to
                        // ResampleWithRange and the Double-suffixed routines instead of the
                        // helpers used by the sbyte resampler.
                        ResampleWithRange(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxDouble(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        IterateMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinDouble(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidDouble(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        IterateAndCopyPoints(xValues, yValues, indexRange, false, pointSeries); 
                        break;
                }
            }

        }

    }
}
