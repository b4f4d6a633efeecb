namespace SciChart.Data.Numerics.PointResamplers
{
    using System;
    using Core.Extensions;
    using Extensions;
    using Model;

    /// <summary>
    /// Defines a factory class for creating <see cref="IPointResampler{TX,TY}" /> instances based on the <see cref="Type"/>
    /// of X and Y values
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UshortDoubleResampler : PointResamplerBase<ushort, double>
        {
            /// <summary>
            /// Called to execute the actual resampling and fill the contents of the <see cref="IPointSeries{TX,TY}" />
            /// </summary>
            /// <param name="xValues"> The array of X-Values </param>
            /// <param name="yValues"> The array of Y-Values </param>
            /// <param name="pointRange"> The min and max indexes. This tell me the sections that need resampling </param>
            /// <param name="viewportWidth"> The Viewport with in **pixels**. This dictates the target size of the <see cref="IPointSeries{TX,TY}" /> </param>
            /// <param name="isCategoryData"> If true then the XValues passed represents a category series i.e. a BarSeries </param>
            /// <param name="visibleRange"> The visible range of the <see cref="IPointSeries{TX,TY}" />. The point resampler will only iterate
            /// this range. This may be null, in which case the point resampler should iterate all the data to find min and
            /// max points </param>
            /// <param name="pointSeries"> A reference to the output <see cref="IPointSeries{TX,TY}" />. If this is not null then the resampler will add X,Y points to this instead of creating
            /// creating a new point series </param>
            /// <returns>
            /// The output X,Y values after resampling. Should match the inputs, with the same length etc
            /// </returns>        
            private SciChart.Data.Model.IPointSeries ResampleDoubleValues(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<double> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IRange visibleRange, SciChart.Data.Model.IPointSeries pointSeries)
            {
                // With a null or index-based visible range the X limits come from the data at the
                // ends of pointRange; otherwise the visible range's own limits are used, so they
                // may lie outside the data.
                this.GetRangeBounds(xValues, pointRange, visibleRange, out double minX, out double maxX);
                var minIndex = pointRange.Min;
                var maxIndex = pointRange.Max;
                // Room for one min and one max point per pixel plus one extra. For example, a
                // width of 800 gives a capacity of 1601.
                var capacity = 2 * viewportWidth + 1;

                pointSeries.Capacity = capacity;
                FillMinMaxUnevenSpacing(xValues, yValues, pointSeries, minIndex, maxIndex, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }
            private void GetRangeBounds(System.Collections.Generic.IList<ushort> xValues, SciChart.Data.Model.IndexRange pointRange, SciChart.Data.Model.IRange visibleRange, out double minX, out double maxX)
            {
                // Start from the X values at the ends of the index range
                double firstX = ConvertXToDouble(xValues[pointRange.Min]);
                double lastX = ConvertXToDouble(xValues[pointRange.Max]);

                // An IndexRange holds indices, not X values, so it cannot bound X. It is treated
                // like a missing range.
                if (visibleRange == null || visibleRange is SciChart.Data.Model.IndexRange)
                {
                    minX = firstX;
                    maxX = lastX;
                }
                else
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }
            /// <summary>
            /// Find unsafe min and max indices
            /// </summary>        
            private unsafe static bool ScanMinMax(ushort* xPointer, double* yPointer, int index, int count, double maxX, out double minY, out double maxY, out int minIndex, out int maxIndex, out int scanned)
            {
                // Starting this value at 0 signifies that we haven't encountered any data at all so far
                scanned = 0;
                maxIndex = minIndex = index;
                var xValue = ConvertXToDouble(*xPointer);
                var yValue = ConvertYDoubleToDouble(*yPointer);
                maxY = minY = yValue;

                // Set from the first scanned point. Every later point must share its NaN state or
                // the scan ends there.
                var wasNaN = false; // NaN state of the first datapoint
                var canContinue = true;

                while (xValue <= maxX && canContinue)
                {
                    var isNaN = double.IsNaN(yValue); // NaN detector at current datapoint

                    // Sentinel checks
                    // If sentinel is zero this is the first iteration
                    if (scanned == 0)
                    {
                        wasNaN = isNaN;
                    }
                    else if (wasNaN != isNaN)
                    {
                        // The point that broke the run is not counted, so the caller can start its
                        // next scan at index + scanned.
                        return !wasNaN;
                    }

                    // The <= and >= tests let a later equal value replace the stored one, so ties
                    // keep the last index. With a NaN run these comparisons are false, and the
                    // indices stay at the run's first point.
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

                    // Step index forwards
                    index++;
                    scanned = scanned + 1;
                    // The pointers are advanced only after this check, so no more than count
                    // elements are ever read.
                    canContinue = scanned < count;
                    if (!canContinue)
                    {
                        break;
                    }

                    xPointer = xPointer + 1;
                    yPointer = yPointer + 1;
                    xValue = ConvertXToDouble(*xPointer);
                    yValue = ConvertYDoubleToDouble(*yPointer);
                }

                return !wasNaN;
            }
            private static double ConvertXToDouble(ushort xValue)
            {
                return xValue;
            }
            private static double ConvertYDoubleToDouble(double yValue)
            {
                return (double)yValue;
            }
        }

        private partial class UshortFloatResampler : PointResamplerBase<ushort, float>
        {
            /// <summary>
            ///             Called to execute the actual resampling and fill the contents of the <see cref="T:SciChart.Data.Model.IPointSeries`2" />
            ///             </summary>
            ///             <param name="xValues"> The array of X-Values </param>
            ///             <param name="yValues"> The array of Y-Values </param>
            ///             <param name="resamplingParams"></param>
            ///             <param name="resamplingMode"></param>
            ///             <param name="pointSeries"> A reference to the output <see cref="T:SciChart.Data.Model.IPointSeries`2" />. If this is not null then the resampler will add X,Y points to this instead of creating
            ///             creating a new point series </param>
            public sealed override void Execute(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, SciChart.Data.Model.IPointSeries pointSeries)
            {
                SciChart.Data.Model.IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                // The series is emptied first because both the copy path and the resampling paths
                // append to it.
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyWithoutResampling(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto picks a mode: category data uses MinMax, unsorted data is copied as is,
                // evenly spaced sorted data uses MinMax, and other sorted data uses the
                // uneven-spacing variant.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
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

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax goes through the MinMax routine with its last flag set to true.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        CopyWithoutResampling(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            private void ResampleMax(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<float> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;
                double sample = 0;
                double xValue;
                // Each bucket holds resampleCount consecutive points, which gives about two
                // buckets per pixel. For example, 10000 points at a width of 500 give a factor of
                // 1000, 10 points per bucket and a capacity of 1000.
                int resampleFactor = 2 * viewportWidth;
                var resampleCount = (maxIndex - minIndex + 1) / resampleFactor;

                var dataLength = (maxIndex - minIndex + 1) / resampleCount;

                // Extremely IMPORTANT: Max size on pointSeries must be finite
                pointSeries.Capacity = dataLength;

                var yArr = yValues.ToUncheckedList();
                var resamplePointCount = 0;
                int resamplePointIndex = -1;
                var maxSample = double.MinValue;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    sample = yArr[i];
                    // A negated test, so an equal sample moves the index to the later point. A NaN
                    // sample also replaces the maximum, because every comparison with NaN is
                    // false.
                    if (!(maxSample > sample))
                    {
                        resamplePointIndex = i;
                        maxSample = sample;
                    }

                    // Only full buckets emit a point. Points after the last full bucket add
                    // nothing.
                    resamplePointCount++;

                    // Take the point whose resample buckets are full
                    if (resamplePointCount >= resampleCount)
                    {
                        // The X used is that of the bucket's last point, either the data X or the
                        // raw index for category data. The index stored is that of the maximum.
                        xValue = isCategoryData ? i : ConvertXUshortToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, resamplePointIndex, xValue, maxSample);
                        // Only the value is reset. The index is overwritten by the first sample of
                        // the next bucket, since any number beats double.MinValue.
                        maxSample = double.MinValue;
                        resamplePointCount = 0;
                    }
                }
            }

            private void ResampleMin(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<float> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;
                double sample = 0;
                double xValue;
                // The bucket size is the same as in ResampleMax: points in range divided by twice
                // the viewport width.
                int resampleFactor = 2 * viewportWidth;
                var resampleCount = (maxIndex - minIndex + 1) / resampleFactor;

                var dataLength = (maxIndex - minIndex + 1) / resampleCount;

                // Extremely IMPORTANT: Max size on pointSeries must be finite
                pointSeries.Capacity = dataLength;

                var yArr = yValues.ToUncheckedList();
                var resamplePointCount = 0;
                int resamplePointIndex = -1;
                var minSample = double.MaxValue;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    sample = yArr[i];
                    // A negated test, so ties and NaN samples take the later point, mirroring
                    // ResampleMax.
                    if (!(minSample < sample))
                    {
                        minSample = sample;
                        resamplePointIndex = i;
                    }

                    resamplePointCount++;

                    // Take the point whose resample buckets are full
                    if (resamplePointCount >= resampleCount)
                    {
                        // The X comes from the bucket's last point and the index from its minimum.
                        xValue = isCategoryData ? i : ConvertXUshortToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, resamplePointIndex, xValue, minSample);
                        minSample = double.MaxValue;
                        resamplePointCount = 0;
                    }
                }
            }

            private void ResampleMid(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<float> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IPointSeries pointSeries)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;
                double sample = 0;
                double xValue;
                int resampleFactor = 2 * viewportWidth;
                var resampleCount = (maxIndex - minIndex + 1) / resampleFactor;

                var dataLength = (maxIndex - minIndex + 1) / resampleCount;

                // Extremely IMPORTANT: Max size on pointSeries must be finite
                pointSeries.Capacity = dataLength;

                var yArr = yValues.ToUncheckedList();
                var resamplePointCount = 0;
                var minSample = double.MaxValue;
                var maxSample = double.MinValue;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    sample = yArr[i];

                    // Minimum and maximum are tracked together so that each bucket reports their
                    // midpoint.
                    minSample = (minSample < sample) ? minSample : sample;
                    maxSample = (maxSample > sample) ? maxSample : sample;

                    resamplePointCount++;

                    // Take the point whose resample buckets are full
                    if (resamplePointCount >= resampleCount)
                    {
                        xValue = isCategoryData ? i : ConvertXUshortToDouble(xValues[i]);
                        // The midpoint is not tied to any single sample, so the bucket's last
                        // index and X are used for it. For example, a bucket spanning 2 to 8 gives
                        // 5.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, 0.5 * (maxSample + minSample));
                        minSample = double.MaxValue;
                        maxSample = double.MinValue;
                        resamplePointCount = 0;
                    }
                }
            }

            private SciChart.Data.Model.IPointSeries ResampleMinMaxUnevenSpacing(System.Collections.Generic.IList<ushort> xValues, System.Collections.Generic.IList<float> yValues, SciChart.Data.Model.IndexRange pointRange, int viewportWidth, bool isCategoryData, SciChart.Data.Model.IRange visibleRange, SciChart.Data.Model.IPointSeries pointSeries)
            {
                // The limits are taken the same way as in the double resampler. An IndexRange or
                // null visible range falls back to the data X at the ends of pointRange.
                this.GetFloatRangeBounds(xValues, pointRange, visibleRange, out double minX, out double maxX);
                var minIndex = pointRange.Min;
                var maxIndex = pointRange.Max;
                // Room for a min and a max point per pixel plus one extra point.
                var capacity = 2 * viewportWidth + 1;

                pointSeries.Capacity = capacity;
                this.FillMinMaxUnevenSpacing(xValues, yValues, pointSeries, minIndex, maxIndex, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }
            private void GetFloatRangeBounds(System.Collections.Generic.IList<ushort> xValues, SciChart.Data.Model.IndexRange pointRange, SciChart.Data.Model.IRange visibleRange, out double minX, out double maxX)
            {
                // Start from the X values at the ends of the index range
                double firstX = ConvertXUshortToDouble(xValues[pointRange.Min]);
                double lastX = ConvertXUshortToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is SciChart.Data.Model.IndexRange)
                {
                    minX = firstX;
                    maxX = lastX;
                }
                else
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Find unsafe min and max indices
            /// </summary>        
            private unsafe static bool ScanFloatMinMax(ushort* xPointer, float* yPointer, int index, int count, double maxX, out double minY, out double maxY, out int minIndex, out int maxIndex, out int scanned)
            {
                // Starting this value at 0 signifies that we haven't encountered any data at all so far
                scanned = 0;
                maxIndex = minIndex = index;
                var xValue = ConvertXUshortToDouble(*xPointer);
                var yValue = ConvertYFloatToDouble(*yPointer);
                maxY = minY = yValue;

                var wasNaN = false; // NaN state of the first datapoint
                var canContinue = true;

                // If the first X already exceeds maxX, the loop body never runs and scanned
                // remains 0.
                while (xValue <= maxX && canContinue)
                {
                    var isNaN = double.IsNaN(yValue); // NaN detector at current datapoint

                    // Sentinel checks
                    // If sentinel is zero this is the first iteration
                    if (scanned == 0)
                    {
                        wasNaN = isNaN;
                    }
                    else if (wasNaN != isNaN)
                    {
                        // The point that ends the run is left unscanned so the next run starts
                        // with it.
                        return !wasNaN;
                    }

                    // Ties move the index to the later point. Inside a NaN run both indices stay
                    // at the start.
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

                    // Step index forwards
                    index++;
                    scanned = scanned + 1;
                    // The pointers are stepped only while points remain, so reads stay within
                    // count elements.
                    canContinue = scanned < count;
                    if (!canContinue)
                    {
                        break;
                    }

                    xPointer = xPointer + 1;
                    yPointer = yPointer + 1;
                    xValue = ConvertXUshortToDouble(*xPointer);
                    yValue = ConvertYFloatToDouble(*yPointer);
                }

                return !wasNaN;
            }
            private static double ConvertXUshortToDouble(ushort xValue)
            {
                // Every ushort value fits exactly in a double, so no precision is lost.
                return xValue;
            }
            private static double ConvertYFloatToDouble(float yValue)
            {
                // Widening a float to double is exact.
                return yValue;
            }
        }
    }
}
