/*
 * Resamples the visible part of a chart series into a smaller point series for two X/Y type pairs:
 * double X with sbyte Y, and float X with double Y. Each Execute clears the target series first.
 * When ShouldResample says no reduction is needed, it copies the points straight through.
 * Otherwise it resolves Auto to a concrete mode from the category, sorted and evenly-spaced flags,
 * then dispatches to one routine. The bucket routines cut the inclusive index range into
 * fixed-size buckets, sized from twice the viewport width, and append one point per full bucket.
 * For double/sbyte, uneven spacing works over an X range taken from GetXRange.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Constructs implementations of <see cref="IPointResampler"/>
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class DoubleSbyteResampler : PointResamplerBase<double, sbyte>
        {
            /// <summary>
            /// Entry point for double X and sbyte Y. The series is cleared first, so every path
            /// starts from an empty series, including the early return and a mode value with no
            /// case below.
            /// </summary>
            public sealed override void Execute(IList<double> xValues, IList<sbyte> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // First clear the target series
                pointSeries.Clear(false);

                // When ShouldResample returns false, the points in pointRange go to the base
                // Execute overload with the category flag, and no mode resolution happens.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    Execute(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves as follows: category data gives MinMax; sorted, evenly spaced data
                // gives MinMax; sorted, unevenly spaced data gives MinMaxWithUnevenSpacing;
                // unsorted non-category data gives None, so it is passed through without
                // reduction.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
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
                            resamplingMode = ResamplingMode.None;
                        }
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                // Min, Max and Mid use this class's own bucket routines. MinMax and MinOrMax share
                // the base MinMax, and its last argument tells them apart. A mode value with no
                // case here adds nothing, leaving the series empty.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        Execute(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Keeps the largest Y of each bucket. The emitted point carries the index of that
            /// maximum, but its X is that of the bucket's last point, or that last index itself for
            /// category data.
            /// </summary>
            private void ResampleMax(IList<double> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var lastIndex = pointRange.Max;
                var firstIndex = pointRange.Min;
                // Inclusive index range: Min=10, Max=19 gives count 10. The loop runs from
                // firstIndex up to lastIndex.
                var count = ((lastIndex - firstIndex) + 1);
                // Two buckets per pixel of viewport width.
                var bucketCount = (2 * viewportWidth);
                // Number of input points folded into each output point. With count 10000 and
                // viewportWidth 500, bucketCount is 1000 and pointsPerBucket is 10. If count is
                // below bucketCount this is 0 and the next division throws DivideByZeroException.
                var pointsPerBucket = (count / bucketCount);
                // Expected number of output points, used only to presize the series. For example,
                // count 10050 with pointsPerBucket 10 gives 1005, one per full bucket.
                var resampledCount = (count / pointsPerBucket);
                pointSeries.Capacity = resampledCount;

                // double.MinValue is below every sbyte value (-128 to 127), so the first point of
                // each bucket always becomes its maximum and overwrites maxIndex.
                var max = double.MinValue;
                var maxIndex = -1;

                var yArray = yValues.ToUncheckedList<sbyte>();

                var pointsInBucket = 0;

                for (var i = firstIndex; i <= lastIndex; i++)
                {
                    var yVal = yArray[i];

                    var newMax = ConvertYToDouble(yVal);

                    // Using >= sends ties to the later index: with Y values 5, 7, 7 in one bucket,
                    // maxIndex points at the second 7.
                    if (newMax >= max)
                    {
                        maxIndex = i;
                        max = newMax;
                    }

                    // A bucket closes after pointsPerBucket points. Any trailing points that do
                    // not fill a whole bucket are never emitted.
                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        // For category data the X is the index i itself, so the output X is the
                        // position of the bucket's final point rather than of its maximum.
                        var xPoint = (isCategoryData ? i : ConvertXToDouble(xValues[i]));

                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xPoint, max);
                        // Resetting to MinValue starts each bucket fresh. maxIndex needs no reset
                        // because the next bucket's first comparison always succeeds.
                        max = Double.MinValue;
                        pointsInBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest Y per bucket. It uses the same bucket
            /// sizing, the same handling of trailing points and the same X taken from the bucket's
            /// last point.
            /// </summary>
            private void ResampleMin(IList<double> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var lastIndex = pointRange.Max;
                var firstIndex = pointRange.Min;
                var count = ((lastIndex - firstIndex) + 1);
                var bucketCount = (2 * viewportWidth);
                var pointsPerBucket = (count / bucketCount);
                var resampledCount = (count / pointsPerBucket);
                pointSeries.Capacity = resampledCount;

                // double.MaxValue exceeds every sbyte, so the first point of each bucket always
                // takes the minimum.
                var min = double.MaxValue;
                var minIndex = -1;

                var yArray = yValues.ToUncheckedList<sbyte>();

                var pointsInBucket = 0;

                for (var i = firstIndex; i <= lastIndex; i++)
                {
                    var yVal = yArray[i];

                    var newMin = ConvertYToDouble(yVal);

                    // Using <= lets the later of equal minima win, matching the tie rule in
                    // ResampleMax.
                    if (newMin <= min)
                    {
                        min = newMin;
                        minIndex = i;
                    }

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xPoint = (isCategoryData ? i : ConvertXToDouble(xValues[i]));

                        PointSeriesExtensions.AddPoint(pointSeries, minIndex, xPoint, min);
                        min = Double.MaxValue;
                        pointsInBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Emits one point per bucket whose Y is the midpoint of the bucket's smallest and
            /// largest Y, placed at the bucket's last index and X. For example, a bucket with Y
            /// values -4, 2, 10 gives 0.5 * (10 + -4) = 3.
            /// </summary>
            private void ResampleMid(IList<double> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var lastIndex = pointRange.Max;
                var firstIndex = pointRange.Min;
                var count = ((lastIndex - firstIndex) + 1);
                var bucketCount = (2 * viewportWidth);
                var pointsPerBucket = (count / bucketCount);
                var resampledCount = (count / pointsPerBucket);
                pointSeries.Capacity = resampledCount;

                var min = double.MaxValue;
                var max = double.MinValue;

                var yArray = yValues.ToUncheckedList<sbyte>();

                var pointsInBucket = 0;

                for (var i = firstIndex; i <= lastIndex; i++)
                {
                    var yVal = yArray[i];

                    // Both values come from the same Y, so the two lines below simply fold it into
                    // the running minimum and maximum.
                    var newMin = ConvertYToDouble(yVal);
                    var newMax = ConvertYToDouble(yVal);

                    min = min > newMax ? newMax : min;
                    max = max > newMin ? max : newMin;

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        var xPoint = (isCategoryData ? i : ConvertXToDouble(xValues[i]));

                        // Unlike ResampleMax and ResampleMin, the stored index is the bucket's
                        // last index, since the midpoint matches no single input point.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xPoint, 0.5 * (max + min));

                        min = double.MaxValue;
                        max = double.MinValue;
                        pointsInBucket = 0;
                    }
                }
            }

            /// <summary>
            /// Sets the capacity to two points per pixel plus one, e.g. 1001 for a width of 500. It
            /// then hands the whole index range, with the X bounds from GetXRange, to
            /// ResampleMinMaxUnevenRange and returns the same series it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<double> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX, maxX;
                GetXRange(xValues, pointRange, visibleRange, out minX, out maxX);

                int lastIndex = pointRange.Max;
                int firstIndex = pointRange.Min;
                int capacity = viewportWidth * 2 + 1;

                pointSeries.Capacity = capacity;

                // Arguments are passed as (lower index, upper index).
                ResampleMinMaxUnevenRange(xValues, yValues, pointSeries, firstIndex, lastIndex, minX, maxX, viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Picks the X bounds for uneven resampling. With no visible range, or one given in
            /// indices, it uses the X values at the two ends of pointRange. Otherwise it converts
            /// the visible range's own Min and Max to double, so a visible range of 2.5 to 8.0
            /// yields 2.5 and 8.0 whatever the data ends are. Both end X values are read in every
            /// case, so pointRange must index valid elements.
            /// </summary>
            private void GetXRange(IList<double> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                double originalMinXValue = ConvertXToDouble(xValues[pointRange.Min]);
                double originalMaxXValue = ConvertXToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    minX = originalMinXValue;
                    maxX = originalMaxXValue;
                }
                else
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks forward from the given pointers while X stays at or below maxX and fewer than
            /// pointCount points have been read. It tracks the smallest and largest Y with their
            /// indices and counts the points taken in visiblePointsCount. The first X and Y are
            /// read before any count check, so at least one point must be available.
            /// </summary>
            private unsafe static bool ScanRangeUnsafe(double* xPoints, sbyte* yPoints, int pointIndex, int pointCount, double maxX, out double minValue, out double maxValue, out int minValueIndex, out int maxValueIndex, out int visiblePointsCount)
            {
                visiblePointsCount = 0;
                maxValueIndex = minValueIndex = pointIndex;

                double newX = ConvertXToDouble(*xPoints);
                var yVal = ConvertYToDouble(*yPoints);

                maxValue = minValue = yVal;
                bool isNan = false;
                bool hasMorePoints = true;
                // If the first X already exceeds maxX the loop never runs: the count stays 0, and
                // min and max both hold the first Y at pointIndex.
                while (newX <= maxX && hasMorePoints)
                {
                    // A run is either all NaN or all non-NaN. The first point fixes which kind,
                    // and the scan stops at the first point of the other kind, which is left
                    // uncounted. For sbyte Y the converted value is never NaN, so only maxX and
                    // pointCount end the scan.
                    bool isYNan = Double.IsNaN(yVal);
                    if (visiblePointsCount == 0)
                    {
                        isNan = isYNan;
                    }
                    else if (isNan != isYNan)
                    {
                        break;
                    }

                    // Using <= here and >= below makes ties resolve to the latest index for both
                    // extremes.
                    if (yVal <= minValue)
                    {
                        minValueIndex = pointIndex;
                        minValue = yVal;
                    }
                    if (yVal >= maxValue)
                    {
                        maxValueIndex = pointIndex;
                        maxValue = yVal;
                    }

                    pointIndex++;
                    visiblePointsCount++;

                    // The pointers advance only while points remain, so the scan reads at most
                    // pointCount elements.
                    hasMorePoints = visiblePointsCount < pointCount;
                    if (hasMorePoints)
                    {
                        newX = ConvertXToDouble(*++xPoints);
                        yVal = ConvertYToDouble(*++yPoints);
                    }
                }
                // True when the scanned run holds real values, false when it was a run of NaN Y
                // values.
                return !isNan;
            }

            /// <summary>
            /// Identity conversion for double X.
            /// </summary>
            private static double ConvertXToDouble(double value)
            {
                return (double)value;
            }

            /// <summary>
            /// Widens sbyte exactly to double, giving values from -128 to 127.
            /// </summary>
            private static double ConvertYToDouble(sbyte value)
            {
                return (double)value;
            }
        }
        private partial class FloatDoubleResampler : PointResamplerBase<float, double>
        {
            /// <summary>
            /// Same flow as the double/sbyte Execute, for float X and double Y. Here uneven spacing
            /// goes to ResampleOverRange, and Max uses ResampleMaxFloatDouble.
            /// </summary>
            public sealed override void Execute(IList<float> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // First clear the target series
                pointSeries.Clear(false);

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    Execute(xValues, yValues, 
                        pointRange, 
                        resamplingParams.IsCategoryData, 
                        pointSeries);
                    return;
                }

                // Auto resolves exactly as in the double/sbyte resampler.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (resamplingParams.IsSortedData)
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
                            resamplingMode = ResamplingMode.None;
                        }
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, 
                            pointRange, 
                            viewportWidth, 
                            resamplingParams.IsCategoryData, 
                            pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleOverRange(xValues, yValues,
                            pointRange,
                            viewportWidth,
                            resamplingParams.IsCategoryData,
                            resamplingParams.VisibleRange,
                            pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxFloatDouble(xValues, yValues, 
                            pointRange, 
                            viewportWidth, 
                            resamplingParams.IsCategoryData, 
                            pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, 
                            pointRange, 
                            viewportWidth, 
                            resamplingParams.IsCategoryData, 
                            pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, 
                            pointRange, 
                            viewportWidth, 
                            resamplingParams.IsCategoryData, 
                            pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, 
                            pointRange, 
                            viewportWidth, 
                            resamplingParams.IsCategoryData, 
                            pointSeries);
                        break;
                    case ResamplingMode.None:
                        Execute(xValues, yValues, 
                            pointRange, 
                            false, 
                            pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Largest Y per bucket for float X and double Y. It uses the same sizing and X choice
            /// as the sbyte ResampleMax, but compares the double Y values directly without
            /// conversion.
            /// </summary>
            private void ResampleMaxFloatDouble(IList<float> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var lastIndex = pointRange.Max;
                var firstIndex = pointRange.Min;
                var count = ((lastIndex - firstIndex) + 1);
                var bucketCount = (2 * viewportWidth);
                var pointsPerBucket = (count / bucketCount);
                var resampledCount = (count / pointsPerBucket);
                pointSeries.Capacity = resampledCount;

                var max = double.MinValue;
                var maxIndex = -1;

                var yArray = yValues.ToUncheckedList<double>();

                var pointsInBucket = 0;

                for (var i = firstIndex; i <= lastIndex; i++)
                {
                    var yVal = yArray[i];

                    // Written as max <= yVal, so ties go to the later index and a NaN Y never
                    // passes the test, meaning NaN points are skipped. A bucket made only of NaN
                    // emits double.MinValue with the maxIndex left from the previous bucket, or -1
                    // for the first bucket.
                    if (max <= yVal)
                    {
                        maxIndex = i;
                        max = yVal;
                    }

                    if (++pointsInBucket >= pointsPerBucket)
                    {
                        // Unless the data is category data, X is widened from float through
                        // FloatToDouble, taken at the bucket's last index.
                        var xPoint = (isCategoryData ? i : FloatToDouble(xValues[i]));

                        PointSeriesExtensions.AddPoint(pointSeries, maxIndex, xPoint, max);
                        max = Double.MinValue;
                        pointsInBucket = 0;
                    }
                }
            }
        }
    }
}
