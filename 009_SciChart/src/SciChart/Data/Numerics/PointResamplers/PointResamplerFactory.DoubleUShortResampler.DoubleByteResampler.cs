/*
 * Reduces series with double X values and byte or ushort Y values to fewer points for a viewport
 * of a given pixel width, writing the result into a caller-supplied point series. Execute clears
 * the output, copies the requested index range unchanged when PointResamplerBase.ShouldResample
 * declines, and otherwise resolves Auto to a concrete mode and dispatches. The Min, Max and Mid
 * passes split the range into consecutive groups of pixelStep points and add one point per full
 * group. The uneven-spacing path first fixes an X window, either the values at both ends of the
 * range or the visible range, and then hands the work to ResampleUnevenSpacing. The two scan
 * helpers walk raw X and Y buffers with pointers and report the extremes of a run of points.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class DoubleUShortResampler : PointResamplerBase<double, ushort>
        {
            /// <summary>
            /// Sizes the output for up to two points per pixel plus one, then passes the X window
            /// from GetXRange to ResampleUnevenSpacing; the same pointSeries instance is returned.
            /// </summary>
            private IPointSeries ResamplePoints(IList<double> xValues, IList<ushort> yValues, IndexRange resampleRange, int totalPixelWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetXRange(xValues, resampleRange, visibleRange, out xMin, out xMax);

                int dataSeriesIndex = resampleRange.Max;
                int startIndex = resampleRange.Min;

                // For a 800 pixel width this reserves 2 * 800 + 1 = 1601 slots.
                int estimatedCapacity = totalPixelWidth * 2 + 1;
                pointSeries.Capacity = estimatedCapacity;

                ResampleUnevenSpacing(xValues, yValues, pointSeries, startIndex, dataSeriesIndex, xMin, xMax, totalPixelWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Defaults the window to the X values at resampleRange.Min and resampleRange.Max, so
            /// both indices must be valid for xValues.
            /// </summary>
            private void GetXRange(IList<double> xValues, IndexRange resampleRange, IRange visibleRange, out double xMin, out double xMax)
            {
                var xMinValue = ConvertX(xValues[resampleRange.Min]);
                var xMaxValue = ConvertX(xValues[resampleRange.Max]);
                xMin = xMinValue;
                xMax = xMaxValue;
                // A non-null visible range replaces both bounds unless it is an IndexRange, in
                // which case the data end values stay in place.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans points from the start index until X exceeds xMax, the point count is reached or the values switch between NaN and non-NaN
            /// </summary>
            private static unsafe bool ScanExtremesUnsafe(double* xBufferPointerValue, ushort* yBufferPointerValue, int index, int count, double xMax, out double min, out double max, out int indexMin, out int indexMax, out int pointCount)
            {
                // The first X and Y are read before any check, so both pointers must address at
                // least one readable point even when count limits the scan.
                pointCount = 0;
                indexMax = indexMin = index;
                double xValue = ConvertX(*xBufferPointerValue);
                double yValue = ConvertY(*yBufferPointerValue);
                max = min = yValue;
                bool wasNan = false;
                bool hasMore = true;

                // The run stops before the first point whose X exceeds xMax; that point is not
                // counted. If the very first X already exceeds xMax, the loop never runs,
                // pointCount stays 0 and min, max and both indices describe the first point.
                while (xValue <= xMax & hasMore)
                {
                    bool isNan = double.IsNaN(yValue);
                    if (pointCount == 0)
                    {
                        // The first point fixes whether the run is a NaN run or a number run; any
                        // later point of the other kind ends it without being counted.
                        wasNan = isNan;
                    }
                    else if (wasNan != isNan)
                    {
                        break;
                    }

                    // Using <= and >= lets a later equal value take over, so for Y values 3, 1, 1
                    // starting at index 10 indexMin ends at 12.
                    if (yValue <= min)
                    {
                        indexMin = index;
                        min = yValue;
                    }

                    if (yValue >= max)
                    {
                        indexMax = index;
                        max = yValue;
                    }

                    index++;
                    // pointCount counts the points consumed in this call and is checked against
                    // count, while index carries the absolute index. Pointers
                    // advance only while hasMore holds, so they never read past the last counted
                    // point.
                    hasMore = ++pointCount < count;
                    if (hasMore)
                    {
                        xBufferPointerValue++;
                        yBufferPointerValue++;
                        xValue = ConvertX(*xBufferPointerValue);
                        yValue = ConvertY(*yBufferPointerValue);
                    }
                }

                // True when the run held numbers. Converting a ushort to double never gives NaN,
                // so for this Y type the result is always true and the NaN break never fires.
                return !wasNan;
            }

            private static double ConvertX(double d)
            {
                return d;
            }

            private static double ConvertY(ushort d)
            {
                return d;
            }
        }

        private partial class DoubleByteResampler : PointResamplerBase<double, byte>
        {
            /// <summary>
            /// Executes the point resampling algorithm
            /// </summary>
            public sealed override void Execute(IList<double> xValues, IList<byte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var resampleRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                
                // The output is emptied before both the copy path and the resampling path, so
                // results never append to points from an earlier call.
                pointSeries.Clear(false);

                // Exit fast if we are below the pixel width
                if (!PointResamplerBase.ShouldResample(resamplingMode, resampleRange, viewportWidth))
                {
                    // When resampling is declined, the requested index range is copied one to one,
                    // keeping the caller's category flag.
                    Copy(xValues, yValues, resampleRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Get best mode. 
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        // Sorted, evenly spaced data gets MinMax, sorted unevenly spaced data gets
                        // MinMaxWithUnevenSpacing, and unsorted data falls back to None, which
                        // copies. Category data always takes MinMax, whatever its sorting.
                        resamplingMode = resamplingParams.IsSortedData
                            ? resamplingParams.IsEvenlySpacedData
                            ? ResamplingMode.MinMax
                            : ResamplingMode.MinMaxWithUnevenSpacing
                            : ResamplingMode.None;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                // Use the best mode to resample
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, resampleRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, resampleRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, resampleRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    // MinOrMax reuses the MinMax pass, differing only in the last argument, which
                    // is true here and false for MinMax.
                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, resampleRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, resampleRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, resampleRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    // A mode value with no case here leaves the point series empty, since it was
                    // already cleared above.
                    case ResamplingMode.None:
                        Copy(xValues, yValues, resampleRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Max or Maxima resample operation
            /// </summary>
            private void ResampleMax(IList<double> xValues, IList<byte> yValues, IndexRange resampleRange, int totalPixelWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int dataSeriesIndex = resampleRange.Max;

                // pixelStep is the number of source points merged into one output point. For
                // indices 0 to 9999 and a width of 1000, pixelPoints is 2000, pixelStep is 10000 /
                // 2000 = 5 and the capacity below is 10000 / 5 = 2000.
                int pixelPoints = 2 * totalPixelWidth;
                int pixelStep = (dataSeriesIndex - resampleRange.Min + 1) / pixelPoints;

                int estimatedCapacity = (dataSeriesIndex - resampleRange.Min + 1) / pixelStep;
                pointSeries.Capacity = estimatedCapacity;

                // double.MinValue as the start makes any byte value at least as large, so the
                // first point of each group always sets max and indexMax.
                double max = double.MinValue;
                int indexMax = -1;
                var intYValues = yValues.ToUncheckedList();

                int countPixel = 0;
                for (int countXValues = resampleRange.Min; countXValues <= dataSeriesIndex; countXValues++)
                {
                    double yValue = intYValues[countXValues];
                    // With <=, ties move indexMax to the later point of equal value.
                    if (max <= yValue)
                    {
                        max = yValue;
                        indexMax = countXValues;
                    }

                    // countPixel counts points in the current group; execution only reaches the
                    // output step once the group holds pixelStep points.
                    if (++countPixel < pixelStep)
                    {
                        continue;
                    }

                    // The X written is that of the group's last point, or its index for category
                    // data, while the first argument carries the index where the maximum was
                    // found.
                    var xVal = isCategoryData ? countXValues : ConvertXValue(xValues[countXValues]);
                    PointSeriesExtensions.AddPoint(pointSeries, indexMax, xVal, max);
                    // Resetting max to double.MinValue and countPixel to 0 starts the next group
                    // fresh.
                    max = double.MinValue;
                    countPixel = 0;
                }
            }

            /// <summary>
            /// Min or Minima resample operation
            /// </summary>
            private void ResampleMin(IList<double> xValues, IList<byte> yValues, IndexRange resampleRange, int totalPixelWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int dataSeriesIndex = resampleRange.Max;

                int pixelPoints = 2 * totalPixelWidth;
                int pixelStep = (dataSeriesIndex - resampleRange.Min + 1) / pixelPoints;

                int estimatedCapacity = (dataSeriesIndex - resampleRange.Min + 1) / pixelStep;
                pointSeries.Capacity = estimatedCapacity;

                // double.MaxValue as the start makes any byte value at least as small, so the
                // first point of each group always sets min and indexMin.
                double min = double.MaxValue;
                int indexMin = -1;
                var intYValues = yValues.ToUncheckedList();

                int countPixel = 0;
                for (int countXValues = resampleRange.Min; countXValues <= dataSeriesIndex; countXValues++)
                {
                    double yValue = intYValues[countXValues];
                    // With >=, ties move indexMin to the later point of equal value.
                    if (min >= yValue)
                    {
                        min = yValue;
                        indexMin = countXValues;
                    }

                    if (++countPixel < pixelStep)
                    {
                        continue;
                    }

                    // Same X rule as ResampleMax: the group's last point supplies X, or its index
                    // for category data, while indexMin marks where the minimum lay.
                    var xVal = isCategoryData ? countXValues : ConvertXValue(xValues[countXValues]);
                    PointSeriesExtensions.AddPoint(pointSeries, indexMin, xVal, min);
                    min = double.MaxValue;
                    countPixel = 0;
                }
            }

            /// <summary>
            /// Mid or Middle resample operation
            /// </summary>
            private void ResampleMid(IList<double> xValues, IList<byte> yValues, IndexRange resampleRange, int totalPixelWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Uses the same pixelStep grouping as ResampleMax and ResampleMin but keeps both
                // extremes of each group.
                int dataSeriesIndex = resampleRange.Max;

                int pixelPoints = 2 * totalPixelWidth;
                int pixelStep = (dataSeriesIndex - resampleRange.Min + 1) / pixelPoints;

                int estimatedCapacity = (dataSeriesIndex - resampleRange.Min + 1) / pixelStep;
                pointSeries.Capacity = estimatedCapacity;

                double min = double.MaxValue;
                double max = double.MinValue;
                var intYValues = yValues.ToUncheckedList();

                int countPixel = 0;
                for (int countXValues = resampleRange.Min; countXValues <= dataSeriesIndex; countXValues++)
                {
                    double yValue = intYValues[countXValues];
                    // These updates keep the running minimum and maximum of the current group
                    // without recording where they occurred.
                    min = min < yValue ? min : yValue;
                    max = max > yValue ? max : yValue;

                    if (++countPixel < pixelStep)
                    {
                        continue;
                    }

                    var xVal = isCategoryData ? countXValues : ConvertXValue(xValues[countXValues]);
                    // Adds the centre of the group's Y span at the group's last index. A group
                    // with Y values 2, 8, 4 gives 0.5 * (8 + 2) = 5.
                    PointSeriesExtensions.AddPoint(pointSeries, countXValues, xVal, 0.5*(max + min));
                    min = double.MaxValue;
                    max = double.MinValue;
                    countPixel = 0;
                }
            }

            /// <summary>
            /// Mirrors ResamplePoints for byte Y values: reserves twice the width plus one, takes
            /// the X window from GetXRangeValues and delegates to ResampleUnevenSpacing.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<double> xValues, IList<byte> yValues, IndexRange resampleRange, int totalPixelWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetXRangeValues(xValues, resampleRange, visibleRange, out xMin, out xMax);

                int dataSeriesIndex = resampleRange.Max;
                int startIndex = resampleRange.Min;

                int estimatedCapacity = totalPixelWidth * 2 + 1;
                pointSeries.Capacity = estimatedCapacity;

                ResampleUnevenSpacing(xValues, yValues, pointSeries, startIndex, dataSeriesIndex, xMin, xMax, totalPixelWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Same window rule as GetXRange: data end values unless a non-IndexRange visible range
            /// is supplied.
            /// </summary>
            private void GetXRangeValues(IList<double> xValues, IndexRange resampleRange, IRange visibleRange, out double xMin, out double xMax)
            {
                var xMinValue = ConvertXValue(xValues[resampleRange.Min]);
                var xMaxValue = ConvertXValue(xValues[resampleRange.Max]);
                xMin = xMinValue;
                xMax = xMaxValue;
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans points from the start index until X exceeds xMax, the point count is reached or the values switch between NaN and non-NaN
            /// </summary>
            private static unsafe bool ScanExtremesUnsafeBytes(double* xBufferPointerValue, byte* yBufferPointerValue, int index, int count, double xMax, out double min, out double max, out int indexMin, out int indexMax, out int pointCount)
            {
                // Same contract as ScanExtremesUnsafe but for byte Y values; index is the absolute
                // index of the first point and becomes indexMin and indexMax if no later point
                // replaces them.
                pointCount = 0;
                indexMax = indexMin = index;
                double xValue = ConvertXValue(*xBufferPointerValue);
                double yValue = ConvertYValue(*yBufferPointerValue);
                max = min = yValue;
                bool wasNan = false;
                bool hasMore = true;

                // The single & evaluates both conditions on every pass; the loop ends when X
                // passes xMax or count points have been counted.
                while (xValue <= xMax & hasMore)
                {
                    bool isNan = double.IsNaN(yValue);
                    if (pointCount == 0)
                    {
                        wasNan = isNan;
                    }
                    else if (wasNan != isNan)
                    {
                        break;
                    }

                    // Equal values move the recorded index forward, as in the ushort scan.
                    if (yValue <= min)
                    {
                        indexMin = index;
                        min = yValue;
                    }

                    if (yValue >= max)
                    {
                        indexMax = index;
                        max = yValue;
                    }

                    index++;
                    // pointCount counts the points scanned in this call and is compared with
                    // count; the pointers advance only while more points remain.
                    hasMore = ++pointCount < count;
                    if (hasMore)
                    {
                        xBufferPointerValue++;
                        yBufferPointerValue++;
                        xValue = ConvertXValue(*xBufferPointerValue);
                        yValue = ConvertYValue(*yBufferPointerValue);
                    }
                }

                // Byte values convert to finite doubles, so this scan never sees NaN and always
                // returns true.
                return !wasNan;
            }

            private static double ConvertXValue(double d)
            {
                return d;
            }

            /// <summary>
            /// Widens the byte to double so every comparison and midpoint is done in double
            /// arithmetic, with each value kept exactly.
            /// </summary>
            private static double ConvertYValue(byte d)
            {
                return (double) d;
            }
        }
    }
}
