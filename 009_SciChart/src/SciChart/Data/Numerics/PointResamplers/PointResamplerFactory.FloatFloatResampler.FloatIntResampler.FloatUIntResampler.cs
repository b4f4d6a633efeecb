/*
 * Reduces a float-X series with float, int or uint Y values to fewer points, scaled to the
 * viewport width, by splitting the index range into buckets and keeping each bucket's extreme or
 * midpoint values. Each Execute clears the output series, checks whether resampling is needed at
 * all, resolves Auto into a concrete mode from the category, sorted and evenly-spaced flags, then
 * dispatches to one routine that appends points to the output. The unsafe ScanMinMax helpers walk
 * raw X and Y pointers forward from a start index, collecting the min and max Y and their indices
 * over one run of samples up to an X limit. Input lists are only read; results go into the
 * IPointSeries passed in.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;
    using Extensions;
    using Model;
    using SciChart.Core.Extensions;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region FloatFloatResampler

        private partial class FloatFloatResampler : PointResamplerBase<float, float>
        {
            #region PointResampler

            /// <summary>
            /// Scans forward from the given pointers while X stays at or below maxXValue and fewer
            /// than count samples are taken. It stops early at the first change between NaN and
            /// non-NaN Y, so each call covers one uniform run. It returns true when that run holds
            /// real numbers. Requires count &gt;= 1 and valid pointers, because the first X and Y
            /// are read before any check.
            /// </summary>
            private static unsafe bool ScanMinMaxFloatFloat(float* xValues, float* yValues, int index, int count, double maxXValue,
                        out double minYValue, out double maxYValue,
                        out int minIndex, out int maxIndex, out int actualValuesCount)
            {
                actualValuesCount = 0;
                // Both indices start at the first sample, so a run of one sample reports that
                // index as both min and max.
                maxIndex = minIndex = index;

                // The first sample seeds min and max; the loop then compares it with itself, which
                // keeps the seeded values.
                var xValue = ToDoubleFromXValue(*xValues);
                var yValue = ToDoubleFromYValue(*yValues);
                maxYValue = minYValue = yValue;

                // Records whether the run is NaN; it is fixed by the first sample and ends the run
                // when a later sample differs.
                var isNan = false;
                var hasMore = true;

                // If the first X already exceeds maxXValue the loop never runs, actualValuesCount
                // stays 0 and the seeded values are returned.
                while (xValue <= maxXValue && hasMore)
                {
                    var dataIsNan = double.IsNaN(yValue);

                    if (actualValuesCount == 0)
                    {
                        // In a NaN run every comparison below is false, so min and max stay at the
                        // first NaN value and its index.
                        isNan = dataIsNan;
                    }
                    else if (isNan != dataIsNan)
                    {
                        // Leaves the pointers and index on the first sample of the next run, which
                        // is not counted in actualValuesCount.
                        break;
                    }

                    // Using <= (and >= below) makes later equal values win: for Y = 3, 1, 1
                    // starting at index 0, minIndex ends at 2.
                    if (yValue <= minYValue)
                    {
                        minIndex = index;
                        minYValue = yValue;
                    }

                    if (yValue >= maxYValue)
                    {
                        maxIndex = index;
                        maxYValue = yValue;
                    }

                    index++;
                    actualValuesCount++;
                    // Example: count = 3 reads three samples and never moves the pointers past the
                    // third, so memory after the last counted sample is not read.
                    hasMore = actualValuesCount < count;

                    if (hasMore)
                    {
                        xValue = ToDoubleFromXValue(*++xValues);
                        yValue = ToDoubleFromYValue(*++yValues);
                    }
                }

                // A true result means the counted samples are real numbers; false means they were
                // all NaN.
                return !isNan;
            }

            /// <summary>
            /// Widening float to double is exact, so the X and Y comparisons above lose nothing.
            /// </summary>
            private static double ToDoubleFromXValue(float xValue)
            {
                return xValue;
            }

            private static double ToDoubleFromYValue(float yValue)
            {
                return yValue;
            }

            #endregion
        }

        #endregion FloatFloatResampler

        #region FloatIntResampler

        private partial class FloatIntResampler : PointResamplerBase<float, int>
        {
            #region PointResampler

            public sealed override void Execute(IList<float> xValues, IList<int> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                var xValuesList = (IList<float>)xValues;
                var yValuesList = (IList<int>)yValues;
                var isCategoryData = resamplingParams.IsCategoryData;

                // The output is cleared before any branch, so it ends up holding only this call's
                // points; a mode without a case below adds nothing and leaves it empty.
                pointSeries.Clear(false);

                // When no resampling is needed, the range is handed to DoBasicResample together
                // with the category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    DoBasicResample(xValuesList, yValuesList, pointRange, isCategoryData, pointSeries);
                    return;
                }

                //Compute resampling mode for Auto
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data always resolves to MinMax; otherwise unsorted data resolves to
                    // None, evenly spaced sorted data to MinMax and unevenly spaced sorted data to
                    // MinMaxWithUnevenSpacing.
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

                // MinMax and MinOrMax share DoMinMaxResample and differ only in its last flag.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        DoMinMaxResample(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        DoMinMaxResample(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        DoBasicResample(xValuesList, yValuesList, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Keeps one point per bucket: the largest Y in it, its index, and the X of the
            /// bucket's last sample.
            /// </summary>
            private void ResampleMax(IList<float> xValuesIn, IList<int> yValuesIn, IndexRange range, int width, bool isCategoryData, IPointSeries pointSeriesOut)
            {
                var yValues = yValuesIn.ToUncheckedList();

                var maxIndex = range.Max;
                var minIndex = range.Min;

                // dataLen / (2 * width) is the number of samples per bucket. Example: range
                // 0..9999 and width 500 give dataLen 10000, bucketSize 1000 and 10 samples per
                // bucket, so outputCount is 1000 points.
                var dataLen = maxIndex - minIndex + 1;
                var bucketSize = 2 * width;
                var bucketCount = dataLen / bucketSize;
                // Divides by the per-bucket sample count, so that count must be at least 1,
                // meaning dataLen must be at least 2 * width.
                var outputCount = dataLen / bucketCount;
                pointSeriesOut.Capacity = outputCount;

                var candidateIndex = -1;
                var max = double.MinValue;
                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    // Find extremies within current bucket.
                    double yValue = yValues[i];
                    // Starting from double.MinValue, the first sample of each bucket always
                    // becomes the candidate; <= lets a later equal value take over.
                    if (max <= yValue)
                    {
                        candidateIndex = i;
                        max = yValue;
                    }

                    // Samples after the last full bucket produce no point: with dataLen 10005 and
                    // 10 per bucket, the final 5 are not emitted.
                    if (++j >= bucketCount)
                    {
                        // For category data the X is the sample index itself; otherwise it is the
                        // stored X of the bucket's last sample.
                        var x = isCategoryData ? i : ToDoubleFromFloatValue(xValuesIn[i]);

                        PointSeriesExtensions.AddPoint(pointSeriesOut, candidateIndex, x, max);
                        // Resetting to double.MinValue makes the next bucket's first sample
                        // replace the candidate left over from this bucket.
                        max = double.MinValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Mirror of ResampleMax: the same bucket arithmetic, keeping the smallest Y, with
            /// &gt;= so a later equal value wins.
            /// </summary>
            private void ResampleMin(IList<float> xValuesIn, IList<int> yValuesIn, IndexRange range, 
                int width, bool isCategoryData, IPointSeries pointSeriesOut)
            {
                var yValues = yValuesIn.ToUncheckedList();

                var maxIndex = range.Max;
                var minIndex = range.Min;

                var dataLen = maxIndex - minIndex + 1;
                var bucketSize = 2 * width;
                var bucketCount = dataLen / bucketSize;
                var outputCount = dataLen / bucketCount;
                pointSeriesOut.Capacity = outputCount;

                var candidateIndex = -1;
                var min = double.MaxValue;
                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    // Find extremies within current bucket.
                    double yValue = yValues[i];
                    if (min >= yValue)
                    {
                        min = yValue;
                        candidateIndex = i;
                    }

                    // Emits after every full bucket of samples; as in ResampleMax, a trailing
                    // partial bucket is dropped.
                    if (++j >= bucketCount)
                    {
                        var x = isCategoryData ? i : ToDoubleFromFloatValue(xValuesIn[i]);

                        PointSeriesExtensions.AddPoint(pointSeriesOut, candidateIndex, x, min);
                        min = double.MaxValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Keeps one point per bucket, placed at the bucket's last index and X, with Y halfway
            /// between the bucket's min and max.
            /// </summary>
            private void ResampleMid(IList<float> xValuesIn, IList<int> yValuesIn, IndexRange range,
                int width, bool isCategoryData, IPointSeries pointSeriesOut)
            {
                var yValues = yValuesIn.ToUncheckedList();

                var maxIndex = range.Max;
                var minIndex = range.Min;

                var dataLen = maxIndex - minIndex + 1;
                var bucketSize = 2 * width;
                var bucketCount = dataLen / bucketSize;
                var outputCount = dataLen / bucketCount;
                pointSeriesOut.Capacity = outputCount;

                // Both bounds start at the opposite extremes, so the first sample of a bucket sets
                // both.
                var min = double.MaxValue;
                var max = double.MinValue;
                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    // Find extremies within current bucket.
                    double yValue = yValues[i];
                    if (min >= yValue)
                    {
                        min = yValue;
                    }
                    if (max <= yValue)
                    {
                        max = yValue;
                    }

                    if (++j >= bucketCount)
                    {
                        var x = isCategoryData ? i : ToDoubleFromFloatValue(xValuesIn[i]);

                        // Example: a bucket with Y values 2, 8, 5 gives min 2 and max 8, so it
                        // emits 0.5 * (8 + 2) = 5.0 at the bucket's last index.
                        PointSeriesExtensions.AddPoint(pointSeriesOut, i, x, 0.5 * (max + min));
                        min = double.MaxValue;
                        max = double.MinValue;
                        j = 0;
                    }
                }
            }

            /// <summary>
            /// Works out the X window to cover, sizes the output, and lets
            /// DoMinMaxResampleWithUnevenSpacing fill it. Execute ignores the returned series,
            /// which is the same object passed in.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<float> xValuesIn, IList<int> yValuesIn, IndexRange range, int width, bool isCategoryData, IRange visibleRange, IPointSeries pointSeriesOut)
            {
                double minX, maxX;

                // The X bounds come from the data or the visible range; see GetViewportRange.
                GetViewportRange(xValuesIn, range, visibleRange, out minX, out maxX);

                var maxIndex = range.Max;
                var minIndex = range.Min;

                // Reserves 2 * width + 1 points, for example 1001 for a width of 500.
                var outputCount = width * 2 + 1;
                pointSeriesOut.Capacity = outputCount;

                DoMinMaxResampleWithUnevenSpacing(xValuesIn, yValuesIn, pointSeriesOut, minIndex, maxIndex, minX, maxX,
                    width, isCategoryData);

                return pointSeriesOut;
            }

            /// <summary>
            /// Starts with the X values at the ends of the index range, then replaces them with the
            /// visible range bounds when a non-index visible range is given.
            /// </summary>
            private void GetViewportRange(IList<float> xValuesIn, IndexRange range, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ToDoubleFromFloatValue(xValuesIn[range.Min]);
                maxX = ToDoubleFromFloatValue(xValuesIn[range.Max]);

                // A null visible range or an IndexRange leaves the X values taken from the data in
                // place.
                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }

                minX = visibleRange.Min.ToDouble();
                maxX = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Same scan as ScanMinMaxFloatFloat over int Y values. Int Y values are never NaN, so
            /// after conversion each run ends only at maxXValue or count, and the result is true.
            /// </summary>
            private static unsafe bool ScanMinMaxFloatInt(float* xValues, int* yValues, int index, int count, double maxXValue,
                        out double minYValue, out double maxYValue,
                        out int minIndex, out int maxIndex, out int actualValuesCount)
            {
                actualValuesCount = 0;
                maxIndex = minIndex = index;

                var xValue = ToDoubleFromFloatValue(*xValues);
                var yValue = ToDoubleFromIntValue(*yValues);
                maxYValue = minYValue = yValue;

                var isNan = false;
                var hasMore = true;

                while (xValue <= maxXValue && hasMore)
                {
                    var dataIsNan = double.IsNaN(yValue);

                    if (actualValuesCount == 0)
                    {
                        isNan = dataIsNan;
                    }
                    else if (isNan != dataIsNan)
                    {
                        break;
                    }

                    if (yValue <= minYValue)
                    {
                        minIndex = index;
                        minYValue = yValue;
                    }

                    if (yValue >= maxYValue)
                    {
                        maxIndex = index;
                        maxYValue = yValue;
                    }

                    index++;
                    actualValuesCount++;
                    hasMore = actualValuesCount < count;

                    if (hasMore)
                    {
                        xValue = ToDoubleFromFloatValue(*++xValues);
                        yValue = ToDoubleFromIntValue(*++yValues);
                    }
                }

                return !isNan;
            }

            private static double ToDoubleFromFloatValue(float floatValue)
            {
                return floatValue;
            }

            /// <summary>
            /// Every int fits exactly in a double, so the conversion loses no precision.
            /// </summary>
            private static double ToDoubleFromIntValue(int intValue)
            {
                return intValue;
            }

            #endregion
        }

        #endregion FloatIntResampler

        #region FloatUIntResampler

        private partial class FloatUIntResampler : PointResamplerBase<float, uint>
        {
            #region PointResampler

            /// <summary>
            /// Same flow as the int version: clear, test ShouldResample, resolve Auto, then
            /// dispatch. The uneven, Max, Min and Mid modes go to uint-specific helpers; MinMax,
            /// MinOrMax and None use the shared ones.
            /// </summary>
            public sealed override void Execute(IList<float> xValues, IList<uint> yValues,
                ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                var xValuesList = (IList<float>)xValues;
                var yValuesList = (IList<uint>)yValues;
                var isCategoryData = resamplingParams.IsCategoryData;

                // Cleared first, so any branch that returns early, or a mode with no case, leaves
                // the series empty.
                pointSeries.Clear(false);

                // Same gate as the int version: when no resampling is needed, the range goes to
                // DoBasicResample with the category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    DoBasicResample(xValuesList, yValuesList, pointRange, isCategoryData, pointSeries);
                    return;
                }

                //Compute resampling mode for Auto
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
                        DoMinMaxResample(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // The uneven-spacing mode receives the visible range, which the other
                        // modes do not.
                        ResampleWithViewport(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxUInt(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        DoMinMaxResample(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinUInt(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidUInt(xValuesList, yValuesList, pointRange, viewportWidth, isCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        DoBasicResample(xValuesList, yValuesList, pointRange, false, pointSeries);
                        break;
                }
            }
            #endregion
        }

        #endregion
    }
}
