/*
 * Resampling specializations for series with byte X values and float, int or uint Y values, all
 * nested in the factory. Each Execute clears the output point series, then either copies the whole
 * index range when ShouldResample declines, or turns Auto into a concrete mode from the category,
 * sorted and evenly-spaced flags and dispatches to one helper. The Max, Min and Mid helpers cut
 * the index range into equal buckets and add one point per full bucket. The unsafe scan helpers
 * walk raw X and Y pointers to find the extremes of one run of points that share the same NaN
 * state.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;

    using SciChart.Core;
    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    using IComparableExtensions = SciChart.Core.Extensions.IComparableExtensions;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ByteToFloatResampler : PointResamplerBase<byte, float>
        {
            /// <summary>
            /// Unchecked method to iterate the raw X,Y arrays from the current pointers and determine the minimum, maximum values
            /// while X stays within <paramref name="xLimit"/> and at most <paramref name="maxCount"/> points are read
            /// </summary>
            /// <returns>True if the scanned Y values are not NaN</returns>
            private static unsafe bool ScanFloatValues(byte* xValues, float* yValues, int index, int maxCount, double xLimit, out double minValue, out double maxValue, out int minIndex, out int maxIndex, out int count)
            {
                // The first X and Y are read before any limit check, so both pointers must address
                // a valid element even when the loop body never runs; min and max start at that
                // first Y.
                count = 0;
                minIndex = maxIndex = index;
                double myX = ConvertByte(*xValues);
                double myY = ConvertFloat(*yValues);
                minValue = maxValue = myY;
                // Stays false if the loop never runs, for example when the first X already exceeds
                // xLimit, so the method then returns true with count 0.
                bool isNanPrevious = false;
                bool hasMore = true;

                // The non-short-circuit & evaluates both sides, which is harmless here because
                // both are plain locals; hasMore becomes false once maxCount points have been
                // counted.
                while (myX <= xLimit & hasMore)
                {
                    bool isNanCurrent = double.IsNaN(myY);
                    // The first point fixes whether this run is NaN or not, and every later point
                    // must match it.
                    if (count == 0)
                    {
                        isNanPrevious = isNanCurrent;
                    }
                    else if (isNanPrevious != isNanCurrent)
                    {
                        // A change between NaN and non-NaN ends the run without counting or
                        // advancing past that point, so the caller can start the next run at index
                        // + count.
                        break;
                    }

                    // With <= and >= a later equal value takes the index, so for Y = 4, 2, 2
                    // minIndex ends on the second 2. NaN compares false both ways, so in a NaN run
                    // min and max stay at the first NaN.
                    if (myY <= minValue)
                    {
                        minIndex = index;
                        minValue = myY;
                    }

                    if (myY >= maxValue)
                    {
                        maxIndex = index;
                        maxValue = myY;
                    }

                    index++;
                    count++;
                    // Pointers advance only while more points are allowed, so at most maxCount
                    // elements are read; with maxCount 3 and Y = 5, 2, 7 the result is min 2, max
                    // 7, count 3.
                    hasMore = count < maxCount;
                    if (hasMore)
                    {
                        myX = ConvertByte(*++xValues);
                        myY = ConvertFloat(*++yValues);
                    }
                }

                // Reports whether the scanned run held real numbers rather than NaN values.
                return !isNanPrevious;
            }

            /// <summary>
            /// Widens byte to double so X can be compared against the double xLimit.
            /// </summary>
            private static double ConvertByte(byte x)
            {
                return x;
            }

            /// <summary>
            /// Widening keeps a float NaN as a double NaN, which the NaN-run check relies on.
            /// </summary>
            private static double ConvertFloat(float y)
            {
                return y;
            }
        }

        /// <summary>
        /// Specialized resampling for the (Byte, Int) series
        /// </summary>
        private partial class ByteToIntResampler : PointResamplerBase<byte, int>
        {
            /// <summary>
            /// Resolves the effective resampling mode for a (byte, int) series and writes the
            /// resampled points into pointSeries.
            /// </summary>
            public override sealed void Execute(IList<byte> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                // The series is emptied first so each branch below only appends.
                pointSeries.Clear(false);
                // When ShouldResample declines, every point in the index range is copied and no
                // mode resolution happens.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, resamplingParams.ViewportWidth))
                {
                    /* Copy all x and y rawdata to the pointseries */
                    GetAllX(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto picks MinMax for category data or sorted evenly spaced X,
                // MinMaxWithUnevenSpacing for sorted uneven X, and None for unsorted X.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    /* For categorical data, set mode to MinMax */
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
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
                        /* xValues are not sorted. Return all points */
                        resamplingMode = ResamplingMode.None;
                    }
                }

                // An explicit mode not listed below adds nothing, leaving the series empty after
                // the Clear.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        GetMinMax(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenMinMax(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        GetMinMax(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // This branch passes false for the category flag rather than
                        // resamplingParams.IsCategoryData.
                        GetAllX(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Reduces each bucket of consecutive points to its largest Y, placed at the X of the
            /// bucket's last point.
            /// </summary>
            private void ResampleMax(IList<byte> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var stopIndex = indexRange.Max;
                var startIndex = indexRange.Min;
                // Bucket size is length / (2 * viewportWidth) using integer division; for 10000
                // points and a 1000-pixel viewport that gives 5 points per bucket and 10000 / 5 =
                // 2000 buckets, used as the capacity.
                var tesselationFactor = 2 * viewportWidth;
                var length = stopIndex - startIndex + 1;
                // The number of points per subtesselation
                var numberOfTesselatedPoints = length / tesselationFactor;
                // The number of subtesselations
                var testellatedPointLength = length / numberOfTesselatedPoints;
                /* Give the pointSeries an exact capacity.*/
                pointSeries.Capacity = testellatedPointLength;
                // Any int widened to double is larger than double.MinValue, so the first point of
                // every bucket replaces the max and its index.
                var maxValue = double.MinValue;
                var maxIndex = -1;
                var yValuesArray = yValues.ToUncheckedList();
                /* Loop up to stopIndex. */
                for (int i = startIndex, n = 0; i <= stopIndex; i++)
                {
                    double currYValue = yValuesArray[i];
                    // The negated test means currYValue >= maxValue, so on ties the later index
                    // wins.
                    if (!(maxValue > currYValue))
                    {
                        maxIndex = i;
                        maxValue = currYValue;
                    }

                    /* We haven't reached the end of the subtesselation yet, keep on iterating to count point n. */
                    if (++n < numberOfTesselatedPoints)
                    {
                        continue;
                    }

                    // The X position is the bucket's last point, its index for category data,
                    // while the Y and the stored index come from the max point.
                    var xValue = isCategoryData ? i : ConvertByte(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xValue, maxValue);
                    /* Reset the maxValue as we will step through the next subtesselation */
                    maxValue = double.MinValue;
                    // Only full buckets are emitted; with 10001 points and buckets of 5 the last
                    // single point is not added.
                    n = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMax, keeping the smallest Y of each bucket instead.
            /// </summary>
            private void ResampleMin(IList<byte> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var stopIndex = indexRange.Max;
                var startIndex = indexRange.Min;
                var tesselationFactor = 2 * viewportWidth;
                var length = stopIndex - startIndex + 1;
                // The number of points per subtesselation
                var numberOfTesselatedPoints = length / tesselationFactor;
                // The number of subtesselations
                var testellatedPointLength = length / numberOfTesselatedPoints;
                /* Give the pointSeries an exact capacity.*/
                pointSeries.Capacity = testellatedPointLength;
                // Any int widened to double is at most double.MaxValue, so the first point of each
                // bucket always sets minValue and minIndex.
                var minValue = double.MaxValue;
                var minIndex = -1;
                var yValuesArray = yValues.ToUncheckedList();
                /* Loop up to stopIndex. */
                for (int i = startIndex, n = 0; i <= stopIndex; i++)
                {
                    double currYValue = yValuesArray[i];
                    // The negated test means currYValue <= minValue, so on ties the later index
                    // wins.
                    if (!(minValue < currYValue))
                    {
                        minValue = currYValue;
                        minIndex = i;
                    }

                    /* We haven't reached the end of the subtesselation yet, keep on iterating to count point n. */
                    if (++n < numberOfTesselatedPoints)
                    {
                        continue;
                    }

                    // As in ResampleMax, X comes from the bucket's last point, its index for
                    // category data.
                    var xValue = isCategoryData ? i : ConvertByte(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, minValue);

                    /* Reset the minValue as we will step through the next subtesselation */
                    minValue = double.MaxValue;
                    n = 0;
                }
            }

            /// <summary>
            /// Emits one point per bucket whose Y is halfway between the bucket's min and max.
            /// </summary>
            private void ResampleMid(IList<byte> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var stopIndex = indexRange.Max;
                var startIndex = indexRange.Min;
                var tesselationFactor = 2 * viewportWidth;
                var length = stopIndex - startIndex + 1;
                // The number of points per subtesselation
                var numberOfTesselatedPoints = length / tesselationFactor;
                // The number of subtesselations
                var testellatedPointLength = length / numberOfTesselatedPoints;
                /* Give the pointSeries an exact capacity.*/
                pointSeries.Capacity = testellatedPointLength;
                var minValue = double.MaxValue;
                var maxValue = double.MinValue;
                var yValuesArray = yValues.ToUncheckedList();
                /* Loop up to stopIndex. */
                for (int i = startIndex, n = 0; i <= stopIndex; i++)
                {
                    double currYValue = yValuesArray[i];
                    // Min and max are both tracked per bucket and reset after each emitted point.
                    minValue = minValue < currYValue ? minValue : currYValue;

                    maxValue = maxValue > currYValue ? maxValue : currYValue;
                    /* We haven't reached the end of the subtesselation yet, keep on iterating to count point n. */
                    if (++n < numberOfTesselatedPoints)
                    {
                        continue;
                    }

                    var xValue = isCategoryData ? i : ConvertByte(xValues[i]);

                    // The stored index is the bucket's last point, not the index of an extreme;
                    // for Y = 3, 9, 5 the emitted Y is 0.5 * (9 + 3) = 6.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (maxValue + minValue));

                    /* Reset the minValue as we will step through the next subtesselation */
                    minValue = double.MaxValue;

                    /* Reset the maxValue as we will step through the next subtesselation */
                    maxValue = double.MinValue;

                    n = 0;
                }
            }

            /// <summary>
            /// Sets the X bounds and capacity, then fills pointSeries through AddUnevenMinMaxPoints
            /// and returns that same instance.
            /// </summary>
            private IPointSeries ResampleUnevenMinMax(IList<byte> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                GetViewportRange(xValues, indexRange, visibleRange, out var startOffset, out var endOffset);

                int endIndex = indexRange.Max;
                int startIndex = indexRange.Min;
                // Capacity is sized for two points per pixel plus one.
                pointSeries.Capacity = viewportWidth * 2 + 1;

                AddUnevenMinMaxPoints(xValues, yValues, pointSeries, startIndex, endIndex, startOffset, endOffset, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Works out the X span that AddUnevenMinMaxPoints receives as start and end offsets.
            /// </summary>
            private void GetViewportRange(IList<byte> xValues, IndexRange indexRange, IRange visibleRange, out double startOffset, out double endOffset)
            {
                // By default the span is the X values at the first and last index of the point
                // range, so both indices must be valid.
                startOffset = ConvertByte(xValues[indexRange.Min]);
                endOffset = ConvertByte(xValues[indexRange.Max]);

                // A visible range given as an IndexRange is skipped; only other range types
                // replace the span with their Min and Max converted to double.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    startOffset = IComparableExtensions.ToDouble(visibleRange.Min);
                    endOffset = IComparableExtensions.ToDouble(visibleRange.Max);
                }
            }

            /// <summary>
            /// Unchecked method to iterate the raw X,Y arrays from the current pointers and determine the minimum, maximum values
            /// while X stays within <paramref name="xLimit"/> and at most <paramref name="maxCount"/> points are read
            /// </summary>
            /// <returns>True if the scanned Y values are not NaN</returns>
            private static unsafe bool ScanValues(byte* xIterator, int* yIterator, int index, int maxCount, double xLimit, out double minValue, out double maxValue, out int minIndex, out int maxIndex, out int count)
            {
                // Same scan as the float variant, but over int Y values.
                count = 0;
                minIndex = maxIndex = index;
                double myX = ConvertByte(*xIterator);
                double myY = ConvertInt(*yIterator);
                minValue = maxValue = myY;
                bool isNanPrevious = false;
                bool hasMore = true;

                // Ends when X passes xLimit, maxCount points are read, or the NaN state changes.
                while (myX <= xLimit & hasMore)
                {
                    // An int widened to double is never NaN, so here the run never breaks on a NaN
                    // change and the method returns true.
                    bool isNanCurrent = double.IsNaN(myY);
                    if (count == 0)
                    {
                        isNanPrevious = isNanCurrent;
                    }
                    else if (isNanPrevious != isNanCurrent)
                    {
                        break;
                    }

                    if (myY <= minValue)
                    {
                        minIndex = index;
                        minValue = myY;
                    }

                    if (myY >= maxValue)
                    {
                        maxIndex = index;
                        maxValue = myY;
                    }

                    index++;
                    count++;
                    hasMore = count < maxCount;
                    if (hasMore)
                    {
                        myX = ConvertByte(*++xIterator);
                        myY = ConvertInt(*++yIterator);
                    }
                }

                return !isNanPrevious;
            }

            private static double ConvertByte(byte x)
            {
                return x;
            }

            /// <summary>
            /// Widens int to double exactly, since every int fits in a double.
            /// </summary>
            private static double ConvertInt(int y)
            {
                return y;
            }
        }

        /// <summary>
        /// Specialized resampling for the (Byte, Uint) series
        /// </summary>
        private partial class ByteToUIntResampler : PointResamplerBase<byte, uint>
        {
            /// <summary>
            /// Same mode resolution as the int resampler, dispatching to the uint helpers.
            /// </summary>
            public override sealed void Execute(IList<byte> xValues, IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                pointSeries.Clear(false);
                // When ShouldResample declines, the whole index range is copied through
                // TransferAllX.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, resamplingParams.ViewportWidth))
                {
                    /* Copy all x and y rawdata to the pointseries */
                    TransferAllX(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves exactly as in the int resampler: MinMax for category data or
                // sorted even X, MinMaxWithUnevenSpacing for sorted uneven X, None for unsorted X.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    /* For categorical data, set mode to MinMax */
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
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
                        /* xValues are not sorted. Return all points */
                        resamplingMode = ResamplingMode.None;
                    }
                }

                // Both MinMax and MinOrMax go to TransferMinMax, distinguished only by its last
                // boolean argument.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        TransferMinMax(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResamplePointsInRange(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxUInt(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        TransferMinMax(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinUInt(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    // The Mid mode is handled by ResampleMinMaxUnevenUInt.
                    case ResamplingMode.Mid:
                        ResampleMinMaxUnevenUInt(xValues, yValues, indexRange, resamplingParams.ViewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        TransferAllX(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }
        }
    }
}
