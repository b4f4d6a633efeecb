namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        /// <summary>
        ///     Resampler for series with X = uint, Y = float
        /// </summary>
        private partial class UIntFloatResampler : PointResamplerBase<uint, float>
        {
            /// <summary>
            ///     Outputs the minimum point of each group of points. Client code should never call this method directly
            /// </summary>
            /// <param name="xValues">The x values of the original data</param>
            /// <param name="yValues">The y values of the original data</param>
            /// <param name="pointRange">The point range in the original data that should be sampled</param>
            /// <param name="bufferSize">Should be a multiple of 2</param>
            /// <param name="isCategoryData">If true, the point index is output as the x value</param>
            /// <param name="pointSeries">An output list of points that will contain the result of resampling</param>
            private void ResampleMinFloat(IList<uint> xValues, IList<float> yValues, IndexRange pointRange, int bufferSize, bool isCategoryData, IPointSeries pointSeries)
            {
                // pointsPerBucket is the number of input points in each output group, and
                // outputCount is the number of groups. For example, 10000 points with bufferSize
                // 500 give bucketCount 1000, pointsPerBucket 10 and outputCount 1000.
                var index = pointRange.Min;
                var inputCount = pointRange.Max - index + 1;
                int bucketCount = 2 * bufferSize;
                int pointsPerBucket = inputCount / bucketCount;
                int outputCount = inputCount / pointsPerBucket;

                pointSeries.Capacity = outputCount;

                // minValue is reset after each group, so the first point of every group always
                // becomes that group's minimum.
                double minValue = double.MaxValue;
                int count = 0;
                int groupIndex = -1;

                float[] yValuesArray = yValues.ToUncheckedList();
                // Points left over after the last full group are not emitted. With 10005 points
                // and pointsPerBucket 10, the final 5 are dropped.
                for (; index <= pointRange.Max; ++index)
                {
                    double yValue = yValuesArray[index];
                    // Using <= means that when values tie, the later index becomes the group's
                    // minimum.
                    if (yValue <= minValue)
                    {
                        groupIndex = index;
                        minValue = yValue;
                    }
                    if (++count == pointsPerBucket)
                    {
                        // The X of the emitted point is taken from the last point of the group,
                        // while the point index passed to AddPoint is that of the minimum.
                        double value = isCategoryData ? index : ToDoubleX(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, groupIndex, value, minValue);
                        minValue = double.MaxValue;
                        count = 0;
                    }
                }
            }

            /// <summary>
            ///     Outputs the middle between the minimum and maximum of each group of points. Client code should never call this method directly
            /// </summary>
            /// <param name="xValues">The x values of the original data</param>
            /// <param name="yValues">The y values of the original data</param>
            /// <param name="pointRange">The point range in the original data that should be sampled</param>
            /// <param name="bufferSize">Should be a multiple of 2</param>
            /// <param name="isCategoryData">If true, the point index is output as the x value</param>
            /// <param name="pointSeries">An output list of points that will contain the result of resampling</param>
            private void ResampleMinMaxFloat(IList<uint> xValues, IList<float> yValues, IndexRange pointRange, int bufferSize, bool isCategoryData, IPointSeries pointSeries)
            {
                // pointsPerBucket is the number of points per group, and outputCount is the number of
                // groups. For example, 8000 points with bufferSize 400 give groups of 10 and 800
                // output points.
                var index = pointRange.Min;
                var inputCount = pointRange.Max - index + 1;
                int bucketCount = 2 * bufferSize;
                int pointsPerBucket = inputCount / bucketCount;
                int outputCount = inputCount / pointsPerBucket;

                pointSeries.Capacity = outputCount;

                double minValue = double.MaxValue;
                double maxValue = double.MinValue;
                int count = 0;

                float[] yValuesArray = yValues.ToUncheckedList();
                // Only complete groups of pointsPerBucket points produce output, so any trailing
                // remainder is ignored.
                for (; index <= pointRange.Max; ++index)
                {
                    double yValue = yValuesArray[index];
                    minValue = minValue < yValue ? minValue : yValue;
                    maxValue = maxValue > yValue ? maxValue : yValue;
                    if (++count == pointsPerBucket)
                    {
                        var value = isCategoryData ? index : ToDoubleX(xValues[index]);
                        // One point is emitted per group, at the group's last index and X. Its Y
                        // is the midpoint of the extremes: a min of 2 and a max of 6 give 4.
                        PointSeriesExtensions.AddPoint(pointSeries, index, value, 0.5 * (maxValue + minValue));
                        minValue = double.MaxValue;
                        maxValue = double.MinValue;
                        count = 0;
                    }
                }
            }

            private IPointSeries ResampleRangeFloat(IList<uint> xValues, IList<float> yValues, IndexRange pointRange, int bufferSize, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double firstX;
                double lastX;
                // The scan bounds come from the visible X range when one is given. Otherwise they
                // come from the first and last X in the point range.
                GetRangeBounds(xValues, pointRange, visibleRange, out firstX, out lastX);

                int xMax = pointRange.Max;
                int xMin = pointRange.Min;
                // This reserves room for a minimum and a maximum per pixel, plus one extra point.
                pointSeries.Capacity = bufferSize * 2 + 1;
                ResampleMinAndMaxImpl(xValues, yValues, pointSeries, xMin, xMax, firstX, lastX, bufferSize, isCategoryData);

                return pointSeries;
            }

            private void GetRangeBounds(IList<uint> xValues, IndexRange pointRange, IRange visibleRange, out double firstX, out double lastX)
            {
                firstX = ToDoubleX(xValues[pointRange.Min]);
                lastX = ToDoubleX(xValues[pointRange.Max]);

                // An IndexRange holds point indices, not X values, so it must not replace the X
                // bounds taken from the data.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    firstX = visibleRange.Min.ToDouble();
                    lastX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            ///     Determines an appropriate minimum and maximum values.
            /// </summary>
            /// <filterpriority>2</filterpriority>
            private static unsafe bool ScanSeriesExtremes(uint* xValuesArray, float* yValuesArray, int pointIndex, int outputCount, double maxX, out double minValue, out double maxValue, out int minIndex, out int maxIndex, out int index)
            {
                // index counts how many points this call consumes. The caller can use it to
                // advance past the scanned run.
                index = 0;
                minIndex = maxIndex = pointIndex;
                // The first point is read before the loop. If its X already exceeds maxX, the loop
                // never runs and nothing is consumed.
                double xValue = ToDoubleX(*xValuesArray);
                double yValue = ToDoubleY(*yValuesArray);
                minValue = maxValue = yValue;
                bool wasNaN = false;
                bool isInRange = true;
                // The scan ends at the first point beyond maxX, or after outputCount points,
                // whichever comes first.
                while (xValue <= maxX && isInRange)
                {
                    bool isNaN = double.IsNaN(yValue);
                    // The first point sets whether this run is a NaN run or a value run. A run
                    // never mixes NaN and non-NaN Y values.
                    if (index == 0)
                    {
                        wasNaN = isNaN;
                    }
                    else if (wasNaN != isNaN)
                    {
                        // The point that changes NaN state is not consumed. It starts the next
                        // run.
                        break;
                    }

                    // With >= and <= on ties, the later index wins for both the minimum and the
                    // maximum.
                    if (yValue <= minValue)
                    {
                        minIndex = pointIndex;
                        minValue = yValue;
                    }
                    if (yValue >= maxValue)
                    {
                        maxIndex = pointIndex;
                        maxValue = yValue;
                    }

                    ++pointIndex;
                    ++index;
                    // The next value is read only while more points are allowed. This keeps the
                    // pointers from moving past the outputCount points the caller allows.
                    isInRange = index < outputCount;
                    if (isInRange)
                    {
                        xValue = ToDoubleX(*(++xValuesArray));
                        yValue = ToDoubleY(*(++yValuesArray));
                    }
                }

                // true means the run held real values, and minValue and maxValue are usable. false
                // means the run was all NaN.
                return !wasNaN;
            }

            private static double ToDoubleX(uint x)
            {
                return x;
            }

            private static double ToDoubleY(float y)
            {
                return y;
            }
        }

        /// <summary>
        ///     Resampler for series with X = uint, Y = int
        /// </summary>
        private partial class UIntIntResampler : PointResamplerBase<uint, int>
        {
            /// <summary>
            /// Any earlier contents of pointSeries are cleared before output, so each call replaces
            /// the previous result.
            /// </summary>
            public override sealed void Execute(IList<uint> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var range = resamplingParams.PointRange;
                var bufferSize = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // When resampling is not needed, or the mode does not ask for it, points are
                // copied through unchanged.
                if (!PointResamplerBase.ShouldResample(resamplingMode, range, bufferSize))
                {
                    this.ResampleNone(xValues, yValues, range, resamplingParams.IsCategoryData, pointSeries);
                }
                else
                {
                    if (resamplingMode == ResamplingMode.Auto)
                    {
                        // In Auto mode, category data is always reduced with MinMax, since its X
                        // is the point index.
                        if (resamplingParams.IsCategoryData)
                        {
                            resamplingMode = ResamplingMode.MinMax;
                        }
                        else
                        {
                            // For data that is not sorted, Auto falls back to None. Evenly spaced
                            // sorted data uses MinMax, and unevenly spaced sorted data is reduced
                            // within the visible X range.
                            if (!resamplingParams.IsSortedData)
                            {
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
                    }


                    switch (resamplingMode)
                    {
                        case ResamplingMode.MinMax:
                            this.ResampleMinAndMax(xValues, yValues, range, bufferSize, resamplingParams.IsCategoryData, pointSeries, false);
                            break;

                        case ResamplingMode.MinMaxWithUnevenSpacing:
                             this.ResampleUnevenInt(xValues, yValues, range, bufferSize, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                            break;

                        case ResamplingMode.Max:
                            this.ResampleMaxInt(xValues, yValues, range, bufferSize, resamplingParams.IsCategoryData, pointSeries);
                            break;

                        case ResamplingMode.MinOrMax:
                            this.ResampleMinAndMax(xValues, yValues, range, bufferSize, resamplingParams.IsCategoryData, pointSeries, true);
                            break;

                        case ResamplingMode.Min:
                            this.ResampleMinInt(xValues, yValues, range, bufferSize, resamplingParams.IsCategoryData, pointSeries);
                            break;

                        case ResamplingMode.Mid:
                            this.ResampleMidInt(xValues, yValues, range, bufferSize, resamplingParams.IsCategoryData, pointSeries);
                            break;

                        case ResamplingMode.None:
                            // An explicit None mode always passes false for the category flag,
                            // unlike the non-resampling path above.
                            this.ResampleNone(xValues, yValues, range, false, pointSeries);
                            break;
                    }
                }
            }

            /// <summary> 
            ///     Outputs the maximum point of each group of points. Client code should never call this method directly 
            /// </summary>
            /// <param name="xValues">The x values of the original data</param> 
            /// <param name="yValues">The y values of the original data</param> 
            /// <param name="indexRange">The point range in the original data that should be sampled</param> 
            /// <param name="viewportWidth">The width of the viewport in pixels</param> 
            /// <param name="isCategoryData">If true, the point index is output as the x value</param>
            /// <param name="pointSeries">An output list of points that will contain the result of resampling</param>
            private void ResampleMaxInt(IList<uint> xValues, IList<int> yValues, IndexRange indexRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Here intervalCount is the number of points per interval, and intervalSize is the
                // number of intervals. For example, 6000 points with a viewport of 300 give
                // intervals of 10 and 600 output points.
                var index = indexRange.Min;

                // Get the count of points within the specified interval and calculate the number of intervals.
                int length = indexRange.Max - index + 1;
                int bufferSize = 2 * viewportWidth;
                int intervalCount = length / bufferSize;
                int intervalSize = length / intervalCount;

                // Ensure required capacity.
                pointSeries.Capacity = intervalSize;

                // maxValue is reset after each interval, so the first point of each interval
                // always becomes that interval's maximum.
                double maxValue = double.MinValue;
                int remainingCount = 0;
                int groupIndex = -1;

                int[] int32YValues = yValues.ToUncheckedList();
                for (; index <= indexRange.Max; ++index)
                {
                    double yValue = int32YValues[index];
                    // Using >= means that when values tie, the later index is reported as the
                    // maximum.
                    if (yValue >= maxValue)
                    {
                        groupIndex = index;
                        maxValue = yValue;
                    }

                    // Output is written only when an interval is full. A trailing partial interval
                    // produces no point.
                    if (++remainingCount == intervalCount)
                    {
                        // The X is taken from the interval's last point, while the index passed to
                        // AddPoint is that of the maximum.
                        double xValue = isCategoryData ? index : ConvertXToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, groupIndex, xValue, maxValue);

                        maxValue = double.MinValue;
                        remainingCount = 0;
                    }
                }
            }

            /// <summary>
            ///     Outputs the minimum point of each group of points. Client code should never call this method directly.
            /// </summary>
            /// <param name="xValues">The x values of the original data</param>
            /// <param name="yValues">The y values of the original data</param>
            /// <param name="pointRange">The range of points in the source x, y values to sample</param>
            /// <param name="bufferSize">The number of points in the resampling window. If maximum resampling is desired use 2</param> 
            /// <param name="isCategoryData">If true, the point index is output as the x value</param>
            /// <param name="pointSeries">An output list of points that will contain the result of resampling</param>
            private void ResampleMinInt(IList<uint> xValues, IList<int> yValues, IndexRange pointRange, int bufferSize, bool isCategoryData, IPointSeries pointSeries)
            {
                var index = pointRange.Min;
                var inputCount = pointRange.Max - index + 1;
                int bucketCount = 2 * bufferSize;
                // pointsPerBucket is the number of points per group, and outputCount is the number of
                // groups.
                int pointsPerBucket = inputCount / bucketCount;
                int outputCount = inputCount / pointsPerBucket;

                pointSeries.Capacity = outputCount;

                double minValue = double.MaxValue;
                int count = 0;
                int groupIndex = -1;

                int[] yValuesArray = yValues.ToUncheckedList();
                for (; index <= pointRange.Max; ++index)
                {
                    double yValue = yValuesArray[index];
                    // Using <= means that when values tie, the later index becomes the minimum.
                    if (yValue <= minValue)
                    {
                        groupIndex = index;
                        minValue = yValue;
                    }
                    if (++count == pointsPerBucket)
                    {
                        // The X is taken from the group's last point, while the index passed to
                        // AddPoint is that of the minimum.
                        double value = isCategoryData ? index : ConvertXToDouble(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, groupIndex, value, minValue);
                        minValue = double.MaxValue;
                        count = 0;
                    }
                }
            }

            /// <summary>
            ///     Calculates the mid between minimum and maximum in each interval and plots one point. Client code should never call this method directly
            /// </summary>
            /// <param name="xValues">The x values of the original data</param>
            /// <param name="yValues">The y values of the original data</param>
            /// <param name="pointRange">The range of points in the source x, y values to sample</param>
            /// <param name="bufferSize">The number of points in the resampling window. If maximum resampling is desired use 2</param>
            /// <param name="isCategoryData">If true, the point index is output as the x value</param>
            /// <param name="pointSeries">An output list of points that will contain the result of resampling</param>
            private void ResampleMidInt(IList<uint> xValues, IList<int> yValues, IndexRange pointRange, int bufferSize, bool isCategoryData, IPointSeries pointSeries)
            {
                var index = pointRange.Min;
                var inputCount = pointRange.Max - index + 1;
                int bucketCount = 2 * bufferSize;
                // For example, 4000 points with bufferSize 200 give groups of 10 points and 400
                // output points.
                int pointsPerBucket = inputCount / bucketCount;
                int outputCount = inputCount / pointsPerBucket;

                pointSeries.Capacity = outputCount;

                double minValue = double.MaxValue;
                double maxValue = double.MinValue;
                int count = 0;

                int[] yArray = yValues.ToUncheckedList();
                for (; index <= pointRange.Max; ++index)
                {
                    double yValue = yArray[index];
                    minValue = minValue < yValue ? minValue : yValue;
                    maxValue = maxValue > yValue ? maxValue : yValue;

                    if (++count == pointsPerBucket)
                    {
                        double xValue = isCategoryData ? index : ConvertXToDouble(xValues[index]);
                        // The midpoint of min -3 and max 5 is 1. Integer Y values are widened to
                        // double first, so the sum cannot overflow int.
                        double yMid = 0.5 * (maxValue + minValue);
                        // Each point is placed at the group's last index and X.
                        PointSeriesExtensions.AddPoint(pointSeries, index, xValue, yMid);
                        minValue = double.MaxValue;
                        maxValue = double.MinValue;
                        count = 0;
                    }
                }
            }

            private IPointSeries ResampleUnevenInt(IList<uint> xValues, IList<int> yValues, IndexRange pointRange, int bufferSize, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double firstX;
                double lastX;
                // The X bounds come from the visible range unless it is absent or an IndexRange.
                // In that case they come from the first and last X in the point range.
                GetValueRange(xValues, pointRange, visibleRange, out firstX, out lastX);

                int xMax = pointRange.Max;
                int xMin = pointRange.Min;
                // This reserves room for a minimum and a maximum per pixel, plus one extra point.
                pointSeries.Capacity = bufferSize * 2 + 1;
                ResampleMinAndMaxImpl(xValues, yValues, pointSeries, xMin, xMax, firstX, lastX, bufferSize, isCategoryData);

                return pointSeries;
            }
        }
    }
}
