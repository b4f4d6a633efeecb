/*
 * Reduces a slice of X/Y arrays to a smaller point series for drawing. There are two resamplers:
 * one with double Y values and one with double X and float Y. Execute on the float variant clears
 * the output, copies points unchanged when resampling is declined, and resolves Auto mode from the
 * category, sorted and spacing flags before dispatching to one mode routine. The Max, Min and Mid
 * routines split the index range into equal buckets and emit one point per full bucket. The
 * uneven-spacing path first derives X bounds from the visible range, and the pointer scanners find
 * Y extremes over a run of equal NaN-ness up to an X limit.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// Provides a point resampler factory which allows appropriate point resampling classes to be retrieved based on the data types supplied
    /// </summary>
#pragma warning disable 612
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        /// Defines a concrete Point Resampler class, operating on double-precision numbers
        /// </summary>
#pragma warning disable 612
        private partial class DoubleResampler : PointResamplerBase<double, double>
#pragma warning restore 612
        {
            /// <summary>
            /// Emits one point per full bucket whose Y is the midpoint of that bucket's minimum and
            /// maximum Y, indexed and placed at the bucket's last sample. Example: a bucket holding
            /// 2, 8 and 5 gives (8 + 2) / 2 = 5.
            /// </summary>
            private void ResampleMid(IList<double> xPoints, IList<double> yPoints,
              IndexRange indexRange, int resampleRatio,
              bool isCategoryData, IPointSeries pointSeries)
            {
                // Bucket size is the integer quotient of the range length by twice the ratio. For
                // example, 1000 points with a ratio of 100 give 1000 / 200 = 5 points per bucket
                // and a capacity of 1000 / 5 = 200. Points left over after the last full bucket,
                // such as 3 of 1003, emit nothing.
                var rangeCount = (indexRange.Max - indexRange.Min) + 1;
                var sampleCount = (2 * resampleRatio);
                var bucketSize = rangeCount / sampleCount;
                var pointSeriesLength = (int)(rangeCount / bucketSize);

                pointSeries.Capacity = pointSeriesLength;

                // Y is read from the array returned by ToUncheckedList, by absolute position i
                // inside indexRange.
                double[] y = yPoints.ToUncheckedList();

                // The extremes start at opposite ends of the double range, so any finite first
                // sample of a bucket replaces both.
                var min = double.MaxValue;
                var max = double.MinValue;
                double yVal = 0;

                var pointsNumberToFindMinMax = 0;
                for (var i = indexRange.Min; i <= indexRange.Max; ++i)
                {
                    yVal = y[i];
                    min = min < yVal ? min : yVal;
                    max = max > yVal ? max : yVal;

                    // Only the sample that completes a bucket falls through to emit a point; the
                    // counter, min and max are then reset for the next bucket.
                    if (++pointsNumberToFindMinMax < bucketSize)
                        continue;

                    // For category data the X value is the sample index itself rather than the
                    // stored X.
                    var x = isCategoryData ? i : ToXValue(xPoints[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, i, x, (max+min)/2);

                    min = double.MaxValue;
                    max = double.MinValue;

                    pointsNumberToFindMinMax = 0;
                }
            }

            /// <summary>
            /// Sets the capacity to two points per ratio step plus one, then passes the X bounds to
            /// the ResampleXYMinMax overload that takes explicit index and X limits. The same
            /// series instance it was given is returned.
            /// </summary>
            private IPointSeries ResampleWithUnevenSpacing(IList<double> xPoints, IList<double> yPoints,
                IndexRange indexRange, int resampleRatio,
                bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX, maxX;
                GetViewportXBounds(xPoints, indexRange, visibleRange, out minX, out maxX);

                pointSeries.Capacity = resampleRatio * 2 + 1;

                ResampleXYMinMax(xPoints, yPoints,
                    pointSeries, indexRange.Min, indexRange.Max,
                    minX, maxX, resampleRatio, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Both bounds come from the visible range unless that range is null or an IndexRange;
            /// in that case they are the X values at the first and last index of indexRange.
            /// Example: with X equal to the index over indices 10..20, an index range gives 10 and
            /// 20, while a visible range of 12.5 to 18 gives exactly 12.5 and 18.
            /// </summary>
            private void GetViewportXBounds(IList<double> xPoints, IndexRange indexRange, IRange visibleRange, out double minX, out double maxX)
            {
                var firstX = ToXValue(xPoints[indexRange.Min]);
                var secondX = ToXValue(xPoints[indexRange.Max]);

                maxX = secondX;

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    minX = firstX;
                }
                else
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward from the pointed-to sample, which sits at beginAtIndex, over at most
            /// pointCount samples while X stays at or below maxX. It tracks the Y minimum and
            /// maximum with their indices, and visibleCount reports how many samples were taken.
            /// The first sample is read before any check, so pointCount must be at least 1.
            /// </summary>
            private static unsafe bool FindExtremeIndices(
                double* xPoints, double* yPoints, int beginAtIndex, int pointCount, double maxX,
                out double minY, out double maxY, out int indexOfMinY, out int indexOfMaxY, out int visibleCount)
            {
                visibleCount = 0;

                // If the first X already exceeds maxX, the loop never runs: visibleCount stays 0,
                // both indices stay at beginAtIndex, minY and maxY hold the first Y, and the
                // result is true.
                indexOfMinY = indexOfMaxY = beginAtIndex;

                var xVal = ToXValue(*xPoints);
                var yVal = ToYValue(*yPoints);

                minY = maxY = yVal;

                var isNaN = false;
                var hasMorePoints = true;

                while (xVal <= maxX && hasMorePoints)
                {
                    var isCurrentNaN = double.IsNaN(yVal);

                    // The first sample fixes whether the run is NaN, and the scan stops at the
                    // first sample whose NaN-ness differs, so a run never mixes NaN and numbers.
                    // Example: Y values 1, 3, NaN stop with visibleCount 2.
                    if (visibleCount == 0)
                        isNaN = isCurrentNaN;
                    else if (isCurrentNaN != isNaN)
                        break;

                    // The inclusive comparisons move the index to the latest of equal extremes. In
                    // a NaN run neither test passes, so both indices stay at the run start.
                    if (yVal <= minY)
                    {
                        indexOfMinY = beginAtIndex;
                        minY = yVal;
                    }

                    if (yVal >= maxY)
                    {
                        indexOfMaxY = beginAtIndex;
                        maxY = yVal;
                    }

                    ++beginAtIndex;
                    ++visibleCount;

                    // The pointers advance only when another sample is allowed, so no more than
                    // pointCount elements are read.
                    hasMorePoints = visibleCount < pointCount;
                    if (hasMorePoints)
                    {
                        xVal = ToXValue(*++xPoints);
                        yVal = ToYValue(*++yPoints);
                    }
                }

                // The result tells what kind of run was scanned, not whether any sample was
                // visible.
                return !isNaN;
            }


            /// <summary>
            /// These are identity conversions that give this scanner the same shape as the typed
            /// variants.
            /// </summary>
            private static double ToXValue(double value)
            {
                return value;
            }
            private static double ToYValue(double value)
            {
                return value;
            }
        }


        /// <summary>
        /// Defines a concrete Point Resampler class, operating on double and float types
        /// </summary>
#pragma warning disable 612
        private partial class DoubleFloatResampler : PointResamplerBase<double, float>
#pragma warning restore 612
        {
            /// <summary>
            /// Resamples the XY data according to the resampling mode and appends the result to the point series.
            /// </summary>
            /// <param name="xValues">The x values to resample</param>
            /// <param name="yValues">The y values to resample</param>
            /// <param name="resamplingParams">The resampling parameters</param>
            /// <param name="resamplingMode">The mode to use when resampling</param>
            /// <param name="pointSeries">The output data</param>
            public sealed override void Execute(IList<double> xValues, IList<float> yValues, ResamplingParams resamplingParams,
                ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                // The viewport width doubles as the resample ratio passed to every mode routine.
                var indexRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The output is emptied first, so every path, including an unrecognised mode,
                // leaves only this call's points in it.
                pointSeries.Clear(false);

                // When ShouldResample declines, the range is passed to ResampleXY with the
                // category flag kept.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, viewportWidth))
                {
                    ResampleXY(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves to a concrete mode, and the order of tests matters: category data
                // always becomes MinMax before the sorted and spacing flags are consulted.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        // Unsorted X gets no resampling in Auto mode.
                        resamplingMode = ResamplingMode.None;
                    }
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        // Sorted but unevenly spaced data takes the path that works from X bounds
                        // instead of fixed buckets.
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax share one routine and differ only in its final flag.
                        ResampleXYMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleWithUnevenSpacing(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleXYMinMax(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // None passes false for the category flag, unlike the early fallback
                        // above, which passes the real flag.
                        ResampleXY(xValues, yValues, indexRange, false, pointSeries);
                        break;
                    // Any other mode returns with the series left empty.
                    default:
                        return;
                }
            }

            /// <summary>
            /// Emits one point per full bucket carrying the largest Y and that sample's index, but
            /// the X of the bucket's last sample. Bucket sizing uses the same integer arithmetic as
            /// ResampleMid.
            /// </summary>
            private void ResampleMax(IList<double> xValues, IList<float> yValues,
                IndexRange indexRange, int resampleRatio,
                bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeCount = (indexRange.Max - indexRange.Min) + 1;
                var sampleCount = (2 * resampleRatio);
                var bucketSize = rangeCount / sampleCount;
                var pointSeriesLength = (int)(rangeCount / bucketSize);

                pointSeries.Capacity = pointSeriesLength;

                var max = double.MinValue;
                // indexOfMax is not reset between buckets. The first sample of each bucket, unless
                // it is negative infinity, replaces double.MinValue and so also sets the index.
                var indexOfMax = -1;

                float[] floatYValues = yValues.ToUncheckedList();

                double yVal = 0;
                var pointsNumberToFindMax = 0;
                for (var i = indexRange.Min; i <= indexRange.Max; ++i)
                {
                    yVal = floatYValues[i];
                    // The negated test takes the later sample on ties. A NaN also passes, so NaN
                    // becomes the max until the next sample replaces it, and a bucket ending in
                    // NaN reports NaN.
                    if (!(max > yVal))
                    {
                        indexOfMax = i;
                        max = yVal;
                    }

                    if (++pointsNumberToFindMax < bucketSize)
                    {
                        continue;
                    }

                    // X is read at the bucket's last index i, not at indexOfMax.
                    var x = isCategoryData ? i : ToXValue(xValues[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, indexOfMax, x, max);

                    max = double.MinValue;
                    pointsNumberToFindMax = 0;
                }
            }

            /// <summary>
            /// Works like the double-Y version: it takes X bounds from GetViewportXBounds, sets a
            /// capacity of two per ratio step plus one, then calls the bounded ResampleXYMinMax
            /// overload with float Y.
            /// </summary>
            private IPointSeries ResampleWithUnevenSpacing(IList<double> xValues, IList<float> yValues,
                IndexRange indexRange, int resampleRatio,
                bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double minX, maxX;
                GetViewportXBounds(xValues, indexRange, visibleRange, out minX, out maxX);

                pointSeries.Capacity = resampleRatio * 2 + 1;

                ResampleXYMinMax(xValues, yValues,
                    pointSeries, indexRange.Min, indexRange.Max,
                    minX, maxX, resampleRatio, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Uses the same bound rule as the double resampler: explicit visible bounds win unless
            /// the range is null or an IndexRange.
            /// </summary>
            private void GetViewportXBounds(IList<double> xPoints, IndexRange indexRange, IRange visibleRange, out double minX, out double maxX)
            {
                var firstX = ToXValue(xPoints[indexRange.Min]);
                var secondX = ToXValue(xPoints[indexRange.Max]);

                maxX = secondX;

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    minX = firstX;
                }
                else
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Mirrors ResampleMax: one point per full bucket with the smallest Y and its index,
            /// placed at the bucket's last X. Ties go to the later sample, and a NaN is taken until
            /// the next sample replaces it.
            /// </summary>
            private void ResampleMin(IList<double> xValues, IList<float> yValues,
              IndexRange indexRange, int resampleRatio,
              bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeCount = (indexRange.Max - indexRange.Min) + 1;
                var sampleCount = (2*resampleRatio);
                var bucketSize = rangeCount / sampleCount;
                var pointSeriesLength = (int)(rangeCount / bucketSize);

                pointSeries.Capacity = pointSeriesLength;

                var min = double.MaxValue;
                var indexOfMin = -1;

                float[] floatYValues = yValues.ToUncheckedList();

                double yVal = 0;
                var pointsNumberToFindMin = 0;
                for (var i = indexRange.Min; i <= indexRange.Max; ++i)
                {
                    yVal = floatYValues[i];
                    if (!(min < yVal))
                    {
                        min = yVal;
                        indexOfMin = i;
                    }

                    if (++pointsNumberToFindMin < bucketSize)
                    {
                        continue;
                    }

                    var x = isCategoryData ? i : ToXValue(xValues[i]);

                    // The point pairs the minimum's index with the bucket's last X.
                    PointSeriesExtensions.AddPoint(pointSeries, indexOfMin, x, min);

                    min = double.MaxValue;
                    pointsNumberToFindMin = 0;
                }
            }

            /// <summary>
            /// Uses the same midpoint bucketing as the double-Y ResampleMid, with float samples
            /// widened to double first, so the midpoint is computed in double precision. Example:
            /// 1.5f and 2.5f give 2.0.
            /// </summary>
            private void ResampleMid(IList<double> xValues, IList<float> yValues,
              IndexRange indexRange, int resampleRatio,
              bool isCategoryData, IPointSeries pointSeries)
            {
                var rangeCount = (indexRange.Max - indexRange.Min) + 1;
                var sampleCount = (2 * resampleRatio);
                var bucketSize = rangeCount / sampleCount;
                var pointSeriesLength = (int)(rangeCount / bucketSize);

                pointSeries.Capacity = pointSeriesLength;

                var min = double.MaxValue;
                var max = double.MinValue;

                float[] floatYValues = yValues.ToUncheckedList();

                double yVal = 0;
                var pointsNumberToFindMinMax = 0;
                for (var i = indexRange.Min; i <= indexRange.Max; ++i)
                {
                    yVal = floatYValues[i];
                    min = min < yVal ? min : yVal;
                    max = max > yVal ? max : yVal;

                    if (++pointsNumberToFindMinMax < bucketSize)
                        continue;

                    var x = isCategoryData ? i : ToXValue(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, (max+min) / 2);

                    min = double.MaxValue;
                    max = double.MinValue;

                    pointsNumberToFindMinMax = 0;
                }
            }

            /// <summary>
            /// Float-Y twin of FindExtremeIndices: the same NaN-run scan up to maxX, with each
            /// float Y widened to double, so minY and maxY come back as doubles.
            /// </summary>
            private static unsafe bool FindExtremeIndicesFloatY(
                double* xPoints, float* yPoints, int beginAtIndex, int pointCount, double maxX,
                out double minY, out double maxY, out int indexOfMinY, out int indexOfMaxY, out int visibleCount)
            {
                visibleCount = 0;

                indexOfMinY = indexOfMaxY = beginAtIndex;

                var xVal = ToXValue(*xPoints);
                var yVal = ToYValue(*yPoints);

                minY = maxY = yVal;

                var isNaN = false;
                var hasMorePoints = true;

                // The scan ends at the first X beyond maxX, after pointCount samples, or at a
                // change of NaN-ness, whichever comes first; later X values are never examined.
                while (xVal <= maxX && hasMorePoints)
                {
                    var isCurrentNaN = double.IsNaN(yVal);

                    if (visibleCount == 0)
                        isNaN = isCurrentNaN;
                    else if (isCurrentNaN != isNaN)
                        break;

                    if (yVal <= minY)
                    {
                        indexOfMinY = beginAtIndex;
                        minY = yVal;
                    }

                    if (yVal >= maxY)
                    {
                        indexOfMaxY = beginAtIndex;
                        maxY = yVal;
                    }

                    ++beginAtIndex;
                    ++visibleCount;

                    hasMorePoints = visibleCount < pointCount;
                    if (hasMorePoints)
                    {
                        xVal = ToXValue(*++xPoints);
                        yVal = ToYValue(*++yPoints);
                    }
                }

                return !isNaN;
            }

            private static double ToXValue(double value)
            {
                return value;
            }
            /// <summary>
            /// Widening float to double is exact, so comparisons and midpoints lose nothing in the
            /// conversion.
            /// </summary>
            private static double ToYValue(float value)
            {
                return value;
            }
        }
    }
#pragma warning restore 612
}
