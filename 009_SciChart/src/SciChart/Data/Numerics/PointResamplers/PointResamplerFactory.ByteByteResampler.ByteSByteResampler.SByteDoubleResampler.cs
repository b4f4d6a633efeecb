/*
 * Reduces long byte, sbyte and double series to a bounded number of points before they are added
 * to an IPointSeries, using nested resampler classes of the partial PointResamplerFactory, one per
 * X/Y type pair. Each Execute clears the target series and appends the range unchanged when
 * ShouldResample says no. Otherwise it turns Auto into a concrete mode from the category, sorted
 * and evenly-spaced flags, then dispatches on the mode. The Max, Min and Mid passes split the
 * point range into buckets of rangeSize / (2 * viewportWidth) points and emit one point per full
 * bucket. The extreme-finding helpers scan raw pointers forward while X stays within a bound,
 * reporting the lowest and highest Y, their indices and how many points they consumed.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region byte-byte Resamplers

        private partial class ByteByteResampler : PointResamplerBase<byte, byte>
        {
            #region Methods

            /// <summary>
            /// Scans forward from the given pointers while X stays at or below xMax, tracking the
            /// lowest and highest Y and their indices. maxCount is the number of points to read
            /// from the start pointer, not an absolute index, so the caller must pass at most the
            /// number of readable elements.
            /// </summary>
            private unsafe static bool FindByteExtremes(byte* xPtr, byte* yPtr, int index, int maxCount, double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int count)
            {
                // count starts at zero and both indices at the start index, so if the first X
                // already exceeds xMax the loop never runs and the caller gets count 0 with minY
                // and maxY both equal to the first Y.
                count = 0;
                minIndex = index;
                maxIndex = index;

                double xVal = ToDoubleX(*xPtr);
                double yVal = ToDoubleY(*yPtr);

                minY = yVal;
                maxY = yVal;

                bool coordinateIsNaN = false;
                bool hasMorePoints = true;

                // Worked example: X values 3, 5, 9 with xMax 6 and maxCount 3 read 3 and 5, load
                // 9, and stop with count 2, so the 9 is left for the caller's next run.
                while (xVal <= xMax && hasMorePoints)
                {
                    bool yValIsNaN = double.IsNaN(yVal);

                    // The first point fixes whether this is a run of NaN or of real Y values; a
                    // later point of the other kind ends the run without being counted, so gaps
                    // and values are never merged into one extreme.
                    if (count == 0)
                    {
                        coordinateIsNaN = yValIsNaN;
                    }
                    else if (coordinateIsNaN != yValIsNaN)
                    { break; }

                    // The comparisons use <= and >=, so among equal Y values the later index wins;
                    // with Y values 4, 4 both minIndex and maxIndex end on the second point.
                    if (yVal <= minY)
                    {
                        minIndex = index;
                        minY = yVal;
                    }

                    if (yVal >= maxY)
                    {
                        maxIndex = index;
                        maxY = yVal;
                    }

                    // increment index
                    ++index;

                    ++count;
                    // Pointers are advanced only when another point remains, so the scan never
                    // dereferences past the last counted element. On exit
                    // count holds how many points were consumed.
                    hasMorePoints = count < maxCount;

                    if (hasMorePoints)
                    {
                        xPtr = xPtr+1;
                        yPtr = yPtr+1;

                        xVal = ToDoubleX(*xPtr);
                        yVal = ToDoubleY(*yPtr);
                    }
                }

                // True means the run held real Y values, false means it was a run of NaN Y values.
                return !coordinateIsNaN;
            }

            /// <summary>
            /// Widening a byte to double is exact, since every value from 0 to 255 is
            /// representable.
            /// </summary>
            private static double ToDoubleY(byte value)
            {
                return value;
            }

            private static double ToDoubleX(byte value)
            {
                return value;
            }

            #endregion
        }

        #endregion

        #region byte-sbyte Resamplers

        private partial class ByteSByteResampler : PointResamplerBase<byte, sbyte>
        {
            /// <summary>
            /// Every path writes into the supplied pointSeries rather than building a new one.
            /// </summary>
            public override sealed void Execute(IList<byte> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams,
                ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The series is cleared before any path appends, so output from an earlier call is
                // not mixed in.
                pointSeries.Clear(false);

                // When ShouldResample rejects the request the points are appended as they are,
                // passing on the caller's IsCategoryData flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    NonResampledAppend(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto is resolved here: category data uses MinMax; otherwise sorted evenly spaced
                // data uses MinMax, sorted unevenly spaced data uses MinMaxWithUnevenSpacing, and
                // unsorted data falls back to None.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = resamplingParams.IsSortedData
                            ? (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing)
                            : ResamplingMode.None;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share MinMaxResample and differ only in its last
                        // flag, false here and true for MinOrMax.
                        MinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        NonResampledAppend(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Emits, for each full bucket of skipFactor points, the largest Y together with that
            /// Y's index and the X of the bucket's last point.
            /// </summary>
            private void ResampleMax(
                IList<byte> xValues, IList<sbyte> yValues,
                IndexRange pointRange, int viewportWidth,
                bool isCategoryData, IPointSeries pointSeries)
            {
                var yValuesArray = yValues.ToUncheckedList();
                
                var minIndex = pointRange.Min;
                var maxIndex = pointRange.Max;

                // Worked example: Min 0 and Max 9999 give rangeSize 10000; with viewportWidth
                // 1000, skipFactor is 10000 / 2000 = 5 and resxWidth is 10000 / 5 = 2000 buckets.
                var rangeSize = maxIndex - minIndex + 1;
                int doubleViewportWidth = 2 * viewportWidth;
                // Integer division: skipFactor must come out at least 1, since it divides
                // rangeSize on the next line and sets the bucket length.
                var skipFactor = rangeSize / doubleViewportWidth;
                var resxWidth = rangeSize / skipFactor;

                // Capacity equals the number of full buckets, which is exactly how many points the
                // loop adds.
                pointSeries.Capacity = resxWidth;

                // Starting at double.MinValue lets the first sbyte of each bucket replace it, so
                // indexOfMax always names a point of the current bucket when a point is emitted.
                var yMaxSoFar = double.MinValue;
                var indexOfMax = -1;
                var indexStep = 0;

                for (var index = minIndex; index <= maxIndex; index++)
                {
                    var dataValue = yValuesArray[index];

                    // <= lets a later equal Y take over, so ties report the last such index in the
                    // bucket.
                    if (yMaxSoFar <= dataValue)
                    {
                        yMaxSoFar = dataValue;
                        indexOfMax = index;
                    }

                    // A full bucket emits one point and resets the trackers; points after the last
                    // full bucket are not emitted, e.g. rangeSize 10003 with skipFactor 5 leaves
                    // the final 3 points out.
                    if (++indexStep >= skipFactor)
                    {
                        // For category data the X is the index itself; otherwise it is the byte X
                        // of the bucket's last point, not of the point holding the max.
                        var xForPoint = isCategoryData ? index : ToDoubleFromByte(xValues[index]);

                        PointSeriesExtensions.AddPoint(pointSeries, indexOfMax, xForPoint, yMaxSoFar);

                        yMaxSoFar = double.MinValue;
                        indexStep = 0;
                    }
                }
            }

            /// <summary>
            /// Mirrors ResampleMax for the smallest Y: same bucket sizing, Capacity and emission
            /// rule, with double.MaxValue as the reset value and &gt;= so ties keep the last index.
            /// </summary>
            private void ResampleMin(
                IList<byte> xValues, IList<sbyte> yValues,
                IndexRange pointRange, int viewportWidth,
                bool isCategoryData, IPointSeries pointSeries)
            {
                var yValuesArray = yValues.ToUncheckedList();

                var minIndex = pointRange.Min;
                var maxIndex = pointRange.Max;

                var rangeSize = maxIndex - minIndex + 1;
                int doubleViewportWidth = 2 * viewportWidth;
                var skipFactor = rangeSize / doubleViewportWidth;
                var resxWidth = rangeSize / skipFactor;

                pointSeries.Capacity = resxWidth;

                var yMinSoFar = double.MaxValue;
                var indexOfMin = -1;
                var indexStep = 0;

                for (var index = minIndex; index <= maxIndex; index++)
                {
                    var dataValue = yValuesArray[index];

                    if (yMinSoFar >= dataValue)
                    {
                        yMinSoFar = dataValue;
                        indexOfMin = index;
                    }

                    if (++indexStep >= skipFactor)
                    {
                        // The emitted X again comes from the bucket's last point, while the index
                        // passed is that of the minimum.
                        var xForPoint = isCategoryData ? index : ToDoubleFromByte(xValues[index]);

                        PointSeriesExtensions.AddPoint(pointSeries, indexOfMin, xForPoint, yMinSoFar);

                        yMinSoFar = double.MaxValue;
                        indexStep = 0;
                    }
                }
            }

            /// <summary>
            /// Emits one point per full bucket whose Y is halfway between the bucket's lowest and
            /// highest Y, using the bucket's last index for both the index and the X.
            /// </summary>
            private void ResampleMid(
                IList<byte> xValues, IList<sbyte> yValues,
                IndexRange pointRange, int viewportWidth,
                bool isCategoryData, IPointSeries pointSeries)
            {
                var yValuesArray = yValues.ToUncheckedList();

                var minIndex = pointRange.Min;
                var maxIndex = pointRange.Max;

                var rangeSize = maxIndex - minIndex + 1;
                int doubleViewportWidth = 2 * viewportWidth;
                var skipFactor = rangeSize / doubleViewportWidth;
                var resxWidth = rangeSize / skipFactor;

                pointSeries.Capacity = resxWidth;

                var yMinSoFar = double.MaxValue;
                var yMaxSoFar = double.MinValue;
                var indexStep = 0;

                for (var index = minIndex; index <= maxIndex; index++)
                {
                    var dataValue = yValuesArray[index];

                    // Both trackers are updated from every value; only their midpoint is reported,
                    // never the extremes themselves.
                    yMinSoFar = yMinSoFar < dataValue ? yMinSoFar : dataValue;

                    yMaxSoFar = yMaxSoFar > dataValue ? yMaxSoFar : dataValue;

                    if (++indexStep >= skipFactor)
                    {
                        // Example: a bucket holding -10, 4 and 20 has min -10 and max 20, so the
                        // emitted Y is (20 + -10) * 0.5 = 5.
                        var middle = (yMaxSoFar + yMinSoFar) * 0.5;

                        var xForPoint = isCategoryData ? index : ToDoubleFromByte(xValues[index]);

                        PointSeriesExtensions.AddPoint(pointSeries, index, xForPoint, middle);

                        yMinSoFar = double.MaxValue;
                        yMaxSoFar = double.MinValue;
                        indexStep = 0;
                    }
                }
            }

            /// <summary>
            /// Prepares X bounds and capacity, then hands the whole index range to
            /// MinMaxResampleUnevenImpl; it returns the same pointSeries it was given, and Execute
            /// ignores that return value.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(
                IList<byte> xValues, IList<sbyte> yValues,
                IndexRange pointRange, int viewportWidth, 
                bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetRangeBounds(xValues, pointRange, visibleRange, out xMin, out xMax);

                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;

                // Capacity is two points per unit of viewport width plus one, e.g. 2001 for a
                // width of 1000.
                int expectedNewSeriesCount = viewportWidth * 2 + 1;

                pointSeries.Capacity = expectedNewSeriesCount;   

                MinMaxResampleUnevenImpl(
                    xValues, yValues, pointSeries, minIndex, maxIndex, xMin, xMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// The bounds default to the byte X values at both ends of refinedRange; a non-null
            /// visibleRange that is not an IndexRange replaces them with its own Min and Max
            /// converted to double, while an IndexRange visible range leaves them unchanged.
            /// </summary>
            private void GetRangeBounds(IList<byte> xValues, IndexRange refinedRange, IRange visibleRange, out double xMin, out double xMax)
            {
                xMin = ToDoubleFromByte(xValues[refinedRange.Min]);
                xMax = ToDoubleFromByte(xValues[refinedRange.Max]);

                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            #region MinMaxResampleUneven Core Code

            /// <summary>
            /// Same scan as the byte-byte version with sbyte Y values; maxCount is again a count of
            /// points to read from the start pointers, and the return value tells whether the run
            /// was non-NaN.
            /// </summary>
            private unsafe static bool FindByteSByteExtremes(byte* xPtr, sbyte* yPtr, int index, int maxCount, double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                minIndex = index;
                maxIndex = index;

                double xVal = ToDoubleFromByte(*xPtr);
                double yVal = ToDoubleFromSByte(*yPtr);

                minY = yVal;
                maxY = yVal;

                bool coordinateIsNaN = false;
                bool hasMorePoints = true;

                // The loop ends on the first X past xMax, on reaching maxCount, or on a switch
                // between NaN and real Y; in the first and last cases the point already loaded is
                // not counted.
                while (xVal <= xMax && hasMorePoints)
                {
                    bool yValIsNaN = double.IsNaN(yVal);

                    if (count == 0)
                    {
                        coordinateIsNaN = yValIsNaN;
                    }
                    else if (coordinateIsNaN != yValIsNaN) break;

                    if (yVal <= minY)
                    {
                        minIndex = index;
                        minY = yVal;
                    }

                    if (yVal >= maxY)
                    {
                        maxIndex = index;
                        maxY = yVal;
                    }

                    // increment index
                    ++index;

                    ++count;
                    hasMorePoints = count < maxCount;

                    if (hasMorePoints)
                    {
                        xPtr = xPtr + 1;
                        yPtr = yPtr + 1;

                        xVal = ToDoubleFromByte(*xPtr);
                        yVal = ToDoubleFromSByte(*yPtr);
                    }
                }

                return !coordinateIsNaN;
            }

            #endregion

            /// <summary>
            /// sbyte widens exactly to double, keeping negative values in the range -128 to 127.
            /// </summary>
            private static double ToDoubleFromSByte(sbyte value)
            {
                return value;
            }

            private static double ToDoubleFromByte(byte value)
            {
                return value;
            }
        }

        #endregion

        #region sbyte-double Resamplers

        private partial class SByteDoubleResampler : PointResamplerBase<sbyte, double>
        {
            /// <summary>
            /// Follows the same flow as the byte-sbyte Execute: clear, optional early unresampled
            /// append, Auto resolution from the category, sorted and evenly-spaced flags, then one
            /// pass per mode.
            /// </summary>
            public override sealed void Execute(IList<sbyte> xValues, IList<double> yValues, ResamplingParams resamplingParams,
                ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    NonResampledAppend(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = resamplingParams.IsSortedData
                            ? (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing)
                            : ResamplingMode.None;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax again share MinMaxResample, differing only in the
                        // final flag.
                        MinMaxResample(
                            xValues, yValues,
                            pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // MinMaxWithUnevenSpacing is the only mode here that is also given
                        // VisibleRange.
                        ResampleSeriesToDouble(
                            xValues, yValues,
                            pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxToDouble(
                            xValues, yValues,
                            pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMaxResample(
                            xValues, yValues,
                            pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinToDouble(
                            xValues, yValues,
                            pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidToDouble(
                            xValues, yValues,
                            pointRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        NonResampledAppend(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }
        }

        #endregion
    }
}
