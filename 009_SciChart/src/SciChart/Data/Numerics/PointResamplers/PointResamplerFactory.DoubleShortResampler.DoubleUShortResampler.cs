using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region To2DPointSeries resamplers for value type fixed-size yValues

        /// <summary>
        /// XY resampler for <see cref="double"/>-<see cref="short"/>
        /// </summary>
        private partial class DoubleShortResampler : PointResamplerBase<double, short>
        {
            /// <summary>
            /// Runs the mode switch of its base with its own routines.
            /// </summary>
            public sealed override void Execute(IList<double> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                ResampleByMode(xValues, yValues, resamplingParams, resamplingMode, pointSeries, ResampleMax, ResampleMin, ResampleMid,
                    uneven: (x, y, range, width, isCategory, visibleRange, series) => ResampleWithRange(x, y, range, width, isCategory, visibleRange, series));
            }

            #region Max

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with "<see cref="short"/>" version,
            /// resampling such that only the maximum y-values are output, reducing the number of points plotted.
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="inputRange">Range of the dataset.</param>
            /// <param name="viewportWidth">The width of the chart area.</param>
            /// <param name="isCategoryData">Value indicating if the xValues are index based. </param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            private void ResampleMax(IList<double> xValues, IList<short> yValues, IndexRange inputRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Range length of incoming data
                int dataRangeMax = inputRange.Max;

                // Two buckets per pixel
                int pixelStride = 2 * viewportWidth;

                // Number of points in each bucket
                int extendedRange = dataRangeMax - inputRange.Min + 1;
                // Integer division gives the whole number of samples per bucket. For example,
                // indexes 0..10002 (10003 samples) on a 1000-pixel viewport give pixelStride 2000
                // and pixelStrideAdj 10003 / 2000 = 5.
                int pixelStrideAdj = extendedRange / pixelStride;

                // Number of buckets which fit the data
                int pointsPerPixel = extendedRange / pixelStrideAdj;

                // We need an output buffer of this size to hold the resampled data
                pointSeries.Capacity = pointsPerPixel;

                // Values are read by index directly from inputRange.Min, so the range must lie
                // inside yValues.
                var resampledYValues = yValues.ToUncheckedList();
                int resampledIndex = -1;

                // Find the max value in each bucket
                double maxValue = double.MinValue;
                double curValue;
                for (int i = inputRange.Min, j = 0; i <= dataRangeMax; i++)
                {
                    curValue = resampledYValues[i];

                    // Written as "not greater" so that an equal value moves resampledIndex to the
                    // later sample. The first sample always replaces the double.MinValue seed.
                    if (!(maxValue > curValue))
                    {
                        resampledIndex = i;
                        maxValue = curValue;
                    }

                    // A point is emitted only when a bucket fills. The 10003 % 5 = 3 samples after
                    // the last full bucket in the example above add no point.
                    if (++j < pixelStrideAdj)
                        continue;

                    // X is taken from the last sample of the bucket, while the index passed on is
                    // that of the maximum. For category data the x is the index itself.
                    var xVal = isCategoryData ? i : ToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, resampledIndex, xVal, maxValue);
                    // Resetting to double.MinValue ensures the first sample of the next bucket
                    // always wins the comparison.
                    maxValue = double.MinValue;
                    j = 0;
                }
            }

            #endregion

            #region Min

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with "<see cref="short"/>" version,
            /// resampling such that only the minimum y-values are output, reducing the number of points plotted.
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="inputRange">Range of the dataset.</param>
            /// <param name="viewportWidth">The width of the chart area.</param>
            /// <param name="isCategoryData">Value indicating if the xValues are index based. </param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            private void ResampleMin(IList<double> xValues, IList<short> yValues, IndexRange inputRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Range length of incoming data
                int dataRangeMax = inputRange.Max;

                // Two buckets per pixel
                int pixelStride = 2 * viewportWidth;
                
                // Number of points in each bucket
                int extendedRange = dataRangeMax - inputRange.Min + 1;
                // Same bucket sizing as ResampleMax. For example, 4000 samples on 400 pixels give
                // buckets of 5 and a capacity of 800.
                int pixelStrideAdj = extendedRange / pixelStride;

                // Number of buckets which fit the data
                int pointsPerPixel = extendedRange / pixelStrideAdj;

                // We need an output buffer of this size to hold the resampled data
                pointSeries.Capacity = pointsPerPixel;

                var resampledYValues = yValues.ToUncheckedList();
                int resampledIndex = -1;

                // Find the min value in each bucket
                double minValue = double.MaxValue;
                double curValue;
                for (int i = inputRange.Min, j = 0; i <= dataRangeMax; i++)
                {
                    curValue = resampledYValues[i];

                    // Written as "not less" so that ties move resampledIndex to the later sample,
                    // as in ResampleMax.
                    if (!(minValue < curValue))
                    {
                        resampledIndex = i;
                        minValue = curValue;
                    }

                    // Any trailing samples that do not fill a whole bucket emit nothing.
                    if (++j < pixelStrideAdj)
                        continue;

                    // The x value comes from the bucket's last sample, not from the sample that
                    // held the minimum.
                    var xVal = isCategoryData ? i : ToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, resampledIndex, xVal, minValue);
                    // Resetting to double.MaxValue lets the next bucket's first sample always
                    // become the minimum.
                    minValue = double.MaxValue;
                    j = 0;
                }
            }

            #endregion

            #region Mid

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with "<see cref="short"/>" version,
            /// resampling such that the mid-point between maximum and minimum y-values are output per point, reducing the number of points plotted.
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="inputRange">Range of the dataset.</param>
            /// <param name="viewportWidth">The width of the chart area.</param>
            /// <param name="isCategoryData">Value indicating if the xValues are index based. </param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            private void ResampleMid(IList<double> xValues, IList<short> yValues, IndexRange inputRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Range length of incoming data
                int dataRangeMax = inputRange.Max;

                // Two buckets per pixel
                int pixelStride = 2 * viewportWidth;

                // Number of points in each bucket
                int extendedRange = dataRangeMax - inputRange.Min + 1;
                // Same bucket sizing as ResampleMax and ResampleMin, so all three modes emit the
                // same number of points for a given range.
                int pixelStrideAdj = extendedRange / pixelStride;

                // Number of buckets which fit the data
                int pointsPerPixel = extendedRange / pixelStrideAdj;

                // We need an output buffer of this size to hold the resampled data
                pointSeries.Capacity = pointsPerPixel;

                var resampledYValues = yValues.ToUncheckedList();

                // Find the min and max values in each bucket
                double maxValue = double.MinValue;
                double minValue = double.MaxValue;
                double curValue;
                for (int i = inputRange.Min, j = 0; i <= dataRangeMax; i++)
                {
                    curValue = resampledYValues[i];

                    // Both running extremes are updated from every sample, so a one-sample bucket
                    // yields that sample as its own midpoint.
                    minValue = minValue < curValue ? minValue : curValue;
                    maxValue = maxValue > curValue ? maxValue : curValue;

                    if (++j < pixelStrideAdj)
                        continue;

                    var xVal = isCategoryData ? i : ToDouble(xValues[i]); 
                    // The index and x are those of the bucket's last sample. For example, values
                    // 10 and 30 in one bucket give a y of 20.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xVal, (maxValue + minValue) * 0.5);
                    // Both seeds must be reset together, or the next bucket would inherit this
                    // bucket's extremes.
                    maxValue = double.MinValue;
                    minValue = double.MaxValue;
                    j = 0;
                }
            }

            #endregion

            #region WithRange

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with "<see cref="short"/>" version,
            /// limited to the x-range of the data or the visible range.
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="viewportRange">Range of the axis</param>
            /// <param name="viewportWidth">The width of the chart area.</param>
            /// <param name="isCategoryData">Value indicating if the xValues are index based. </param>
            /// <param name="visibleRange">The visible range</param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            private SciChart.Data.Model.IPointSeries ResampleWithRange(IList<double> xValues, IList<short> yValues, IndexRange viewportRange,
                int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                // Calculate initial minimum and maximum x-values
                double minXValue;
                double maxXValue;
                // The data's own first and last x values are the default limits. A non-index
                // visible range replaces them.
                GetDataRange(xValues, viewportRange, visibleRange, out minXValue, out maxXValue);

                // Calculate the pointer indexes minIndex, maxIndex
                int minIndex = viewportRange.Min;
                // Both ends are inclusive indexes into xValues and yValues.
                int maxIndex = viewportRange.Max;
                // Calculate an over estimate of the number of points in the output buffer.
                int capacity = viewportWidth * 2 + 1;
                // Two points per pixel, plus one. For example, an 800-pixel viewport reserves 1601
                // entries.
                pointSeries.Capacity = capacity; 

                ResampleInRange(xValues, yValues, pointSeries, minIndex, maxIndex, minXValue, maxXValue, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Gets the x-range of the data, or of the visible range unless it is an <see cref="IndexRange"/>
            /// </summary>
            private void GetDataRange(IList<double> xValues, IndexRange pointRange, IRange visibleRange, out double minXValue, out double maxXValue)
            {
                // Reading both ends requires pointRange to lie within xValues.
                minXValue = ToDouble(xValues[pointRange.Min]);
                maxXValue = ToDouble(xValues[pointRange.Max]);

                // An IndexRange holds indexes rather than x values, so it cannot serve as an x
                // limit.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minXValue = IComparableExtensions.ToDouble(visibleRange.Min);
                    maxXValue = IComparableExtensions.ToDouble(visibleRange.Max);
                }
            }

            /// <summary>
            /// Walks the data from the given pointers while x stays within <paramref name="xLimit"/>, collecting the min and max y-values.
            /// Stops early when the y-values switch between NaN and non-NaN. Returns false if the run consisted of NaN values.
            /// </summary>
            private static unsafe bool TryFindExtremes(double* xPtr, short* yPtr, int index, int count, double xLimit,
                out double minValue, out double maxValue, out int minIndex, out int maxIndex, out int processed)
            {
                processed = 0;
                // The first sample is read before the loop, so count must be at least 1. If its x
                // already exceeds xLimit, no samples are processed and the extremes are that first
                // sample.
                minIndex = maxIndex = index;
                double xValue = ToDouble(*xPtr);
                double yValue = ShortToDouble(*yPtr);
                minValue = maxValue = yValue;

                // y values here come from a short, so ShortToDouble never yields NaN. The NaN
                // split therefore never ends a run for this type, and the method returns true.
                bool isNaN = false;
                bool hasMore = true;
                // The non-short-circuit "&" evaluates both conditions. Both are plain locals, so
                // the result matches "&&".
                while (xValue <= xLimit & hasMore)
                {
                    bool currentIsNaN = double.IsNaN(yValue);
                    // The first processed sample fixes whether this run is NaN or non-NaN. Later
                    // samples must match it to stay in the run.
                    if (processed == 0)
                    {
                        isNaN = currentIsNaN;
                    }
                    else if (isNaN != currentIsNaN)
                    {
                        // The sample that breaks the run is left unprocessed and unindexed, so the
                        // caller can begin the next run on it.
                        break;
                    }

                    // "<=" and ">=" move the indexes to the latest of any equal values.
                    if (yValue <= minValue)
                    {
                        minIndex = index;
                        minValue = yValue;
                    }

                    if (yValue >= maxValue)
                    {
                        maxIndex = index;
                        maxValue = yValue;
                    }

                    index++;
                    processed++;
                    // The pointers are advanced only while more samples remain, so they are never
                    // read one past the count.
                    hasMore = processed < count;
                    if (hasMore)
                    {
                        xValue = ToDouble(*(++xPtr));
                        yValue = ShortToDouble(*(++yPtr));
                    }
                }

                return !isNaN;
            }

            private static double ToDouble(double value)
            {
                return value;
            }

            private static double ShortToDouble(short value)
            {
                return value;
            }

            #endregion
        }
        
        /// <summary>
        /// XY resampler for <see cref="double"/>-<see cref="ushort"/>
        /// </summary>
        private partial class DoubleUShortResampler : PointResamplerBase<double, ushort>
        {
            #region Main Entry Point

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with <see cref="ushort"/>" version
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="resamplingParams">The resampling params to configure</param>
            /// <param name="resamplingMode">The resampling mode</param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            public sealed override void Execute(IList<double> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var viewportRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // The output is emptied before any branch writes to it, so every mode starts from
                // an empty series.
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, viewportRange, viewportWidth))     // no resampling needed
                    Transform(xValues, yValues, viewportRange, resamplingParams.IsCategoryData, pointSeries);       // just transfer all
                else
                {
                    // The checks run in this order: category data always gets MinMax, even when
                    // unsorted. Otherwise, unsorted data is passed through unresampled, and only
                    // sorted data is split by spacing.
                    if (resamplingMode == ResamplingMode.Auto) // Auto-detection mode
                    {
                        if (resamplingParams.IsCategoryData)
                            resamplingMode = ResamplingMode.MinMax;
                        else if (!resamplingParams.IsSortedData)
                            resamplingMode = ResamplingMode.None;      // unsorted data is not resampled
                        else if (resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax; // min/max
                        else // Uneven spaced data. Use MinMaxUnEvenSpaced
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }

                    switch (resamplingMode)       // resampling needed
                    {
                        // This passes false for category data, unlike the pass-through above,
                        // which uses resamplingParams.IsCategoryData.
                        case ResamplingMode.None: Transform(xValues, yValues, viewportRange, false, pointSeries); break;
                        // The final argument picks between MinMax (false) and MinOrMax (true)
                        // within the same routine.
                        case ResamplingMode.MinMax: ResampleMinMax(xValues, yValues, viewportRange, viewportWidth,
                            resamplingParams.IsCategoryData, pointSeries, false); break;
                        // Only the uneven-spacing mode receives VisibleRange. The other modes
                        // bucket purely by index count.
                        case ResamplingMode.MinMaxWithUnevenSpacing: ResamplePoints(xValues, yValues, viewportRange,
                            viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries); break;
                        case ResamplingMode.Max: ResampleMax(xValues, yValues, viewportRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries); break;
                        case ResamplingMode.MinOrMax: ResampleMinMax(xValues, yValues, viewportRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries, true); break;
                        case ResamplingMode.Min: ResampleMin(xValues, yValues, viewportRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries); break;
                        case ResamplingMode.Mid: ResampleMid(xValues, yValues, viewportRange, viewportWidth, resamplingParams.IsCategoryData,
                            pointSeries); break;
                    }
                }
            }

            #endregion

            #region Max

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with "<see cref="ushort"/>" version,
            /// resampling such that only the maximum y-values are output, reducing the number of points plotted.
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="inputRange">Range of the dataset.</param>
            /// <param name="viewportWidth">The width of the chart area.</param>
            /// <param name="isCategoryData">Value indicating if the xValues are index based. </param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            private void ResampleMax(IList<double> xValues, IList<ushort> yValues, IndexRange inputRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Range length of incoming data
                int dataRangeMax = inputRange.Max;

                // Two buckets per pixel
                int pixelStride = 2 * viewportWidth;

                // Number of points in each bucket
                int extendedRange = dataRangeMax - inputRange.Min + 1;
                // Samples per bucket, by integer division. For example, 5000 samples on 500 pixels
                // give 5 per bucket and 1000 buckets.
                int pixelStrideAdj = extendedRange / pixelStride;

                // Number of buckets which fit the data
                int pointsPerPixel = extendedRange / pixelStrideAdj;

                // We need an output buffer of this size to hold the resampled data
                pointSeries.Capacity = pointsPerPixel;

                // Values are read by index from inputRange.Min, so the range must be within
                // yValues.
                var resampledYValues = yValues.ToUncheckedList();
                int resampledIndex = -1;
             
                // Find the max value in each bucket
                double maxValue = double.MinValue;
                double curValue;
                for (int i = inputRange.Min, j = 0; i <= dataRangeMax; i++)
                {
                    curValue = resampledYValues[i];

                    // "Not greater" lets equal values move resampledIndex to the later sample.
                    if (!(maxValue > curValue))
                    {
                        resampledIndex = i;
                        maxValue = curValue;
                    }

                    // Only full buckets are emitted. Leftover samples at the end of the range
                    // produce no point.
                    if (++j < pixelStrideAdj)
                        continue;

                    // X comes from the bucket's last sample, while the index passed on is that of
                    // the maximum.
                    var xVal = isCategoryData ? i : ConvertX(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, resampledIndex, xVal, maxValue);
                    // The reset guarantees the next bucket's first sample replaces the seed.
                    maxValue = double.MinValue;
                    j = 0;
                }
            }

            #endregion

            #region Min

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with "<see cref="ushort"/>" version,
            /// resampling such that only the minimum y-values are output, reducing the number of points plotted.
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="inputRange">Range of the dataset.</param>
            /// <param name="viewportWidth">The width of the chart area.</param>
            /// <param name="isCategoryData">Value indicating if the xValues are index based. </param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            private void ResampleMin(IList<double> xValues, IList<ushort> yValues, IndexRange inputRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Range length of incoming data
                int dataRangeMax = inputRange.Max;

                // Two buckets per pixel
                int pixelStride = 2 * viewportWidth;

                // Number of points in each bucket
                int extendedRange = dataRangeMax - inputRange.Min + 1;
                // Same bucket sizing as ResampleMax, so both modes output the same count.
                int pixelStrideAdj = extendedRange / pixelStride;

                // Number of buckets which fit the data
                int pointsPerPixel = extendedRange / pixelStrideAdj;

                // We need an output buffer of this size to hold the resampled data
                pointSeries.Capacity = pointsPerPixel;

                var resampledYValues = yValues.ToUncheckedList();
                int resampledIndex = -1;

                // Find the min value in each bucket
                double minValue = double.MaxValue;
                double curValue;
                for (int i = inputRange.Min, j = 0; i <= dataRangeMax; i++)
                {
                    curValue = resampledYValues[i];

                    // "Not less" lets equal values move resampledIndex to the later sample.
                    if (!(minValue < curValue))
                    {
                        resampledIndex = i;
                        minValue = curValue;
                    }

                    // A partial bucket at the end of the range emits nothing.
                    if (++j < pixelStrideAdj)
                        continue;

                    // The x value belongs to the bucket's last sample, not to the minimum's
                    // sample.
                    var xVal = isCategoryData ? i : ConvertX(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, resampledIndex, xVal, minValue);
                    // The reset guarantees the next bucket's first sample becomes the minimum.
                    minValue = double.MaxValue;
                    j = 0;
                }
            }

            #endregion

            #region Mid

            /// <summary>
            /// Transforms <see cref="xValues"/> and <see cref="yValues"/> into <see cref="pointSeries"/> set with "<see cref="ushort"/>" version,
            /// resampling such that the mid-point between maximum and minimum y-values are output per point, reducing the number of points plotted.
            /// </summary>
            /// <param name="xValues">Array of X-Values</param>
            /// <param name="yValues">Array of Y-Values</param>
            /// <param name="inputRange">Range of the dataset.</param>
            /// <param name="viewportWidth">The width of the chart area.</param>
            /// <param name="isCategoryData">Value indicating if the xValues are index based. </param>
            /// <param name="pointSeries">The point series to transform and store the results in</param>
            private void ResampleMid(IList<double> xValues, IList<ushort> yValues, IndexRange inputRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Range length of incoming data
                int dataRangeMax = inputRange.Max;

                // Two buckets per pixel
                int pixelStride = 2 * viewportWidth;

                // Number of points in each bucket
                int extendedRange = dataRangeMax - inputRange.Min + 1;
                // Same bucket sizing as ResampleMax and ResampleMin.
                int pixelStrideAdj = extendedRange / pixelStride;

                // Number of buckets which fit the data
                int pointsPerPixel = extendedRange / pixelStrideAdj;

                // We need an output buffer of this size to hold the resampled data
                pointSeries.Capacity = pointsPerPixel;

                var resampledYValues = yValues.ToUncheckedList();

                // Find the min and max values in each bucket
                double maxValue = double.MinValue;
                double minValue = double.MaxValue;
                double curValue;
                for (int i = inputRange.Min, j = 0; i <= dataRangeMax; i++)
                {
                    curValue = resampledYValues[i];

                    // Both extremes are tracked per sample, so a single-sample bucket returns that
                    // value.
                    minValue = minValue < curValue ? minValue : curValue;
                    maxValue = maxValue > curValue ? maxValue : curValue;

                    if (++j < pixelStrideAdj)
                        continue;

                    var xVal = isCategoryData ? i : ConvertX(xValues[i]); 
                    // Index and x come from the bucket's last sample. For example, values 100 and
                    // 200 give a y of 150.
                    PointSeriesExtensions.AddPoint(pointSeries, i, xVal, (maxValue + minValue) * 0.5);
                    // Both seeds are reset so that no extreme carries into the next bucket.
                    maxValue = double.MinValue;
                    minValue = double.MaxValue;
                    j = 0;
                }
            }

            #endregion
        }

        #endregion
    }
}
