/*
 * Reduces a span of points to roughly two output points per pixel column before they are drawn.
 * ShortSByteResampler holds bin helpers for short x and sbyte y, plus helpers that find visible x
 * bounds and scan a window for its y extremes through raw pointers. In UshortDoubleResampler,
 * Execute clears the target series, resolves Auto to a concrete mode from the data flags, and
 * dispatches to a bin helper for ushort x and double y. Each bin helper sets pointSeries.Capacity
 * first, then appends one point per full bin of count / (2 * viewportWidth) consecutive points.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq.Expressions;
using System.Reflection;
using SciChart.Core.Extensions;
using SciChart.Core.Helpers;
using SciChart.Data.Extensions;
using SciChart.Data.Model;


namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
        
        {
           
        unsafe private partial class ShortSByteResampler : PointResamplerBase<short, sbyte>
        {

            /// <summary>
            /// Emits one point per bin holding the bin's largest y and that y's index, but the x of
            /// the bin's last point rather than the x of the maximum.
            /// </summary>
            private void ResampleMax(IList<short> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int step = 2 * viewportWidth;    // step is equal to twice the pixel width of the image requested
                // Example: points 0..999 with viewportWidth 100 give count 1000, step 200, binSize
                // 5 and numBins 200; a count of 1003 still gives 200 bins and the last 3 points
                // form no full bin and emit nothing.
                int binSize = count / step;
                int numBins = count / binSize;        // same as 'step' because of round-off.

                pointSeries.Capacity = numBins;

                double yMaxDouble = Double.MinValue;
                int maxIndex = -1;

                sbyte[] yValuesArray = yValues.ToUncheckedList();

                int index = 0;

                for (int i = min; i <= max; i++)
                {
                    double yValue = yValuesArray[i];

                    // Written as a negated greater-than so equal values move maxIndex to the later
                    // point.
                    if (!(yMaxDouble > yValue))
                    {
                        maxIndex = i;
                        yMaxDouble = yValue;
                    }

                    // A point is appended only when the bin fills, so a trailing partial bin never
                    // reaches the series.
                    if (++index < binSize) continue;

                    // For category data the x is the point's index itself, not the stored x value.
                    var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xValue, yMaxDouble);

                    // maxIndex is not reset here; the first value of the next bin overwrites it
                    // because every sbyte is above double.MinValue.
                    yMaxDouble = double.MinValue;
                    index = 0;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps each bin's smallest y and its index, with the same
            /// binning, x choice and dropped trailing partial bin.
            /// </summary>
            private void ResampleMin(IList<short> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int step = 2 * viewportWidth;    // step is equal to twice the pixel width of the image requested
                int binSize = count / step;
                int numBins = count / binSize;        // same as 'step' because of round-off.

                pointSeries.Capacity = numBins;

                double yMinDouble = Double.MaxValue;
                int minIndex = -1;

                sbyte[] yValuesArray = yValues.ToUncheckedList();

                int index = 0;

                for (int i = min; i <= max; i++)
                {
                    double yValue = yValuesArray[i];

                    // The negated less-than lets an equal value move minIndex to the later point.
                    if (!(yMinDouble < yValue))
                    {
                        yMinDouble = yValue;
                        minIndex = i;
                    }

                    if (++index < binSize) continue;

                    var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, xValue, yMinDouble);

                    yMinDouble = double.MaxValue;
                    index = 0;
                }
            }

            /// <summary>
            /// Emits, for each full bin, the midpoint of the bin's min and max y at the bin's last
            /// index and x; for example bin values 2, 8, 5 give 0.5 * (8 + 2) = 5.
            /// </summary>
            private void ResampleMid(IList<short> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int step = 2 * viewportWidth;    // step is equal to twice the pixel width of the image requested
                int binSize = count / step;
                int numBins = count / binSize;        // same as 'step' because of round-off.

                pointSeries.Capacity = numBins;

                double yMinDouble = Double.MaxValue;
                double yMaxDouble = Double.MinValue;

                sbyte[] yValuesArray = yValues.ToUncheckedList();

                int index = 0;

                for (int i = min; i <= max; i++)
                {
                    double yValue = yValuesArray[i];
                    // Min and max are both tracked in one pass because only their average is
                    // emitted.
                    yMinDouble = yMinDouble < yValue ? yMinDouble : yValue;
                    yMaxDouble = yMaxDouble > yValue ? yMaxDouble : yValue;

                    if (++index < binSize) continue;

                    var xValue = isCategoryData ? i : ShortToDouble(xValues[i]);
                    // The index passed is the bin's last point, since the midpoint matches no
                    // single source point.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (yMaxDouble + yMinDouble));

                    yMinDouble = double.MaxValue;
                    yMaxDouble = double.MinValue;
                    index = 0;
                }
            }

            /// <summary>
            /// Works out the x window, sizes the series to two points per pixel plus one, then
            /// leaves the binning itself to ResampleInRange.
            /// </summary>
            private IPointSeries ResampleRange(IList<short> xValues, IList<sbyte> yValues,
                IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange,
                IPointSeries pointSeries)
            {
                double visibleXMin, visibleXMax;
                GetXBounds(xValues, pointRange, visibleRange, out visibleXMin, out visibleXMax);

                var maxX = pointRange.Max;
                var minX = pointRange.Min;

                // Example: viewportWidth 400 gives capacity 801.
                var capacity = viewportWidth * 2 + 1;

                pointSeries.Capacity = capacity;

                ResampleInRange(xValues, yValues, pointSeries, minX, maxX, visibleXMin, visibleXMax, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Starts from the x values at both ends of pointRange and replaces them with the
            /// visible range's bounds when one is supplied.
            /// </summary>
            private void GetXBounds(IList<short> xValues, IndexRange pointRange, IRange viewportRange, out double visibleXMin, out double visibleXMax)
            {
                visibleXMin = ShortToDouble(xValues[pointRange.Min]);
                visibleXMax = ShortToDouble(xValues[pointRange.Max]);

                // An IndexRange holds indices rather than x data values, so it is ignored and the
                // data-end bounds stay in force.
                if (viewportRange != null && !(viewportRange is IndexRange))
                {
                    visibleXMin = viewportRange.Min.ToDouble();
                    visibleXMax = viewportRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks x and y in step from the given pointers, folding y into a min and max until x
            /// passes xMax, `last` points have been read, or the NaN state changes from the first
            /// point's; minIndex and maxIndex are absolute indices because start advances with each
            /// point.
            /// </summary>
            private static unsafe bool ScanMinMax(
                        short* xValue,          // Pointer to first xData value
                        sbyte* yValue,          // Pointer to first yData value
                        int start,
                        int last,
                        double xMax,                // Window max
                        out double yMin, out double yMax, // MinY and MaxY in window
                        out int minIndex, out int maxIndex, // Point index of MinY and MaxY
                        out int end)           // Number of points scanned
            {
                end = 0;
                minIndex = maxIndex = start;

                double xVal = ShortToDouble(*xValue);
                double yVal = SbyteToDouble(*yValue);
                yMin = yMax = yVal;

                bool firstIsNaN = false;
                bool hasMore = true;

                // If the first x is already beyond xMax the loop never runs: end stays 0 and both
                // extremes are the first y at index start.
                while (xVal <= xMax && hasMore)
                {
                    // The scan covers a run of points that are all NaN or all non-NaN, so a gap in
                    // the data ends the window.
                    bool isNaN = double.IsNaN(yVal);
                    if (end == 0)
                        firstIsNaN = isNaN;
                    else if (firstIsNaN != isNaN)
                        break;

                    // Using <= and >= makes ties move the index to the later point.
                    if (yVal <= yMin)           // If current yVal lower than minY:
                    {
                        minIndex = start;
                        yMin = yVal;
                    }
                    if (yVal >= yMax)           // If current yVal higher than maxY:
                    {
                        maxIndex = start;
                        yMax = yVal;
                    }

                    start++;
                    end++;
                    // Pointers advance only while more points remain, so at most `last` elements
                    // are read from each buffer.
                    hasMore = end < last;

                    if (hasMore)
                    {
                        xVal = ShortToDouble(*(++xValue));
                        yVal = SbyteToDouble(*(++yValue));
                    }
                }

                // True when the run held real values; every sbyte converts to a finite double, so
                // with these types the result is always true.
                return !firstIsNaN;
            }

            /// <summary>
            /// Widening conversion; every short is represented exactly as a double.
            /// </summary>
            private static double ShortToDouble(short val)
            {
                return val;
            }

            private static double SbyteToDouble(sbyte val)
            {
                return val;
            }
        }

        unsafe private partial class UshortDoubleResampler : PointResamplerBase<ushort, double>
        {
            /// <summary>
            /// Entry point for ushort x and double y: the series is cleared, raw points are copied
            /// when resampling is not required, and otherwise one reduction is chosen and applied.
            /// </summary>
            public sealed override void Execute(IList<ushort> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means any mode not handled by the switch below leaves the series
                // empty.
                pointSeries.Clear(false);

                // When no reduction is needed the points in range are copied through unchanged,
                // with category data kept as indices.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, viewportWidth))
                {
                    MoveXValuesAndYValuesToPointSeries(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto is resolved in this order, so category data gets MinMax even when it is
                // unsorted, and unsorted non-category data is not reduced at all.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                        resamplingMode = ResamplingMode.MinMax;
                    else if (!resamplingParams.IsSortedData)
                        resamplingMode = ResamplingMode.None;
                    else if (resamplingParams.IsEvenlySpacedData)
                        resamplingMode = ResamplingMode.MinMax;
                    else
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                }

                // MinMax and MinOrMax share GetMinMaxFromRawData and differ only in the final
                // boolean argument.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        GetMinMaxFromRawData(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleDoubleValues(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        GetMinMaxFromRawData(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, range, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // Passes false for category data, so x values are copied as stored even
                        // for category series.
                        MoveXValuesAndYValuesToPointSeries(xValues, yValues, range, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Same bin maximum as the short/sbyte version, here over double y with x converted
            /// through ConvertXToDouble.
            /// </summary>
            private void ResampleMax(IList<ushort> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var maxX = pointRange.Max;
                var minX = pointRange.Min;
                var count = maxX - minX + 1;

                var step = 2 * viewportWidth; // step is equal to twice the pixel width of the image requested
                var binSize = count / step;
                var numBins = count / binSize; // same as 'step' because of round-off.

                pointSeries.Capacity = numBins;

                var maxValue = double.MinValue;
                var maxIndex = -1;

                var yValuesArray = yValues.ToUncheckedList();

                var index = 0;

                for (int i = minX; i <= maxX; i++)
                {
                    var yValue = yValuesArray[i];

                    // A NaN y makes this test true, so it becomes the running max; every later
                    // comparison against NaN fails, so the rest of the bin overwrites it in turn.
                    if (!(maxValue > yValue))
                    {
                        maxIndex = i;
                        maxValue = yValue;
                    }

                    if (++index < binSize) continue;

                    // As before, x is taken from the bin's last point while the index is that of
                    // the maximum.
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, isCategoryData ? i : ConvertXToDouble(xValues[i]), maxValue);
                    maxValue = double.MinValue;
                    index = 0;
                }
            }

            /// <summary>
            /// Double-y counterpart of the bin minimum, keeping the later index on ties and the
            /// bin's last x.
            /// </summary>
            private void ResampleMin(IList<ushort> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var maxX = pointRange.Max;
                var minX = pointRange.Min;
                var count = maxX - minX + 1;

                var step = 2 * viewportWidth; // step is equal to twice the pixel width of the image requested
                var binSize = count / step;
                var numBins = count / binSize; // same as 'step' because of round-off.

                pointSeries.Capacity = numBins;

                var minValue = double.MaxValue;
                var minIndex = -1;

                var yValuesArray = yValues.ToUncheckedList();

                var index = 0;

                for (int i = minX; i <= maxX; i++)
                {
                    var yValue = yValuesArray[i];

                    if (!(minValue < yValue))
                    {
                        minValue = yValue;
                        minIndex = i;
                    }

                    if (++index < binSize) continue;

                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, isCategoryData ? i : ConvertXToDouble(xValues[i]), minValue);
                    minValue = double.MaxValue;
                    index = 0;
                }
            }

            /// <summary>
            /// Double-y counterpart of the bin midpoint; the emitted y is the average of the bin's
            /// extremes at its last index.
            /// </summary>
            private void ResampleMid(IList<ushort> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var maxX = pointRange.Max;
                var minX = pointRange.Min;
                var count = maxX - minX + 1;

                var step = 2 * viewportWidth; // step is equal to twice the pixel width of the image requested
                var binSize = count / step;
                var numBins = count / binSize; // same as 'step' because of round-off.

                pointSeries.Capacity = numBins;

                var minValue = double.MaxValue;
                var maxValue = double.MinValue;

                var yValuesArray = yValues.ToUncheckedList();

                var index = 0;

                for (int i = minX; i <= maxX; i++)
                {
                    var yValue = yValuesArray[i];
                    minValue = minValue < yValue ? minValue : yValue;
                    maxValue = maxValue > yValue ? maxValue : yValue;

                    if (++index < binSize) continue;

                    // Example: a bin with y values 1.5, -0.5 and 3.5 emits 0.5 * (3.5 + -0.5) =
                    // 1.5.
                    PointSeriesExtensions.AddPoint(pointSeries, i, isCategoryData ? i : ConvertXToDouble(xValues[i]), 0.5 * (maxValue + minValue));

                    minValue = double.MaxValue;
                    maxValue = double.MinValue;
                    index = 0;
                }
            }
        }

        }
}
