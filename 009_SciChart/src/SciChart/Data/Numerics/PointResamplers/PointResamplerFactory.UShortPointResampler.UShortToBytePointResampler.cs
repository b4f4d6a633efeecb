/*
 * Resamples series with ushort x values down to a point count sized to the viewport width. For
 * ushort x and byte y, Execute skips resampling when ShouldResample says no and otherwise turns
 * Auto into a concrete mode from the category, sorted and evenly spaced flags. It then hands off
 * to a min/max, max, min, mid or copy routine, and each writes into the caller's point series. The
 * uneven-spacing path first fixes the x window with GetXRange, reserves capacity, then calls
 * FillMinMaxUnevenSpacing. ScanMinMax walks raw x and y pointers to find the extremes of one run
 * of points.
 */
#pragma warning disable
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Nested Classes

        private partial class UShortPointResampler : PointResamplerBase<ushort, ushort>
        {
            /// <summary>
            /// Produces min/max output for unevenly spaced data. The x window comes from GetXRange,
            /// and the whole index span of dataRange goes to FillMinMaxUnevenSpacing, which fills
            /// points and is returned as given.
            /// </summary>
            private IPointSeries ResampleMinMax(
                IList<ushort> xValues, IList<ushort> yValues, IndexRange dataRange, int maxPixels, bool isCategoryData,
                IRange visibleRange, IPointSeries points)
            {
                double startValue, endValue;

                GetXRange(xValues, dataRange, visibleRange, out startValue, out endValue);

                var endIndex = dataRange.Max;
                var startIndex = dataRange.Min;
                // Reserves two points per pixel plus one. For example, maxPixels 800 gives a
                // capacity of 1601.
                var capacity = maxPixels * 2 + 1;
                points.Capacity = capacity;

                FillMinMaxUnevenSpacing(xValues, yValues, points, startIndex, endIndex, startValue, endValue, maxPixels, isCategoryData);

                return points;
            }

            private void GetXRange(IList<ushort> xValues, IndexRange dataRange, IRange visibleRange,
                out double startValue, out double endValue)
            {
                // By default the window runs from the x value at the first index of dataRange to
                // the x value at its last index.
                startValue = XToDouble(xValues[dataRange.Min]);
                endValue = XToDouble(xValues[dataRange.Max]);

                if (visibleRange != null)
                {
                    // An IndexRange visible range keeps the data-derived window, so only a visible
                    // range given in x units replaces the bounds.
                    if (!(visibleRange is IndexRange))
                    {
                        startValue = visibleRange.Min.ToDouble();
                        endValue = visibleRange.Max.ToDouble();
                    }
                }
            }

            /// <summary>
            /// Needs xVals and yVals to point at the element for index, with at least one readable
            /// element, because the first point is read before the loop tests anything. If that
            /// first x is already past xMax, count stays 0 and min, max and both indices describe
            /// that unread-in-loop point.
            /// </summary>
            private static unsafe bool ScanMinMax(ushort* xVals, ushort* yVals, int index, int maxCount, double xMax,
                out double minY, out double maxY, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                maxIndex = minIndex = index;

                var xValue = XToDouble(*xVals);
                var yValue = YToDouble(*yVals);
                maxY = minY = yValue;

                var isNaNRun = false;
                var canContinue = true;

                while (xValue <= xMax && canContinue)
                {
                    var isNaN = double.IsNaN(yValue);
                    if (count == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // The <= and >= tests let a tie move the index to the later point. For y
                    // values 4, 2, 2 starting at index 10, minIndex ends at 12.
                    if (yValue <= minY)
                    {
                        minIndex = index;
                        minY = yValue;
                    }

                    if (yValue >= maxY)
                    {
                        maxIndex = index;
                        maxY = yValue;
                    }

                    index++;
                    count++;
                    // Once maxCount points are counted, the pointers are not advanced again. Reads
                    // therefore stay within the maxCount elements starting at the first pointer.
                    canContinue = count < maxCount;

                    if (canContinue)
                    {
                        xValue = XToDouble(*(xVals = xVals + 1));
                        yValue = YToDouble(*(yVals = yVals + 1));
                    }
                }

                // The result is false only when the run consisted of NaN y values.
                return !isNaNRun;
            }

            /// <summary>
            /// Widening ushort to double is exact, so the x values keep their full 0 to 65535
            /// range.
            /// </summary>
            private static double XToDouble(ushort xOrY)
            {
                return xOrY;
            }

            private static double YToDouble(ushort xOrY)
            {
                return xOrY;
            }
        }

        private partial class UShortToBytePointResampler : PointResamplerBase<ushort, byte>
        {
            /// <summary>
            /// Picks a resampling mode and fills pointSeries, using the PointRange of
            /// resamplingParams as the index span and ViewportWidth as the pixel count.
            /// </summary>
            public sealed override void Execute(IList<ushort> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var dataRange = resamplingParams.PointRange;
                int viewportSize;

                viewportSize = resamplingParams.ViewportWidth;

                // The series is cleared before any path runs, so it only ever holds this pass's
                // output.
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, dataRange, viewportSize))
                {
                    // When resampling is not needed, the points in range are copied as they are,
                    // and the requested mode is ignored.
                    CopyPoints(xValues, yValues, dataRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves in this order: category data uses MinMax. Sorted data uses MinMax
                // when evenly spaced and MinMaxWithUnevenSpacing otherwise. Unsorted data uses
                // None.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }

                // A mode value not listed here adds nothing, so pointSeries stays empty after the
                // earlier Clear.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        FillMinMax(xValues, yValues, dataRange, viewportSize, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, dataRange, viewportSize, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, dataRange, viewportSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax shares the MinMax routine and differs only by the final true
                        // argument.
                        FillMinMax(xValues, yValues, dataRange, viewportSize, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, dataRange, viewportSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, dataRange, viewportSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // The None case always passes false for isCategoryData, whatever the
                        // parameters say.
                        CopyPoints(xValues, yValues, dataRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Splits the range into buckets of count consecutive points and adds one point per
            /// bucket holding the bucket's largest y.
            /// </summary>
            private void ResampleMax(IList<ushort> xValues, IList<byte> yValues, IndexRange dataRange, int maxPixels, bool isCategoryData, IPointSeries points)
            {
                var endIndex = dataRange.Max;
                var index = dataRange.Min;

                // Example: indices 0 to 9999 give size 10000. With maxPixels 1000, offset is 2000,
                // so each bucket has count 5 points and capacity is 2000 points.
                var size = endIndex - index + 1;
                var offset = 2 * maxPixels;
                var count = size / offset;
                var capacity = size / count;
                points.Capacity = capacity;

                var localMaxValue = double.MinValue;
                var maxXIndex = -1;

                var yVals = yValues.ToUncheckedList();

                var n = 0;
                for (; index <= endIndex; index++)
                {
                    double value = yVals[index];
                    // With >=, ties pick the latest index. y values 7, 7, 3 make maxXIndex the
                    // second point.
                    if (value >= localMaxValue)
                    {
                        maxXIndex = index;
                        localMaxValue = value;
                    }

                    // A point is emitted only when n reaches count, that is, at the last index of
                    // each bucket.
                    if (++n < count)
                    {
                        continue;
                    }

                    // The x value comes from the bucket's last index, or is that index itself for
                    // category data. The index passed alongside it is the one that held the
                    // maximum.
                    var xValue = isCategoryData ? index : XToDouble(xValues[index]);
                    PointSeriesExtensions.AddPoint(points, maxXIndex, xValue, localMaxValue);
                    // Only the value is reset. The first y of the next bucket is always >=
                    // double.MinValue, so maxXIndex is overwritten right away.
                    localMaxValue = double.MinValue;
                    n = 0;
                }
            }

            /// <summary>
            /// Works like ResampleMax, but keeps the smallest y per bucket, and ties also go to the
            /// latest index.
            /// </summary>
            private void ResampleMin(IList<ushort> xValues, IList<byte> yValues, IndexRange dataRange, int maxPixels, bool isCategoryData, IPointSeries points)
            {
                var endIndex = dataRange.Max;
                var index = dataRange.Min;

                var size = endIndex - index + 1;
                var offset = 2 * maxPixels;
                var count = size / offset;
                var capacity = size / count;
                points.Capacity = capacity;

                var localMinValue = double.MaxValue;
                var minXIndex = -1;

                var yVals = yValues.ToUncheckedList();

                var n = 0;
                for (; index <= endIndex; index++)
                {
                    double value = yVals[index];
                    if (value <= localMinValue)
                    {
                        localMinValue = value;
                        minXIndex = index;
                    }

                    if (++n < count)
                    {
                        continue;
                    }

                    var xValue = isCategoryData ? index : XToDouble(xValues[index]);
                    PointSeriesExtensions.AddPoint(points, minXIndex, xValue, localMinValue);
                    localMinValue = double.MaxValue;
                    n = 0;
                }
            }

            /// <summary>
            /// Uses the same bucket sizing as ResampleMax, but each bucket emits the midpoint of
            /// its y extremes at the bucket's last index.
            /// </summary>
            private void ResampleMid(IList<ushort> xValues, IList<byte> yValues, IndexRange dataRange, int maxPixels, bool isCategoryData, IPointSeries points)
            {
                var endIndex = dataRange.Max;
                var index = dataRange.Min;

                var size = endIndex - index + 1;
                var offset = 2 * maxPixels;
                var count = size / offset;
                var capacity = size / count;
                points.Capacity = capacity;

                var localMinValue = double.MaxValue;
                var localMaxValue = double.MinValue;

                var yVals = yValues.ToUncheckedList();

                var n = 0;
                for (; index <= endIndex; index++)
                {
                    double value = yVals[index];
                    localMinValue = localMinValue < value ? localMinValue : value;
                    localMaxValue = localMaxValue > value ? localMaxValue : value;
                    if (++n < count)
                    {
                        continue;
                    }

                    var xValue = isCategoryData ? index : XToDouble(xValues[index]);
                    // Example: a bucket with y values 3, 9, 5 has min 3 and max 9, so it emits 0.5
                    // * (9 + 3) = 6.
                    PointSeriesExtensions.AddPoint(points, index, xValue, 0.5 * (localMaxValue + localMinValue));
                    // Both extremes are reset so that no value carries over into the next bucket.
                    localMinValue = double.MaxValue;
                    localMaxValue = double.MinValue;
                    n = 0;
                }
            }

            /// <summary>
            /// Mirrors ResampleMinMax of the ushort resampler for byte y values. The window comes
            /// from GetXRange, capacity is set to viewportWidth * 2 + 1, and
            /// FillMinMaxUnevenSpacing does the filling.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<ushort> xValues, IList<byte> yValues, IndexRange dataRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries points)
            {
                double viewMin, viewMax;

                GetXRange(xValues, dataRange, visibleRange, out viewMin, out viewMax);

                var endIndex = dataRange.Max;
                var startIndex = dataRange.Min;
                var capacity = viewportWidth * 2 + 1;
                points.Capacity = capacity;

                FillMinMaxUnevenSpacing(xValues, yValues, points, startIndex, endIndex, viewMin, viewMax, viewportWidth, isCategoryData);

                return points;
            }

            /// <summary>
            /// Same window rule as the ushort resampler's GetXRange: the data ends give the
            /// default, and a visible range that is not an IndexRange replaces them.
            /// </summary>
            private void GetXRange(IList<ushort> xValues, IndexRange dataRange, IRange visibleRange, out double startValue, out double endValue)
            {
                startValue = XToDouble(xValues[dataRange.Min]);
                endValue = XToDouble(xValues[dataRange.Max]);

                if (visibleRange != null)
                {
                    if (!(visibleRange is IndexRange))
                    {
                        startValue = visibleRange.Min.ToDouble();
                        endValue = visibleRange.Max.ToDouble();
                    }
                }
            }

            /// <summary>
            /// Walks one run of points starting at index, stopping once x passes xMax or
            /// maxCount points have been read. A run holds either only NaN y values or only non-NaN
            /// ones, and the first point decides which. The return value is false only for a NaN
            /// run. Because YToDouble widens a byte, y is never NaN here, so the split never
            /// happens and the result is always true.
            /// </summary>
            private static unsafe bool ScanMinMax(ushort* xVals, byte* yVals, int index, int maxCount, double xMax,
                out double minY, out double maxY, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                maxIndex = minIndex = index;

                var xValue = XToDouble(*xVals);
                var yValue = YToDouble(*yVals);
                maxY = minY = yValue;

                var isNaNRun = false;
                var canContinue = true;

                // The loop ends on whichever comes first: x passing xMax, maxCount points read, or
                // the NaN state changing.
                while (xValue <= xMax && canContinue)
                {
                    var isNaN = double.IsNaN(yValue);
                    if (count == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    if (yValue <= minY)
                    {
                        minIndex = index;
                        minY = yValue;
                    }

                    if (yValue >= maxY)
                    {
                        maxIndex = index;
                        maxY = yValue;
                    }

                    index++;
                    count++;
                    canContinue = count < maxCount;

                    if (canContinue)
                    {
                        xValue = XToDouble(*(xVals = xVals + 1));
                        yValue = YToDouble(*(yVals = yVals + 1));
                    }
                }

                return !isNaNRun;
            }

            /// <summary>
            /// Exact widening conversion, shared in form with the ushort resampler so both scan
            /// routines read x the same way.
            /// </summary>
            private static double XToDouble(ushort xOrY)
            {
                return xOrY;
            }

            /// <summary>
            /// Widens a byte (0 to 255) to double. The result is always a finite whole number.
            /// </summary>
            private static double YToDouble(byte yOrY)
            {
                return yOrY;
            }
        }

        #endregion
    }
}
#pragma warning restore
