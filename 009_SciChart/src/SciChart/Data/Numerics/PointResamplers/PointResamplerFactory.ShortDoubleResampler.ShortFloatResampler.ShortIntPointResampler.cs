/*
 * Resamples series with short X values and double, float or int Y values into a point series,
 * using nested partial classes of the factory. Each Execute clears the output, copies everything
 * when resampling isn't needed, and turns Auto into a concrete mode from the category, sorted and
 * evenly-spaced flags. It then dispatches to a per-mode routine that adds points to the output.
 * The Max, Min and Mid routines walk the index range in fixed-size buckets and add one point per
 * full bucket. ScanExtremes walks raw pointers over a run of values up to an X limit, tracking the
 * extremes and stopping where NaN-ness changes. The conversion helpers widen the stored types to
 * double so that all comparisons are made in double.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using SciChart.Data.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// A factory which constructs instances of classes derived from <see cref="IPointResampler"/> to data reduce or resample data
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ShortDoubleResampler : PointResamplerBase<short, double>
        {
            /// <summary>
            /// Scans forward from the element at index, reading at most count elements while each X
            /// is at most xEnd, and reports the Y extremes and how many elements it consumed. The
            /// first element is read before any check, so count must be at least one. Example: Y
            /// values 3, 1, 5, NaN with every X within xEnd and count 4 give min 1 at index+1 and
            /// max 5 at index+2. The scan stops before the NaN, with scanned 3, and returns true.
            /// </summary>
            private static unsafe bool ScanExtremes(short* xPtr, double* yPtr, int index, int count, double xEnd, out double minY, out double maxY, out int minIndex, out int maxIndex, out int scanned)
            {
                scanned = 0;
                // If the first X already exceeds xEnd, the loop never runs: scanned stays 0, both
                // extremes are the first value at index, and the result is true.
                maxIndex = minIndex = index;

                var x = ConvertXToDouble(*xPtr);
                var y = ConvertYToDouble(*yPtr);
                maxY = minY = y;

                var isNan = false;
                var hasMore = true;

                while (x <= xEnd && hasMore)
                {
                    var yIsNan = double.IsNaN(y);

                    // The first element decides whether the run is all NaN or all numbers, and the
                    // first element of the other kind ends the run without being counted.
                    if (scanned == 0)
                    {
                        isNan = yIsNan;
                    }
                    else if (isNan != yIsNan)
                    {
                        break;
                    }

                    // With <= and >=, ties move the index to the later element. In a NaN run every
                    // comparison is false, so both indices stay on the first element.
                    if (y <= minY)
                    {
                        minIndex = index;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        maxIndex = index;
                        maxY = y;
                    }

                    index++;
                    scanned++;
                    // The next pair is read only while elements remain, so the pointers never move
                    // past the count elements the caller allowed.
                    hasMore = scanned < count;

                    if (hasMore)
                    {
                        x = ConvertXToDouble(*(++xPtr));
                        y = ConvertYToDouble(*(++yPtr));
                    }
                }

                // False means the run just scanned held only NaN values.
                return !isNan;
            }

            /// <summary>
            /// Every short fits exactly in a double, so this widening loses nothing.
            /// </summary>
            private static double ConvertXToDouble(short value)
            {
                return value;
            }

            private static double ConvertYToDouble(double value)
            {
                return value;
            }
        }

        private partial class ShortFloatResampler : PointResamplerBase<short, float>
        {
            /// <summary>
            /// Performs the resampling step
            /// </summary>
            /// <param name="xValues">XValues data series</param>
            /// <param name="yValues">YValues data series</param>
            /// <param name="resamplingParams">Parameters, such as visible range, point range, viewport width, of the current resampling step</param>
            /// <param name="resamplingMode">The <see cref="ResamplingMode">ResamplingMode</see>, such as Max, Min, Mid, MinMax, etc.</param>
            /// <param name="pointSeries">An pre-allocated <see cref="IPointSeries">PointSeries</see> which will contain the result of the resampling step</param>
            public sealed override void Execute(IList<short> xValues, IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointsCount = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The output is cleared first because the routines below add points to it.
                pointSeries.Clear(false); // important clear list before resampling

                // When no resampling is required, every point in the range is copied and the
                // category flag is passed through.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointsCount, viewportWidth))
                {
                    CopyAll(xValues, yValues, pointsCount, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto picks MinMax for category data or sorted, evenly spaced data, and
                // MinMaxWithUnevenSpacing for sorted, unevenly spaced data. For unsorted data it
                // picks None, which copies every point.
                if (ResamplingMode.Auto == resamplingMode)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData ?
                            ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }

                // A mode with no case here leaves the point series empty after the earlier clear.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        MinMax(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        CopyAll(xValues, yValues, pointsCount, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Find the Max Y value over each vertical pixel column
            /// </summary>
            private void ResampleMax(IList<short> xData, IList<float> yData, IndexRange pointsCount, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Each bucket holds mod points, which is the point count divided by twice the
                // viewport width using integer division. Example: indices 0 to 9999 give fRange
                // 10000, a width of 500 gives step 1000, so mod is 10 and capacity is 1000.
                var fRange = pointsCount.Max - pointsCount.Min + 1;
                var step = 2 * viewportWidth;
                var mod = fRange / step;
                var capacity = fRange / mod;
                pointSeries.Capacity = capacity;

                // Starting at double.MinValue lets the first value of each bucket replace it.
                var yMax = double.MinValue;

                var hitTestIndex = -1;

                var yDataList = yData.ToUncheckedList();

                var count = 0;
                for (var i = pointsCount.Min; i <= pointsCount.Max; ++i)
                {
                    var y = (double)yDataList[i];

                    // The negated test replaces the max when y is greater or equal, so ties go to
                    // the later index. A NaN y also replaces it, because every comparison with NaN
                    // is false, and the next value then replaces the NaN in turn.
                    if (!(yMax > y))
                    {
                        hitTestIndex = i;
                        yMax = y;
                    }

                    // A point is added only when a bucket reaches mod values. With fRange 10005
                    // and mod 10, the last 5 values add no point.
                    if (++count < mod)
                    {
                        continue;
                    }

                    // X comes from the last index of the bucket, or is that index itself for
                    // category data, while hitTestIndex points at the element holding the maximum.
                    var x = (isCategoryData) ? i : ConvertXToDouble(xData[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, hitTestIndex, x, yMax);

                    // Resetting the running max and count starts a fresh bucket.
                    yMax = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Find the Min Y value over each vertical pixel column
            /// </summary>
            private void ResampleMin(IList<short> xData, IList<float> yData, IndexRange pointsCount, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Same bucket sizing as ResampleMax: fRange points split into buckets of fRange /
                // (2 * viewportWidth).
                var fRange = pointsCount.Max - pointsCount.Min + 1;
                var step = 2 * viewportWidth;
                var mod = fRange / step;
                var capacity = fRange / mod;
                pointSeries.Capacity = capacity;

                var yMin = double.MaxValue;

                var hitTestIndex = -1;

                var yDataList = yData.ToUncheckedList();

                var count = 0;
                for (var i = pointsCount.Min; i <= pointsCount.Max; ++i)
                {
                    var y = (double)yDataList[i];

                    // Mirrors the max test: ties and NaN values replace the running minimum, so
                    // the later equal element is the one reported.
                    if (!(yMin < y))
                    {
                        yMin = y;
                        hitTestIndex = i;
                    }

                    if (++count < mod)
                    {
                        continue;
                    }

                    // The point takes the X of the last element in the bucket, while its index is
                    // that of the minimum.
                    var x = (isCategoryData) ? i : ConvertXToDouble(xData[i]);

                    PointSeriesExtensions.AddPoint(pointSeries, hitTestIndex, x, yMin);

                    yMin = double.MaxValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Find the midpoint between the Min and Max Y values over each vertical pixel column
            /// </summary>
            private void ResampleMid(IList<short> xData, IList<float> yData, IndexRange pointsCount, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Same bucket sizing as the Max and Min routines.
                var fRange = pointsCount.Max - pointsCount.Min + 1;
                var step = 2 * viewportWidth;
                var mod = fRange / step;
                var capacity = fRange / mod;
                pointSeries.Capacity = capacity;

                var yMin = double.MaxValue;
                var yMax = double.MinValue;

                var yDataList = yData.ToUncheckedList();

                var count = 0;
                for (var i = pointsCount.Min; i <= pointsCount.Max; ++i)
                {
                    var y = (double)yDataList[i];

                    // The ternaries keep the running bounds. If y is NaN, both bounds become NaN,
                    // and the next numeric value replaces them because comparisons with NaN are
                    // false.
                    yMin = yMin < y ? yMin : y;
                    yMax = yMax > y ? yMax : y;

                    if (++count < mod)
                    {
                        continue;
                    }

                    var x = (isCategoryData) ? i : ConvertXToDouble(xData[i]);

                    // The bucket's midpoint is half the sum of its bounds. For example, min 2 and
                    // max 8 give 5. The point index is the last index of the bucket rather than an
                    // extreme.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (yMax + yMin));

                    yMin = double.MaxValue;
                    yMax = double.MinValue;
                    count = 0;
                }
            }

            /// <summary>
            /// Gets the X bounds to draw between, sizes the output for up to two points per pixel
            /// column plus one, and hands the range to MinMaxUnevenSpacing. It returns the same
            /// point series it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<short> xData, IList<float> yData, IndexRange pointsCount, int viewportWidth, bool isCategoryData, IRange visibleXRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetRenderBounds(xData, pointsCount, visibleXRange, out xMin, out xMax);

                var indexMax = pointsCount.Max;
                var indexMin = pointsCount.Min;

                pointSeries.Capacity = viewportWidth * 2 + 1;
                MinMaxUnevenSpacing(xData, yData, pointSeries, indexMin, indexMax, xMin, xMax, viewportWidth, isCategoryData);
                return pointSeries;
            }

            private void GetRenderBounds(IList<short> xData, IndexRange pointsCount, IRange visibleXRange, out double xMin, out double xMax)
            {
                // By default the bounds are the X values of the first and last points in the
                // range.
                xMin = ConvertXToDouble(xData[pointsCount.Min]);
                xMax = ConvertXToDouble(xData[pointsCount.Max]);

                // A missing range or an IndexRange leaves the data-derived bounds in place,
                // because the bounds of an IndexRange are indices, not X values. Any other visible
                // range replaces both bounds.
                if (null == visibleXRange || visibleXRange is IndexRange)
                {
                    return;
                }

                xMin = visibleXRange.Min.ToDouble();
                xMax = visibleXRange.Max.ToDouble();
            }

            /// <summary>
            /// Works like the double-Y scan, with float Y values widened to double before they are
            /// compared.
            /// </summary>
            private static unsafe bool ScanExtremes(short* xPtr, float* yPtr, int index, int count, double xEnd, out double minY, out double maxY, out int minIndex, out int maxIndex, out int scanned)
            {
                scanned = 0;
                maxIndex = minIndex = index;

                var x = ConvertXToDouble(*xPtr);
                var y = ConvertYToDouble(*yPtr);
                maxY = minY = y;

                var isNan = false;
                var hasMore = true;

                while (x <= xEnd && hasMore)
                {
                    var yIsNan = double.IsNaN(y);

                    if (scanned == 0)
                    {
                        isNan = yIsNan;
                    }
                    else if (isNan != yIsNan)
                    {
                        break;
                    }

                    if (y <= minY)
                    {
                        minIndex = index;
                        minY = y;
                    }
                    if (y >= maxY)
                    {
                        maxIndex = index;
                        maxY = y;
                    }

                    index++;
                    scanned++;
                    hasMore = scanned < count;

                    if (hasMore)
                    {
                        x = ConvertXToDouble(*(++xPtr));
                        y = ConvertYToDouble(*(++yPtr));
                    }
                }

                return !isNan;
            }

            private static double ConvertXToDouble(short value)
            {
                return value;
            }

            /// <summary>
            /// Every float converts exactly to double, so extremes compare the same as in float.
            /// </summary>
            private static double ConvertYToDouble(float value)
            {
                return value;
            }
        }

        private partial class ShortIntPointResampler : PointResamplerBase<short, int>
        {
            /// <summary>
            /// Uses the same clear, copy and Auto resolution steps as the float resampler.
            /// MinMaxWithUnevenSpacing goes to ResampleSeries, and Max, Min and Mid go to the
            /// ShortInt routines.
            /// </summary>
            public sealed override void Execute(IList<short> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointsCount = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // The output is cleared first because the mode routines add points to it.
                pointSeries.Clear(false); // important clear list before resampling

                if (!PointResamplerBase.ShouldResample(resamplingMode, pointsCount, viewportWidth))
                {
                    CopyAll(xValues, yValues, pointsCount, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // The Auto rules match the float resampler: category or evenly spaced sorted data
                // use MinMax, other sorted data use uneven spacing, and unsorted data copy all
                // points.
                if (ResamplingMode.Auto == resamplingMode)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData)
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData ?
                            ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMax(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleSeries(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMaxShortInt(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        // MinOrMax shares the MinMax routine; only the final true argument differs
                        // from the MinMax case.
                        MinMax(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMinShortInt(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMidShortInt(xValues, yValues, pointsCount, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        CopyAll(xValues, yValues, pointsCount, false, pointSeries);
                        break;
                }
            }
        }
    }
}
