/*
 * Reduces float X data with float or double Y values to about two output points per pixel of
 * viewport width before drawing. FloatFloatResampler.Execute clears the output series and passes
 * every point in range through when PointResamplerBase.ShouldResample says no. Otherwise it turns
 * Auto into a concrete mode from the category, sorted and evenly-spaced flags, then dispatches to
 * one method. The fixed-bucket methods split the point range into equal runs and add one point per
 * full run: its max, its min, or the midpoint of its min and max. The uneven-spacing paths work
 * out X bounds and hand the search to SearchMinMaxIndicesWithUnevenSpacing, while
 * ScanValuesForExtremes walks raw pointers to find extremes of a run that ends at maxX or where
 * the NaN state changes.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region PointResamplerBase

        /// <inheritdoc />
        private partial class FloatFloatResampler : PointResamplerBase<float, float>
        {
            #region Methods to be overwritten

            /// <inheritdoc />
            public sealed override void Execute(
                IList<float> xValues, 
                IList<float> yValues,
                ResamplingParams resamplingParams, 
                ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                // Get useful values
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means every branch below, including the pass-through one, writes
                // into an emptied series instead of appending to the previous result.
                pointSeries.Clear(false);

                // If resampling is not required, pass all points through
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // Unlike the explicit None case further down, this pass-through forwards the
                    // category flag from the parameters.
                    SearchNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto is resolved in priority order. Category data and sorted, evenly spaced data
                // both use MinMax. Sorted but uneven data uses the X-aware variant. Unsorted data
                // falls back to None, so every point is emitted.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData && resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (resamplingParams.IsSortedData) // data is unevenly distributed
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else // unsorted data
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                }

                // The switch has no default, so a mode not listed here adds no points and leaves
                // the series empty after the Clear above.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax (below) both call SearchMinMax and differ only in
                        // this final flag.
                        SearchMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this mode needs the visible range, because it buckets by X position
                        // rather than by point count.
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        SearchMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMinOnly(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMidValue(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.None:
                        // Here the category flag is always passed as false, whatever
                        // IsCategoryData holds.
                        SearchNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            #endregion

            #region Resampling region

            /// <summary>
            /// Keeps the largest Y of each fixed-size bucket of consecutive points. It ignores X
            /// spacing, so it only matches the screen when points are roughly evenly spaced.
            /// </summary>
            private void ResampleMax(
                IList<float> xValues, 
                IList<float> yValues, 
                IndexRange pointRange, 
                int viewportWidth, 
                bool isCategoryData, 
                IPointSeries pointSeries)
            {
                // Calculate useful numbers
                var numberOfPoints = pointRange.Max - pointRange.Min + 1;
                // Two buckets per pixel. Example: 10003 points in range and a width of 1000 give
                // 2000 buckets, a bucketSize of 5 by integer division, and 2000 full buckets. The
                // last 3 points never fill a bucket, so they produce no output point.
                var buckets = 2 * viewportWidth;
                var bucketSize = numberOfPoints / buckets;
                var numberOfBuckets = numberOfPoints / bucketSize;

                // Create capacity
                pointSeries.Capacity = numberOfBuckets;

                // Local consts
                var yValuesAsDouble = yValues.ToUncheckedList();

                // Pickup max in each bucket
                var bucketCurrent = 0;
                var index = pointRange.Min;
                var bucketIndexOfMaxValue = -1;
                // Reset at the start of each bucket (below), so a max never carries over from the
                // previous bucket.
                var maxValue = double.MinValue;
                while (index <= pointRange.Max)
                {
                    if (bucketCurrent == 0)
                    {
                        maxValue = double.MinValue;
                    }

                    double currentValue = yValuesAsDouble[index];
                    // The negated test lets an equal value move the recorded index to the later
                    // point. For Y values 3, 5, 5 it picks the second 5. A NaN also takes over,
                    // because any comparison with NaN is false.
                    if (!(maxValue > currentValue))
                    {
                        bucketIndexOfMaxValue = index;
                        maxValue = currentValue;
                    }

                    bucketCurrent++;
                    if (bucketCurrent >= bucketSize) // reached bucket size
                    {
                        // The X passed is that of the bucket's last point, or its index for
                        // category data. The point holding the max is passed separately as
                        // bucketIndexOfMaxValue.
                        var index2 = (isCategoryData) ? index : ToDoubleFromXValue(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, bucketIndexOfMaxValue, index2, maxValue);
                        bucketCurrent = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest Y per bucket, with the same bucket
            /// sizing and the same dropped trailing partial bucket.
            /// </summary>
            private void ResampleMinOnly(
                IList<float> xValues,
                IList<float> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Calculate useful numbers
                var numberOfPoints = pointRange.Max - pointRange.Min + 1;
                var buckets = 2 * viewportWidth;
                var bucketSize = numberOfPoints / buckets;
                var numberOfBuckets = numberOfPoints / bucketSize;

                // Create capacity
                pointSeries.Capacity = numberOfBuckets;

                // Local consts
                var yValuesAsDouble = yValues.ToUncheckedList();

                // Pickup min in each bucket   
                var bucketCurrent = 0;
                var index = pointRange.Min;
                var bucketIndexOfMinValue = -1;
                var minValue = double.MaxValue;
                while (index <= pointRange.Max)
                {
                    if (bucketCurrent == 0)
                    {
                        minValue = double.MaxValue;
                    }

                    double currentValue = yValuesAsDouble[index];
                    // The negated test lets ties and NaN replace the current min, so the later of
                    // two equal minima is recorded.
                    if (!(minValue < currentValue))
                    {
                        bucketIndexOfMinValue = index;
                        minValue = currentValue;
                    }

                    bucketCurrent++;
                    if (bucketCurrent >= bucketSize) // reached bucket size
                    {
                        var index2 = (isCategoryData) ? index : ToDoubleFromXValue(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, bucketIndexOfMinValue, index2, minValue);
                        bucketCurrent = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Emits one point per full bucket whose Y is halfway between the bucket's min and max.
            /// </summary>
            private void ResampleMidValue(
                IList<float> xValues,
                IList<float> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Calculate useful numbers
                var numberOfPoints = pointRange.Max - pointRange.Min + 1;
                var buckets = 2 * viewportWidth;
                var bucketSize = numberOfPoints / buckets;
                var numberOfBuckets = numberOfPoints / bucketSize;

                // Create capacity
                pointSeries.Capacity = numberOfBuckets;

                // Local consts
                var yValuesAsDouble = yValues.ToUncheckedList();

                // Pickup mid in each bucket
                var bucketCurrent = 0;
                var index = pointRange.Min;
                var minValue = double.MaxValue;
                var maxValue = double.MinValue;
                while (index <= pointRange.Max)
                {
                    if (bucketCurrent == 0)
                    {
                        minValue = double.MaxValue;
                        maxValue = double.MinValue;
                    }

                    double currentValue = yValuesAsDouble[index];
                    // Min and max are tracked together per bucket and reset together when
                    // bucketCurrent returns to 0.
                    minValue = (minValue < currentValue) ? minValue : currentValue;
                    maxValue = (maxValue > currentValue) ? maxValue : currentValue;

                    bucketCurrent++;
                    if (bucketCurrent >= bucketSize) // reached bucket size
                    {
                        var index2 = (isCategoryData) ? index : ToDoubleFromXValue(xValues[index]);

                        // The index passed is the bucket's last point rather than any extreme.
                        // Example: a bucket with Y values 2, 8, 4 emits Y = 0.5 * (8 + 2) = 5.
                        PointSeriesExtensions.AddPoint(pointSeries, index, index2, 0.5 * (maxValue + minValue));
                        bucketCurrent = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Works out X bounds, then lets SearchMinMaxIndicesWithUnevenSpacing fill the series.
            /// It returns the same series instance it received, and Execute ignores that return
            /// value.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(
                IList<float> xValues,
                IList<float> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IRange visibleRange,
                IPointSeries pointSeries)
            {
                double minX, maxX;
                GetViewportBounds(xValues, pointRange, visibleRange, out minX, out maxX);

                var maxPointIndex = pointRange.Max;
                var minPointIndex = pointRange.Min;
                // Capacity is sized for two points per pixel plus one. For example, a width of 800
                // gives 1601.
                var minMaxIndex = 2 * viewportWidth + 1;
                pointSeries.Capacity = minMaxIndex;

                SearchMinMaxIndicesWithUnevenSpacing(xValues, yValues, pointSeries, minPointIndex, maxPointIndex, minX, maxX, viewportWidth, isCategoryData);

                return pointSeries;
            }

            #endregion

            #region AngularResampling region

            /// <summary>
            /// Defaults the bounds to the X values of the first and last points in range. A visible
            /// range that is not an IndexRange overrides both.
            /// </summary>
            private void GetViewportBounds(
                IList<float> xValues,
                IndexRange pointRange,
                IRange visibleRange,
                out double minX,
                out double maxX)
            {
                // Convert the X min/max values for comparison to the datapoints. The type depends on visible range
                // due to backwards compat reasons.

                // ------------------
                minX = ToDoubleFromXValue(xValues[pointRange.Min]);

                maxX = ToDoubleFromXValue(xValues[pointRange.Max]);

                // With a null visible range, or an index-based one, the data endpoints from above
                // are kept as the bounds.
                if (visibleRange == null || visibleRange is IndexRange)
                    return;

                // Any other range type supplies its own Min and Max, converted to double.
                minX = visibleRange.Min.ToDouble();
                maxX = visibleRange.Max.ToDouble();
            }

            #endregion
        }

        /// <inheritdoc />
        private partial class FloatDoubleResampler : PointResamplerBase<float, double>
        {
            #region ExecuteInternal methods

            /// <summary>
            /// Do not allocate a new memory region
            /// </summary>
            private void ResampleMin(
                IList<float> xValues,
                IList<double> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Calculate useful numbers
                var numberOfPoints = pointRange.Max - pointRange.Min + 1;
                // Same sizing as the float path. Example: 6000 points at width 1000 give a
                // bucketSize of 3 and 2000 buckets.
                var buckets = 2 * viewportWidth;
                var bucketSize = numberOfPoints / buckets;
                var numberOfBuckets = numberOfPoints / bucketSize;

                // Pre-allocate memory
                pointSeries.Capacity = numberOfBuckets;

                // Local consts
                var yValuesArray = yValues.ToUncheckedList();

                // Searching min in the buckets   
                var bucketCurrent = 0;
                var index = pointRange.Min;
                var bucketIndexOfMinValue = -1;
                var minValue = double.MaxValue;
                while (index <= pointRange.Max)
                {
                    if (bucketCurrent == 0)
                    {
                        minValue = double.MaxValue;
                    }

                    var currentValue = yValuesArray[index];
                    // The negated comparison makes ties and NaN replace the current min, recording
                    // the later index.
                    if (!(minValue < currentValue))
                    {
                        bucketIndexOfMinValue = index;
                        minValue = currentValue;
                    }

                    bucketCurrent++;
                    if (bucketCurrent >= bucketSize) // reached bucket size
                    {
                        // X is taken from the bucket's last point, widened from float, or is its
                        // index for category data.
                        var index2 = (isCategoryData) ? index : FloatToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, bucketIndexOfMinValue, index2, minValue);
                        bucketCurrent = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Create Mid points and do not allocate a new memory region
            /// </summary>
            private void ResampleMid(
                IList<float> xValues,
                IList<double> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IPointSeries pointSeries)
            {
                // Calculate useful numbers
                var numberOfPoints = pointRange.Max - pointRange.Min + 1;
                var buckets = 2 * viewportWidth;
                var bucketSize = numberOfPoints / buckets;
                var numberOfBuckets = numberOfPoints / bucketSize;

                // Pre-allocate memory
                pointSeries.Capacity = numberOfBuckets;

                // Local consts
                var yValuesArray = yValues.ToUncheckedList();

                // Searching Mid in the buckets
                var bucketCurrent = 0;
                var index = pointRange.Min;
                var minValue = double.MaxValue;
                var maxValue = double.MinValue;

                while (index <= pointRange.Max)
                {
                    if (bucketCurrent == 0)
                    {
                        minValue = double.MaxValue;
                        maxValue = double.MinValue;
                    }

                    var currentValue = yValuesArray[index];
                    // Both extremes are updated from the same value, so a one-point bucket emits
                    // that value unchanged.
                    minValue = (minValue < currentValue) ? minValue : currentValue;
                    maxValue = (maxValue > currentValue) ? maxValue : currentValue;

                    bucketCurrent++;
                    if (bucketCurrent >= bucketSize) // reached bucket size
                    {
                        var index2 = (isCategoryData) ? index : FloatToDouble(xValues[index]);

                        // For example, a bucket with Y values -4 and 10 emits 0.5 * (10 + -4) = 3
                        // at the bucket's last index.
                        PointSeriesExtensions.AddPoint(pointSeries, index, index2, 0.5 * (maxValue + minValue));
                        bucketCurrent = 0;
                    }
                    index++;
                }
            }

            /// <summary>
            /// Create IPointSeries by min max method
            /// </summary>
            private IPointSeries ResampleOverRange(
                IList<float> xValues,
                IList<double> yValues,
                IndexRange pointRange,
                int viewportWidth,
                bool isCategoryData,
                IRange visibleRange,
                IPointSeries pointSeries)
            {
                // Convert the X min/max values for comparison to the datapoints. The type depends on visible range
                // due to backwards compat reasons.

                // ------------------
                double minX, maxX;
                GetRangeBounds(xValues, pointRange, visibleRange, out minX, out maxX);
                // ------------------

                var maxPointIndex = pointRange.Max;
                var minPointIndex = pointRange.Min;

                // Room for two points per pixel plus one, so a width of 500 reserves 501 * 2 - 1 =
                // 1001 slots.
                var minMaxIndex = 2 * viewportWidth + 1;
                pointSeries.Capacity = minMaxIndex; // Pre-allocates memory

                SearchMinMaxIndicesWithUnevenSpacing(xValues, yValues, pointSeries, minPointIndex, maxPointIndex, minX, maxX,
                    viewportWidth, isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Do not allocate a new memory region
            /// </summary>
            private static unsafe bool ScanValuesForExtremes(
                float* xValues,
                double* yValues,
                int start,
                int count,
                double maxX,
                out double minValue,
                out double maxValue,
                out int minIndex,
                out int maxIndex,
                out int bucketCurrentLength)
            {
                // Initialize local variables
                bucketCurrentLength = 0;
                // start is treated as the absolute index of the element the pointers address. It
                // advances in step with them, so minIndex and maxIndex come out as absolute
                // indices.
                maxIndex = minIndex = start;
                // The first element is read before any check on count, so both pointers must
                // address a valid element.
                var xValue = FloatToDouble(*xValues);
                var yValue = ToDoubleValue(*yValues);
                maxValue = minValue = yValue;
                var isNan = false;
                var hasMore = true;

                // If the first X already exceeds maxX, the loop never runs. The method then
                // returns true with a length of 0 and both extremes set to the first point.
                while (xValue <= maxX && hasMore)
                {
                    var currentIsNan = double.IsNaN(yValue);
                    // The first point of a run fixes whether the run is NaN or not.
                    if (bucketCurrentLength == 0)
                    {
                        isNan = currentIsNan;
                    }
                    else if (isNan != currentIsNan) // need a separate bucket for containing a NaN point
                    {
                        // The run stops before the point whose NaN state differs, and it is not
                        // counted, so the caller can start the next run at it. Example: Y values
                        // 1, 3, NaN give a length of 2, minIndex start and maxIndex start + 1, and
                        // return true.
                        return !isNan;
                    }

                    // Using <= and >= lets ties move the index to the later point. In a NaN run
                    // both tests are false, so the extremes stay at the run's first point.
                    if (yValue <= minValue)
                    {
                        minIndex = start;
                        minValue = yValue;
                    }

                    if (yValue >= maxValue)
                    {
                        maxIndex = start;
                        maxValue = yValue;
                    }

                    // Next point
                    start++;
                    bucketCurrentLength++;
                    // The pointers advance only while more points are allowed, so nothing past
                    // count elements is ever read.
                    hasMore = bucketCurrentLength < count;
                    if (hasMore)
                    {
                        xValues++;
                        yValues++;
                        xValue = FloatToDouble(*xValues);
                        yValue = ToDoubleValue(*yValues);
                    }
                }

                // Also reached when X passes maxX or count is used up. The result reports whether
                // the run was non-NaN.
                return !isNan;
            }

            #endregion

            #region AngularResampling region

            /// <summary>
            /// Get minX and maxX in double type
            /// </summary>
            /// <param name="xValues">Input X values</param>
            /// <param name="pointRange">Input indices</param>
            /// <param name="visibleRange">Input visible range</param>
            /// <param name="minX">Output min</param>
            /// <param name="maxX">Output max</param>
            private void GetRangeBounds(
                IList<float> xValues,
                IndexRange pointRange,
                IRange visibleRange,
                out double minX,
                out double maxX)
            {
                // Convert the X min/max values for comparison to the datapoints. The type depends on visible range
                // due to backwards compat reasons.

                // ------------------
                minX = FloatToDouble(xValues[pointRange.Min]);

                maxX = FloatToDouble(xValues[pointRange.Max]);

                // A null or index-based visible range leaves the bounds at the data endpoints.
                if (visibleRange == null || visibleRange is IndexRange)
                    return;

                minX = visibleRange.Min.ToDouble();
                maxX = visibleRange.Max.ToDouble();
            }

            #endregion

            #region Convert to 8 byte region

            /// <summary>
            /// Convert a float value to double value
            /// </summary>
            /// <param name="value">Input value</param>
            /// <returns>Converted value</returns>
            private static double FloatToDouble(float value)
            {
                // Widening float to double is exact, so X comparisons against maxX lose no
                // precision.
                return value;
            }

            /// <summary>
            /// Convert a double value to double value
            /// </summary>
            /// <param name="value">Input value</param>
            /// <returns>Converted value</returns>
            private static double ToDoubleValue(double value)
            {
                // Returns the input unchanged, NaN included, which ScanValuesForExtremes relies on
                // to split NaN runs from real values.
                return (double?) value ?? 0.0;
            }

            #endregion
        }

        #endregion
    }
}
