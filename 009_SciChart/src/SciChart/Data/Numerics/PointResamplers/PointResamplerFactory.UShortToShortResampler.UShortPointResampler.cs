/*
 * Reduces ushort-X series, with short or ushort Y values, to about two output points per viewport
 * pixel for display, through two resamplers nested in PointResamplerFactory. Execute resolves Auto
 * mode from the category, sorted and evenly-spaced flags, then dispatches to a bucketed reducer or
 * to ResampleNone. The Max, Min and Mid reducers split the index range into equal buckets of
 * consecutive points and emit one point per full bucket into the caller's point series.
 * ResampleInRange gets x bounds from GetBoundsAsDoubles, sizes the output, and passes the work to
 * ResampleUnevenSpacing. ScanMinMax walks raw pointers to collect the y extremes of one run of
 * points.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    /// <summary>
    /// Provides a reference implementation of the Point Resampling process,
    /// which is used to reduce many thousands of points to a few hundred (or less)
    /// to display on the Viewport. <see cref="PointResamplerFactory"/> lazily loads the
    /// correct point resampler depending on the underlying data type.
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        /// Internal type that provides resampling for data of X ushort, Y short
        /// </summary>
        private partial class UShortToShortResampler : PointResamplerBase<ushort, short>
        {
            /// <summary>
            /// Emits the largest y of each bucket of dataLength consecutive points, tagged with
            /// that maximum's source index. It requires the range to hold at least 2 *
            /// viewportWidth points, so that dataLength is at least 1.
            /// </summary>
            private void ResampleMax(
                IList<ushort> xValues,
                IList<short> yValyes,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Here we know that pointsLength >= 2 * viewportWidth
                int beginIndex = pointRange.Min;
                int endIndex = pointRange.Max;
                // Both ends of pointRange are inclusive, so Min 0 and Max 999 give 1000 points.
                int totalPoints = (endIndex - beginIndex) + 1;
                int stride = 2 * viewportWidth;
                // With 1000 points and viewportWidth 100, the stride is 200 and each bucket holds
                // 1000 / 200 = 5 points.
                int dataLength = totalPoints / stride;
                // Number of full buckets, used to size the output: 1000 / 5 = 200 points in the
                // example above.
                int destinationCount = totalPoints / dataLength;

                // Starting below every possible y value means the first sample of each bucket
                // always replaces it.
                double maximum = double.MinValue;
                double value;

                var yArray = yValyes.ToUncheckedList();
                var pointSeriesOutput = pointSeries;

                // Stays -1 only until the first sample is read, and the first sample always sets
                // it.
                int maxIndex = -1;
                int counter = 0;

                pointSeriesOutput.Capacity = destinationCount;

                for (int i = beginIndex; i <= endIndex; i++)
                {
                    value = yArray[i];

                    // try find maximum
                    if (!(maximum > value))
                    {
                        // The test !(maximum > value) also accepts equal values, so among tied
                        // maxima in a bucket the last one supplies the index.
                        maxIndex = i;
                        maximum = value;
                    }

                    // check if it's time to store the point and reset our local search
                    if (++counter >= dataLength)
                    {
                        // The emitted x is taken from the bucket's last index i, not from
                        // maxIndex. For category data the index itself is the x value.
                        double xValue = isCategoryData ? i : UShortToDouble(xValues[i]);
                        // The point keeps maxIndex as its source index, so it still refers to the
                        // input sample that holds the maximum.
                        PointSeriesExtensions.AddPoint(pointSeriesOutput, maxIndex, xValue, maximum);
                        // Resetting both the extreme and the counter starts a fresh bucket. If the
                        // total is not a multiple of dataLength, the remaining points never fill a
                        // bucket and are not emitted: 1003 points with stride 200 give 200 points,
                        // and the last 3 are dropped.
                        maximum = double.MinValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest y per bucket. It has the same bucket
            /// size, the same x taken from the bucket end, and the same dropped tail.
            /// </summary>
            private void ResampleMin(
                IList<ushort> xValues,
                IList<short> yValyes,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Here we know that pointsLength >= 2 * viewportWidth
                int beginIndex = pointRange.Min;
                int endIndex = pointRange.Max;
                int totalPoints = (endIndex - beginIndex) + 1;
                int stride = 2 * viewportWidth;
                int dataLength = totalPoints / stride;
                int destinationCount = totalPoints / dataLength;

                double minimum = double.MaxValue;
                double value;

                var yArray = yValyes.ToUncheckedList();
                var pointSeriesOutput = pointSeries;

                pointSeriesOutput.Capacity = destinationCount;

                int counter = 0;
                var minIndex = -1;

                for (int i = beginIndex; i <= endIndex; i++)
                {
                    value = yArray[i];

                    // try find minimum
                    if (!(minimum < value))
                    {
                        // Because the test is !(minimum < value), ties go to the later sample, as
                        // they do in ResampleMax.
                        minimum = value;
                        minIndex = i;
                    }

                    // store points with resampling search
                    if (++counter >= dataLength)
                    {
                        // The x comes from the bucket's last index while the y comes from the
                        // minimum, so the point's x and y can come from different samples.
                        double xValue = isCategoryData ? i : UShortToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeriesOutput, minIndex, xValue, minimum);
                        minimum = double.MaxValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// The parameter named stride actually receives the viewport width, and it is doubled
            /// here. Bucket sizing therefore matches ResampleMax and ResampleMin.
            /// </summary>
            private void ResampleMid(
                IList<ushort> xValues,
                IList<short> yValyes, IndexRange pointRange,
                int stride,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Here we know that pointsLength >= 2 * viewportWidth
                int beginIndex = pointRange.Min;
                int endIndex = pointRange.Max;
                int totalPoints = (endIndex - beginIndex) + 1;
                int bfStride = 2 * stride;
                int dataLength = totalPoints / bfStride;
                int destinationCount = totalPoints / dataLength;

                double minimum = double.MaxValue;
                double maximum = double.MinValue;
                double value;

                var yArray = yValyes.ToUncheckedList();
                var pointSeriesOutput = pointSeries;

                pointSeriesOutput.Capacity = destinationCount;

                int counter = 0;

                for (int i = beginIndex; i <= endIndex; i++)
                {
                    value = yArray[i];

                    // track minimum and maximum
                    minimum = minimum < value ? minimum : value;
                    maximum = maximum > value ? maximum : value;

                    if (++counter >= dataLength)
                    {
                        // Mid resampling mode
                        double xValue = isCategoryData ? i : UShortToDouble(xValues[i]);
                        // Emits the bucket's last index with the midpoint of its y range; a bucket
                        // with min 10 and max 30 yields 20. This y need not equal any input
                        // sample.
                        PointSeriesExtensions.AddPoint(pointSeriesOutput, i, xValue, 0.5 * (maximum + minimum));
                        minimum = double.MaxValue;
                        maximum = double.MinValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Prepares the uneven-spacing path. It resolves x bounds, sizes the output, and hands
            /// the index range and bounds to ResampleUnevenSpacing, then returns the same series it
            /// was given.
            /// </summary>
            private IPointSeries ResampleInRange(
                IList<ushort> xValues,
                IList<short> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IRange seriesViewRange,
                IPointSeries pointSeries)
            {
                double minViewportPoint, maxViewportPoint;

                GetBoundsAsDoubles(
                  xValues,
                  pointRange,
                  seriesViewRange,
                  out minViewportPoint,
                  out maxViewportPoint);

                int endIndex = pointRange.Max;
                int beginIndex = pointRange.Min;
                // This allows two points per pixel plus one extra; a width of 500 gives a capacity
                // of 1001.
                int capacity = viewportWidth * 2 + 1;

                pointSeries.Capacity = capacity;

                ResampleUnevenSpacing(
                    xValues,
                    yValues,
                    pointSeries,
                    beginIndex,
                    endIndex,
                    minViewportPoint,
                    maxViewportPoint,
                    viewportWidth,
                    isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// By default the bounds are the x values at the two ends of pointRange. A supplied
            /// view range replaces them.
            /// </summary>
            private void GetBoundsAsDoubles(
                IList<ushort> xValues,
                IndexRange pointRange,
                IRange seriesViewRange,
                out double minViewportPoint,
                out double maxViewportPoint)
            {
                minViewportPoint = UShortToDouble(xValues[pointRange.Min]);
                maxViewportPoint = UShortToDouble(xValues[pointRange.Max]);

                // An IndexRange holds indices rather than x values, so only a non-null range of
                // another kind supplies x bounds.
                if (seriesViewRange != null && !(seriesViewRange is IndexRange))
                {
                    minViewportPoint = seriesViewRange.Min.ToDouble();
                    maxViewportPoint = seriesViewRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward from index bounds while x &lt;= xRange and fewer than destCount points
            /// have been taken. It reports the y extremes with their indices and the count
            /// consumed. The scan stops early when the NaN state of y changes, so that NaN and
            /// non-NaN samples never share a run.
            /// </summary>
            private static unsafe bool ScanMinMax(
                ushort* xUnsafe,
                short* yUnsafe,
                int bounds,
                int destCount,
                double xRange,
                out double yMin,
                out double yMax,
                out int minIndex,
                out int maxIndex,
                out int destinationCount)
            {
                destinationCount = 0;

                // If the first x already exceeds xRange, nothing is consumed. Both indices stay at
                // the start index, yMin and yMax hold the first y, and the method returns true.
                minIndex = bounds;
                maxIndex = bounds;

                // The first element is read before any check, so each pointer must address at
                // least one valid element.
                double xValue = UShortToDouble(*xUnsafe);
                double yValue = ShortToDouble(*yUnsafe);

                yMin = yValue;
                yMax = yValue;

                bool isNaN = false;
                bool hasMore = true;

                // iterate until reaching the buffer end or range
                while (xValue <= xRange & hasMore)
                {
                    // The first sample decides whether this run is NaN or not; any later sample
                    // with the other state ends the scan before it is counted.
                    bool isCurrentNaN = double.IsNaN(yValue);

                    if (destinationCount == 0)
                    {
                        isNaN = isCurrentNaN;
                    }
                    else if (isNaN != isCurrentNaN)
                    {
                        // we need to stop here to draw the NaN
                        break;
                    }

                    // Using <= and >= lets later equal values take over the index, matching the
                    // tie handling of the bucketed reducers.
                    if (yValue <= yMin)
                    {
                        minIndex = bounds;
                        yMin = yValue;
                    }

                    if (yValue >= yMax)
                    {
                        maxIndex = bounds;
                        yMax = yValue;
                    }

                    ++bounds;
                    ++destinationCount;

                    // Reaching destCount ends the loop without reading further, however far xRange
                    // extends.
                    hasMore = destinationCount < destCount;

                    if (hasMore)
                    {
                        // The pointers advance only when another sample is allowed, so no element
                        // past the destCount-th is ever read.
                        xUnsafe = xUnsafe + 1;
                        xValue = UShortToDouble(*xUnsafe);

                        yUnsafe = yUnsafe + 1;
                        yValue = ShortToDouble(*yUnsafe);
                    }
                }

                // True means the consumed run held real y values and false means it was all NaN,
                // which lets the caller treat it as a gap.
                return !isNaN;
            }

            /// <summary>
            /// Every ushort converts to double exactly, so these helpers lose no precision.
            /// </summary>
            private static double UShortToDouble(ushort value)
            {
                return value;
            }

            private static double ShortToDouble(short value)
            {
                return value;
            }
        }

        /// <summary>
        /// Internal type that provides resampling for data of X ushort, Y ushort
        /// </summary>
        private partial class UShortPointResampler : PointResamplerBase<ushort, ushort>
        {
            /// <summary>
            /// Clears the output, then either copies the points through ResampleNone or runs the
            /// reducer for the resolved mode.
            /// </summary>
            public sealed override void Execute(IList<ushort> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int stride = resamplingParams.ViewportWidth;
                bool isCategoryData = resamplingParams.IsCategoryData;

                // Clearing first means every path below appends into an empty series.
                pointSeries.Clear(false);

                // If ShouldResample declines for this mode, range and width, the points are copied
                // through using the real IsCategoryData flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, stride))
                {
                    this.ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Handle Auto resampling mode automatically by setting resampling plugin which should be used
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Auto is resolved in this order: category data first, then unsorted data,
                    // then spacing. Category data therefore gets MinMax even when it is not
                    // sorted.
                    if (isCategoryData)
                    {
                        // Use MinMax resampling for Category data
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData == false)
                    {
                        // Unsorted data is not resampled
                        resamplingMode = ResamplingMode.None;
                    }
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                // Do the actual resampling
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax call the same method; only the final flag differs,
                        // false here and true for MinOrMax.
                        this.ResampleMinAndMax(xValues, yValues, pointRange, stride, isCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only the uneven-spacing mode receives VisibleRange, which supplies its x
                        // bounds.
                        this.ResampleMinMax(xValues, yValues, pointRange, stride, isCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        this.ResampleMax(xValues, yValues, pointRange, stride, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        this.ResampleMinAndMax(xValues, yValues, pointRange, stride, isCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        this.ResampleMin(xValues, yValues, pointRange, stride, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        this.ResampleMid(xValues, yValues, pointRange, stride, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        this.ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    // Auto has already been replaced above, so this case does nothing.
                    case ResamplingMode.Auto:
                        break;
                }
            }

            /// <summary>
            /// Same bucketed maximum as the ushort-to-short version; x values are converted through
            /// XToDouble.
            /// </summary>
            private void ResampleMax(
                IList<ushort> xValues,
                IList<ushort> yValyes,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Here we know that pointsLength >= 2 * viewportWidth
                int beginIndex = pointRange.Min;
                int endIndex = pointRange.Max;
                int totalPoints = (endIndex - beginIndex) + 1;
                int stride = 2 * viewportWidth;
                int dataLength = totalPoints / stride;
                int destinationCount = totalPoints / dataLength;

                double maximum = double.MinValue;
                double value;

                var yArray = yValyes.ToUncheckedList();
                var pointSeriesOutput = pointSeries;

                int maxIndex = -1;
                int counter = 0;

                pointSeriesOutput.Capacity = destinationCount;

                for (int i = beginIndex; i <= endIndex; i++)
                {
                    value = yArray[i];

                    // try find maximum
                    if (!(maximum > value))
                    {
                        maxIndex = i;
                        maximum = value;
                    }

                    // check if it's time to store the point and reset our local search
                    if (++counter >= dataLength)
                    {
                        double xValue = isCategoryData ? i : XToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeriesOutput, maxIndex, xValue, maximum);
                        maximum = double.MinValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Bucketed minimum with the same sizing, tie rule and dropped tail as ResampleMax.
            /// </summary>
            private void ResampleMin(
                IList<ushort> xValues,
                IList<ushort> yValyes,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Here we know that pointsLength >= 2 * viewportWidth
                int beginIndex = pointRange.Min;
                int endIndex = pointRange.Max;
                int totalPoints = (endIndex - beginIndex) + 1;
                int stride = 2 * viewportWidth;
                int dataLength = totalPoints / stride;
                int destinationCount = totalPoints / dataLength;

                double minimum = double.MaxValue;
                double value;

                var yArray = yValyes.ToUncheckedList();
                var pointSeriesOutput = pointSeries;

                pointSeriesOutput.Capacity = destinationCount;

                int counter = 0;
                var minIndex = -1;

                for (int i = beginIndex; i <= endIndex; i++)
                {
                    value = yArray[i];

                    // try find minimum
                    if (!(minimum < value))
                    {
                        minimum = value;
                        minIndex = i;
                    }

                    // store points with resampling search
                    if (++counter >= dataLength)
                    {
                        double xValue = isCategoryData ? i : XToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeriesOutput, minIndex, xValue, minimum);
                        minimum = double.MaxValue;
                        counter = 0;
                    }
                }
            }

            /// <summary>
            /// Bucketed midpoint. Unlike the ushort-to-short version, this one takes viewportWidth
            /// directly and doubles it into stride.
            /// </summary>
            private void ResampleMid(
                IList<ushort> xValues,
                IList<ushort> yValyes,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Here we know that pointsLength >= 2 * viewportWidth
                int beginIndex = pointRange.Min;
                int endIndex = pointRange.Max;
                int totalPoints = (endIndex - beginIndex) + 1;
                int stride = 2 * viewportWidth;
                int dataLength = totalPoints / stride;
                int destinationCount = totalPoints / dataLength;

                double minimum = double.MaxValue;
                double maximum = double.MinValue;
                double value;

                var yArray = yValyes.ToUncheckedList();
                var pointSeriesOutput = pointSeries;

                pointSeriesOutput.Capacity = destinationCount;

                int counter = 0;

                for (int i = beginIndex; i <= endIndex; i++)
                {
                    value = yArray[i];

                    // track minimum and maximum
                    minimum = minimum < value ? minimum : value;
                    maximum = maximum > value ? maximum : value;

                    if (++counter >= dataLength)
                    {
                        // Mid resampling mode
                        double xValue = isCategoryData ? i : XToDouble(xValues[i]);
                        // As in the other Mid version, the point carries the bucket's last index
                        // and the mean of its extremes; a bucket with min 4 and max 9 yields 6.5.
                        PointSeriesExtensions.AddPoint(pointSeriesOutput, i, xValue, 0.5 * (maximum + minimum));
                        maximum = double.MinValue;
                        minimum = double.MaxValue;
                        counter = 0;
                    }
                }
            }
        }
    }
}
