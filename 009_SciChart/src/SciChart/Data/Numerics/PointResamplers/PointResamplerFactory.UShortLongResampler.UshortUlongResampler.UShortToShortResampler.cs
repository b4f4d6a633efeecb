using System;
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Sealed Specialized PointResampler Classes

        /// <summary>
        /// PointResampler for XValues and YValues of type UInt16, Int64
        /// </summary>
        private partial class UShortLongResampler : PointResamplerBase<ushort, long>
        {
            /// <summary>
            /// Scans consecutive samples from the two pointers and stops at the first X above
            /// xThreshold, after maxPointsInThisInterval samples, or when Y switches between NaN
            /// and non-NaN. It reports the run's min and max Y with absolute indices and its length
            /// in numberToCompress. Example: X 0,1,2,3, Y 5,3,7,9, threshold 2.5, limit 10 and
            /// currentIndex 100 give min 3 at 101, max 7 at 102, count 3 and true.
            /// </summary>
            private static unsafe bool TryGetMinMax(ushort* xVals, long* yVals, int currentIndex, int maxPointsInThisInterval, double xThreshold, out double minYValue, out double maxYValue, out int minYIndex, out int maxYIndex, out int numberToCompress)
            {
                // Outputs start from the first sample so they are defined even if the loop body
                // never runs. If the first X already exceeds xThreshold, the result is true with a
                // count of zero.
                numberToCompress = 0;
                maxYIndex = currentIndex;
                minYIndex = currentIndex;

                double xVal = ToDoubleX(*xVals);
                double yVal = ToDoubleY(*yVals);
                maxYValue = yVal;
                minYValue = yVal;

                // The first sample fixes isNaNVal for the whole run.
                bool isNaNVal = false;
                bool canContinue = true;

                while (xVal <= xThreshold && canContinue)
                {
                    bool isNaN = double.IsNaN(yVal);
                    // A later sample of the other kind ends the run without being counted, so it
                    // becomes the first sample of the caller's next run.
                    if (numberToCompress == 0)
                    {
                        isNaNVal = isNaN;
                    }
                    else if (isNaNVal != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= lets a later equal value replace an earlier one, so ties
                    // report the last index. NaN fails both tests, so in a NaN run min and max
                    // stay at the first sample.
                    if (yVal <= minYValue)
                    {
                        minYIndex = currentIndex;
                        minYValue = yVal;
                    }
                    if (yVal >= maxYValue)
                    {
                        maxYIndex = currentIndex;
                        maxYValue = yVal;
                    }
                    // currentIndex is a by-value copy. Incrementing it only keeps the reported min
                    // and max indices absolute.
                    currentIndex++;

                    numberToCompress++;
                    // The next pair is read only while the limit is not reached, so at most
                    // maxPointsInThisInterval elements are touched from each pointer. Both buffers
                    // must extend at least that far.
                    canContinue = numberToCompress < maxPointsInThisInterval;
                    if (canContinue)
                    {
                        // Both pointers advance together so X and Y stay paired.
                        xVal = ToDoubleX(*(xVals = xVals + 1));
                        yVal = ToDoubleY(*(yVals = yVals + 1));
                    }
                }

                // Returns true for a run of numbers and false for a run of NaN values.
                return !isNaNVal;
            }

            /// <summary>
            /// Every ushort converts to double exactly.
            /// </summary>
            private static double ToDoubleX(ushort xVal)
            {
                return xVal;
            }

            /// <summary>
            /// The conversion is implicit, and long magnitudes above 2^53 round to the nearest
            /// representable double.
            /// </summary>
            private static double ToDoubleY(long yVal)
            {
                return yVal;
            }
        }

        /// <summary>
        /// PointResampler for XValues and YValues of type UInt16, UInt64
        /// </summary>
        private partial class UshortUlongResampler : PointResamplerBase<ushort, ulong>
        {
            /// <summary>
            /// Resolves the mode and routes the range to one reduction routine. Only the chosen
            /// routine writes to pointSeries.
            /// </summary>
            public override sealed void Execute(IList<ushort> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means every path below starts from an empty series, including a
                // mode that matches no case, which leaves the series empty.
                pointSeries.Clear(false);

                // When ShouldResample declines, ResampleDirect handles the range and the mode is
                // not looked at again.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    ResampleDirect(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resampling mode is determined here and modifies the passed value
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data always resolves to MinMax. Otherwise, unsorted data gets None,
                    // sorted evenly spaced data gets MinMax, and sorted unevenly spaced data gets
                    // MinMaxWithUnevenSpacing.
                    if (!resamplingParams.IsCategoryData)
                    {
                        resamplingMode = !resamplingParams.IsSortedData
                                    ? ResamplingMode.None
                                    : resamplingParams.IsEvenlySpacedData
                                        ? ResamplingMode.MinMax
                                        : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                // MinMax and MinOrMax share ResampleMinMax and differ only in its last argument,
                // false or true.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, indexRange, viewportWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        ResampleDirect(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Splits the range into consecutive buckets of numberOfIntervals samples and emits
            /// each bucket's largest Y.
            /// </summary>
            private void ResampleMax(IList<ushort> xvalues, IList<ulong> yvalues, IndexRange inRange, int viewportWidth, bool isCategoryAxis, IPointSeries pointSeries)
            {
                // Example: range 0..9999 with width 500 gives 10000 points, pointsInOneInterval
                // 1000, numberOfIntervals 10 and maxPointsInThisInterval 1000. That means one
                // output per 10 samples, or 1000 outputs. numberOfIntervals must be at least one,
                // or the second division throws DivideByZeroException.
                int startIndex = inRange.Min, 
                    endIndex = inRange.Max,
                    pointsInRange = 1 + endIndex - startIndex,
                    pointsInOneInterval = 2 * viewportWidth,

                    numberOfIntervals = pointsInRange / pointsInOneInterval,
                    maxPointsInThisInterval = pointsInRange / numberOfIntervals;

                // The capacity matches the number of full buckets, pointsInRange /
                // numberOfIntervals.
                pointSeries.Capacity = maxPointsInThisInterval;

                // The sentinel sits below any converted ulong, so the first sample of each bucket
                // always replaces it and sets maxXIndex.
                double maxY = double.MinValue;
                int maxXIndex = -1;
                // The loop reads Y through yValues from ToUncheckedList but reads X through the
                // original xvalues list.
                var yValues = yvalues.ToUncheckedList();
                int pointCount = 0;

                for (int internalIndex = startIndex; internalIndex <= endIndex; internalIndex++)
                {
                    double y = yValues[internalIndex];
                    // Using >= lets ties go to the later index.
                    if (y >= maxY)
                    {
                        maxXIndex = internalIndex;
                        maxY = y;
                    }

                    // A point is emitted only when a bucket fills. Samples left after the last
                    // full bucket, such as the final 5 of 10005, produce no output.
                    if (++pointCount >= numberOfIntervals)
                    {
                        // X comes from the bucket's last sample, or its index on a category axis,
                        // not from the sample that held the maximum. The maximum's own position is
                        // passed separately as maxXIndex.
                        double xValue = isCategoryAxis ? internalIndex : ToDoubleX(xvalues[internalIndex]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxXIndex, xValue, maxY);

                        // maxXIndex is not reset because the next bucket's first sample always
                        // overwrites it.
                        maxY = double.MinValue;
                        pointCount = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax with the smallest Y per bucket. Here maxXIndex holds the index
            /// of that minimum, and ties go to the later index through &lt;=.
            /// </summary>
            private void ResampleMin(IList<ushort> xvalues, IList<ulong> yvalues, IndexRange inRange, int viewportWidth, bool isCategoryAxis, IPointSeries pointSeries)
            {
                int startIndex = inRange.Min, 
                    endIndex = inRange.Max,
                    pointsInRange = 1 + endIndex - startIndex,
                    pointsInOneInterval = 2 * viewportWidth,

                    numberOfIntervals = pointsInRange / pointsInOneInterval,
                    maxPointsInThisInterval = pointsInRange / numberOfIntervals;

                pointSeries.Capacity = maxPointsInThisInterval;

                // The sentinel sits above any converted ulong, so each bucket's first sample
                // always replaces it.
                double minY = double.MaxValue;
                int maxXIndex = -1;
                var yValues = yvalues.ToUncheckedList();
                int pointCount = 0;

                for (int internalIndex = startIndex; internalIndex <= endIndex; internalIndex++)
                {
                    double y = yValues[internalIndex];
                    if (y <= minY)
                    {
                        minY = y;
                        maxXIndex = internalIndex;
                    }

                    if (++pointCount >= numberOfIntervals)
                    {
                        double xValue = isCategoryAxis ? internalIndex : ToDoubleX(xvalues[internalIndex]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxXIndex, xValue, minY);

                        minY = double.MaxValue;
                        pointCount = 0;
                    }
                }
            }

            /// <summary>
            /// Uses the same bucketing as ResampleMax but emits the midpoint of each bucket's Y
            /// extent.
            /// </summary>
            private void ResampleMid(IList<ushort> xvalues, IList<ulong> yvalues, IndexRange inRange, int viewportWidth, bool isCategoryAxis, IPointSeries pointSeries)
            {
                int startIndex = inRange.Min, 
                    endIndex = inRange.Max,
                    pointsInRange = 1 + endIndex - startIndex,
                    pointsInOneInterval = 2 * viewportWidth,

                    numberOfIntervals = pointsInRange / pointsInOneInterval,
                    maxPointsInThisInterval = pointsInRange / numberOfIntervals;

                pointSeries.Capacity = maxPointsInThisInterval;

                double minY = double.MaxValue, maxY = double.MinValue;
                var yValues = yvalues.ToUncheckedList();
                int pointCount = 0;

                for (int internalIndex = startIndex; internalIndex <= endIndex; internalIndex++)
                {
                    double y = yValues[internalIndex];
                    minY = Math.Min(minY, y);
                    maxY = Math.Max(maxY, y);

                    if (++pointCount >= numberOfIntervals)
                    {
                        double xValue = isCategoryAxis ? internalIndex : ToDoubleX(xvalues[internalIndex]);
                        // The index and X both come from the bucket's last sample. Example: Y
                        // 2,8,5 gives 0.5 * (8 + 2) = 5.
                        PointSeriesExtensions.AddPoint(pointSeries, internalIndex, xValue, 0.5 * (maxY + minY));

                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        pointCount = 0;
                    }
                }
            }

            /// <summary>
            /// Prepares the X window and capacity, then leaves the reduction to
            /// ResampleMinMaxUnevenSpacingCore.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<ushort> xValues, IList<ulong> yValues, 
                IndexRange inRange,
                int viewportWidth, 
                bool isCategoryAxis, 
                IRange visibleRange,
                IPointSeries pointSeries)
            {
                double viewportMin, viewportMax;
                // The viewport bounds come out in X data units, not indices.
                GetViewportRange(xValues, inRange, visibleRange, out viewportMin, out viewportMax);

                int endIndex = inRange.Max;
                int startIndex = inRange.Min;

                // Example: a width of 500 reserves 1001 slots.
                pointSeries.Capacity = (viewportWidth * 2) + 1;

                ResampleMinMaxUnevenSpacingCore(xValues, yValues, pointSeries, startIndex, endIndex, viewportMin, viewportMax, viewportWidth, isCategoryAxis);

                // Returns the same instance it received, and Execute ignores this return value.
                return pointSeries;
            }

            /// <summary>
            /// By default, the window spans the X values at the first and last indices of inRange.
            /// </summary>
            private void GetViewportRange(IList<ushort> xValues, IndexRange inRange, IRange visibleRange, out double viewportMin, out double viewportMax)
            {
                viewportMin = ToDoubleX(xValues[inRange.Min]);
                viewportMax = ToDoubleX(xValues[inRange.Max]);

                // The range replaces that default only when it is present and not an IndexRange,
                // whose Min and Max are used as indices elsewhere in this class.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    viewportMin = visibleRange.Min.ToDouble();
                    viewportMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Behaves like the UShortLongResampler scan, but its Y buffer holds ulong values.
            /// </summary>
            private static unsafe bool TryGetMinMax(ushort* xVals, ulong* yVals, int currentIndex, int maxPointsInThisInterval, double xThreshold, out double minYValue, out double maxYValue, out int minYIndex, out int maxYIndex, out int numberToCompress)
            {
                numberToCompress = 0;
                maxYIndex = currentIndex;
                minYIndex = currentIndex;

                double xVal = ToDoubleX(*xVals);
                double yVal = ToDoubleY(*yVals);
                maxYValue = yVal;
                minYValue = yVal;

                bool isNaNVal = false;
                bool canContinue = true;

                while (xVal <= xThreshold && canContinue)
                {
                    bool isNaN = double.IsNaN(yVal);
                    if (numberToCompress == 0)
                    {
                        isNaNVal = isNaN;
                    }
                    else if (isNaNVal != isNaN)
                    {
                        break;
                    }

                    if (yVal <= minYValue)
                    {
                        minYIndex = currentIndex;
                        minYValue = yVal;
                    }
                    if (yVal >= maxYValue)
                    {
                        maxYIndex = currentIndex;
                        maxYValue = yVal;
                    }
                    currentIndex++;

                    numberToCompress++;
                    canContinue = numberToCompress < maxPointsInThisInterval;
                    if (canContinue)
                    {
                        xVal = ToDoubleX(*(xVals = xVals + 1));
                        yVal = ToDoubleY(*(yVals = yVals + 1));
                    }
                }

                return !isNaNVal;
            }

            private static double ToDoubleX(ushort xVal)
            {
                return xVal;
            }

            /// <summary>
            /// ulong values above 2^53 round when converted to double.
            /// </summary>
            private static double ToDoubleY(ulong yVal)
            {
                return yVal;
            }
        }

        /// <summary>
        /// PointResampler for XValues and YValues of type UInt16, Int16
        /// </summary>
        private partial class UShortToShortResampler : PointResamplerBase<ushort, short>
        {
            /// <summary>
            /// Follows the same steps and Auto rules as the ulong resampler's Execute, except that
            /// MinMaxWithUnevenSpacing goes to ResampleInRange.
            /// </summary>
            public override sealed void Execute(IList<ushort> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    ResampleDirect(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resampling mode is determined here and modifies the passed value
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        resamplingMode = !resamplingParams.IsSortedData
                                    ? ResamplingMode.None
                                    : resamplingParams.IsEvenlySpacedData
                                        ? ResamplingMode.MinMax
                                        : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleInRange(xValues, yValues, indexRange, viewportWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        ResampleDirect(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }
        }

        #endregion

    }
}
