/*
 * Reduces a range of points with int X values and double or float Y values to about two output
 * points per pixel of plot width, writing them into an IPointSeries. For float Y, Execute clears
 * the series and copies the points unchanged when resampling isn't called for. Otherwise it turns
 * Auto into a concrete mode from the category, sorted and evenly spaced flags, then dispatches to
 * a min/max, min, max or mid routine. The max, min and mid routines share one scheme: fixed-size
 * buckets of consecutive indices, with one output point for each full bucket. The double class
 * also holds helpers for range-bounded resampling: X bounds from the visible range, and a pointer
 * scan that gathers min and max over a run of values that are either all finite or all NaN.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using SciChart.Core.Extensions;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Int32 Resampler Implementation (Internal Use)
        private partial class IntDoubleResampler : PointResamplerBase<int, double>
        {
            /// <summary>
            /// A simple, fast max resampler, which pushes one output point per bucket.
            /// Assumes sorted data.
            /// </summary>
            private void ResampleMaxDouble(IList<int> xValues, IList<double> yValues, IndexRange xyIndexRange, int plotWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = xyIndexRange.Max;
                int minIndex = xyIndexRange.Min;
                int pointCount = maxIndex - minIndex + 1;

                // Two buckets per pixel: with 1000 points and plotWidth 100, interval is 200,
                // count (samples per bucket) is 5 and capacity is 1000 / 5 = 200 output points.
                int interval = 2 * plotWidth;
                int count = pointCount/interval;
                int capacity = pointCount/count;

                pointSeries.Capacity = capacity; // Preallocate

                // Starting at double.MinValue lets the first sample of each bucket replace it,
                // unless that sample is negative infinity.
                double max = double.MinValue;
                int indexOfMax = -1;

                var yArray = yValues.ToUncheckedList();

                int indexInRegion = 0;
                // Indices run from minIndex to maxIndex inclusive; with 1003 points and count 5,
                // the last 3 points never complete a bucket and emit nothing.
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double current = yArray[i];
                    // The negated test also accepts equal values, so ties move indexOfMax to the
                    // later index, and it accepts NaN; once max is NaN, the next sample replaces
                    // it because every comparison with NaN is false.
                    if (!(max > current))
                    {
                        indexOfMax = i;
                        max = current;
                    }

                    // A bucket closes after count samples; the emitted point takes its X from the
                    // bucket's last index but its index and Y from the maximum.
                    if (++indexInRegion >= count)
                    {
                        // Category data uses the index itself as X.
                        double xValue = isCategoryData ? i : IntToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, indexOfMax, xValue, max);

                        // Only max is reset; indexOfMax keeps its old value until the next
                        // bucket's first sample overwrites it.
                        max = double.MinValue;
                        indexInRegion = 0;
                    }
                }
            }

            /// <summary>
            /// A simple, fast min resampler, which pushes one output point per bucket.
            /// Assumes sorted data
            /// </summary>
            private void ResampleMinDouble(IList<int> xValues, IList<double> yValues, IndexRange xyIndexRange, int plotWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = xyIndexRange.Max;
                int minIndex = xyIndexRange.Min;
                int pointCount = maxIndex - minIndex + 1;

                int interval = 2 * plotWidth;
                int count = pointCount/interval;
                int capacity = pointCount/count;

                pointSeries.Capacity = capacity; // Preallocate

                double min = double.MaxValue;
                int indexOfMin = -1;

                var yArray = yValues.ToUncheckedList();

                int indexInRegion = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double current = yArray[i];
                    // Mirror of the max test: ties move to the later index, and a NaN is taken and
                    // then replaced by the next sample.
                    if (!(min < current))
                    {
                        min = current;
                        indexOfMin = i;
                    }

                    if (++indexInRegion >= count)
                    {
                        double xValue = isCategoryData ? i : IntToDouble(xValues[i]);
                        // Same X rule as the max resampler: X from the bucket's last index, index
                        // and Y from the minimum.
                        PointSeriesExtensions.AddPoint(pointSeries, indexOfMin, xValue, min);

                        min = double.MaxValue;
                        indexInRegion = 0;
                    }
                }
            }

            /// <summary>
            /// A simple, fast mid resampler, which pushes one output point per bucket
            /// Assumes sorted data
            /// </summary>
            private void ResampleMidDouble(IList<int> xValues, IList<double> yValues, IndexRange xyIndexRange, int plotWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = xyIndexRange.Max;
                int minIndex = xyIndexRange.Min;
                int pointCount = maxIndex - minIndex + 1;

                int interval = 2 * plotWidth;
                int count = pointCount/interval;
                int capacity = pointCount/count;

                pointSeries.Capacity = capacity; // Preallocate

                double min = double.MaxValue;
                double max = double.MinValue;

                var yArray = yValues.ToUncheckedList();

                int indexInRegion = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double item = yArray[i];

                    // A NaN item becomes both min and max here, and the next item replaces it
                    // because comparisons with NaN are false.
                    double localMin = (min < item) ? min : item;
                    double localMax = max > item ? max : item;

                    min = localMin;
                    max = localMax;

                    if (++indexInRegion >= count)
                    {
                        double xValue = isCategoryData ? i : IntToDouble(xValues[i]);
                        // Emits the midpoint of the bucket's Y range at the bucket's last index;
                        // values 2, 8, 5 give (8 + 2) * 0.5 = 5.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, (max + min)*0.5);

                        // Both extremes reset so each bucket's midpoint depends only on its own
                        // samples.
                        min = double.MaxValue;
                        max = double.MinValue;
                        indexInRegion = 0;
                    }
                }
            }

            /// <summary>
            /// Works out X bounds, preallocates room for two points per pixel plus one (201 for
            /// plotWidth 100), and hands the index range and bounds to ResampleBuckets, returning
            /// the same series it was given.
            /// </summary>
            private IPointSeries ResampleWithRange(IList<int> xValues, IList<double> yValues, IndexRange xyIndexRange, int plotWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin, xMax;
                GetXBounds(xValues, xyIndexRange, visibleRange, out xMin, out xMax);

                int maxIndex = xyIndexRange.Max;
                int minIndex = xyIndexRange.Min;
                int capacity = plotWidth * 2 + 1;

                pointSeries.Capacity = capacity; // Preallocate

                ResampleBuckets(xValues, yValues, pointSeries, minIndex, maxIndex, xMin, xMax, plotWidth, isCategoryData);

                return pointSeries;
            }

            private void GetXBounds(IList<int> xValues, IndexRange xyIndexRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // Defaults to the X values at both ends of the index range.
                xMin = IntToDouble(xValues[xyIndexRange.Min]);
                xMax = IntToDouble(xValues[xyIndexRange.Max]);

                // An IndexRange holds indices rather than X values, so a null or IndexRange
                // visible range keeps the data-based bounds; any other range replaces them with
                // its Min and Max as doubles.
                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }

                xMin = visibleRange.Min.ToDouble();
                xMax = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Walks paired X and Y pointers from position index, collecting min and max Y and
            /// their indices until X passes xLimit, count samples are used, or the run switches
            /// between NaN and finite values.
            /// </summary>
            private static unsafe bool ScanFiniteBounds(int* xPtr, double* yPtr, int index, int count, double xLimit,
                out double minY, out double maxY, out int indexOfMin, out int indexOfMax, out int processedCount)
            {
                processedCount = 0;
                indexOfMax = index;
                indexOfMin = index;

                // The first pair is read before the loop, so count must be at least one; both
                // bounds are seeded with that Y. If this X already exceeds xLimit, processedCount
                // stays 0 and the method returns true.
                double x = IntToDouble(*xPtr);
                double y = AsDouble(*yPtr);

                maxY = y;
                minY = y;

                bool isNaNRun = false;
                bool hasMore = true;

                while (x <= xLimit && hasMore)
                {
                    bool isNaN = double.IsNaN(y);
                    // The first sample fixes whether this run is NaN or finite; the scan stops at
                    // the first sample of the other kind and leaves it for the next call.
                    if (processedCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // The <= and >= tests move the indices to the later of equal values; in a NaN
                    // run both tests fail, so the indices stay at the start.
                    if (y <= minY)
                    {
                        indexOfMin = index;
                        minY = y;
                    }

                    if (y >= maxY)
                    {
                        indexOfMax = index;
                        maxY = y;
                    }

                    index++;
                    processedCount++;

                    // The next pair is read only while fewer than count samples are processed, so
                    // the pointers never step past count elements.
                    hasMore = processedCount < count;
                    if (hasMore)
                    {
                        x = IntToDouble(*(++xPtr));
                        y = AsDouble(*(++yPtr));
                    }
                }

                // True means the run was finite. Example: Y values 3, 1, 4, NaN with every X
                // within the limit give processedCount 3, minY 1 at index + 1, maxY 4 at index +
                // 2, and true.
                return !isNaNRun;
            }

            /// <summary>
            /// Every int converts to double exactly.
            /// </summary>
            private static double IntToDouble(int value)
            {
                return value;
            }

            /// <summary>
            /// Identity conversion, since Y values here are already double.
            /// </summary>
            private static double AsDouble(double value)
            {
                return value;
            }
        }

        /// <summary>
        /// Executes the resampling algorithm on Int32 x, Single Y series
        /// </summary>
        [UsedImplicitly]
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
        private partial class IntFloatResampler : PointResamplerBase<int, float>
        {
            public override sealed void Execute(IList<int> xValues, IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode,
                IPointSeries pointSeries)
            {
                var xyIndexRange = resamplingParams.PointRange;
                var plotWidth = resamplingParams.ViewportWidth;

                // Clearing first means every path, including any mode the switch doesn't list,
                // starts from an empty series.
                pointSeries.Clear(false);

                // When ShouldResample declines, the range goes to DoNoResample and nothing else
                // runs.
                if (!PointResamplerBase.ShouldResample(resamplingMode, xyIndexRange, plotWidth))
                {
                    DoNoResample(xValues, yValues, xyIndexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category data and for sorted, evenly spaced data,
                // MinMaxWithUnevenSpacing for sorted but unevenly spaced data, and None for
                // unsorted data.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax; // always do a minmax here
                    }
                    else
                    {
                        resamplingMode = resamplingParams.IsSortedData
                            ? resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing
                            : ResamplingMode.None;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // MinMax and MinOrMax both go through DoMinMax and differ only in its last
                        // flag.
                        DoMinMax(xValues, yValues, xyIndexRange, plotWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only the uneven-spacing mode receives VisibleRange, which can bound X
                        // beyond the index range.
                        ResampleMinMax(xValues, yValues, xyIndexRange, plotWidth,
                            resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxFloat(xValues, yValues, xyIndexRange, plotWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        DoMinMax(xValues, yValues, xyIndexRange, plotWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinFloat(xValues, yValues, xyIndexRange, plotWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidFloat(xValues, yValues, xyIndexRange, plotWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    // Auto reaches None only for data that isn't category data, and this call
                    // passes false as the category flag.
                    case ResamplingMode.None:
                        DoNoResample(xValues, yValues, xyIndexRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// A simple, fast max resampler, which pushes one output point per bucket.
            /// Assumes sorted data.
            /// </summary>
            private void ResampleMaxFloat(IList<int> xValues, IList<float> yValues, IndexRange xyIndexRange, int plotWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                // Same bucketing as ResampleMaxDouble: 5000 points at plotWidth 250 give interval
                // 500, count 10 and capacity 500.
                int maxIndex = xyIndexRange.Max;
                int minIndex = xyIndexRange.Min;
                int pointCount = maxIndex - minIndex + 1;

                int interval = 2 * plotWidth;
                int count = pointCount/interval;
                int capacity = pointCount/count;

                pointSeries.Capacity = capacity; // Preallocate

                double max = double.MinValue;
                int indexOfMax = -1;

                var yArray = yValues.ToUncheckedList();

                int indexInRegion = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    // Widening float to double is exact; the negated test keeps ties on the later
                    // index and takes NaN, as in the double version.
                    double current = yArray[i];
                    if (!(max > current))
                    {
                        indexOfMax = i;
                        max = current;
                    }

                    if (++indexInRegion >= count)
                    {
                        // Non-category X goes through ConvertXToDouble; X comes from the bucket's
                        // last index, while index and Y come from the maximum.
                        double xValue = isCategoryData ? i : ConvertXToDouble(xValues[i]);
                        PointSeriesExtensions.AddPoint(pointSeries, indexOfMax, xValue, max);

                        // Only max resets here, so the next bucket's first sample overwrites the
                        // kept indexOfMax.
                        max = double.MinValue;
                        indexInRegion = 0;
                    }
                }
            }

            /// <summary>
            /// A simple, fast min resampler, which pushes one output point per bucket.
            /// Assumes sorted data
            /// </summary>
            private void ResampleMinFloat(IList<int> xValues, IList<float> yValues, IndexRange xyIndexRange, int plotWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = xyIndexRange.Max;
                int minIndex = xyIndexRange.Min;
                int pointCount = maxIndex - minIndex + 1;

                int interval = 2 * plotWidth;
                int count = pointCount/interval;
                int capacity = pointCount/count;

                pointSeries.Capacity = capacity; // Preallocate

                double min = double.MaxValue;
                int indexOfMin = -1;

                var yArray = yValues.ToUncheckedList();

                int indexInRegion = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    // Float widens to double; equal values and NaN are taken, so ties resolve to
                    // the later index.
                    double current = yArray[i];
                    if (!(min < current))
                    {
                        min = current;
                        indexOfMin = i;
                    }

                    if (++indexInRegion >= count)
                    {
                        double xValue = isCategoryData ? i : ConvertXToDouble(xValues[i]);
                        // X comes from the bucket's last index, while index and Y come from the
                        // minimum.
                        PointSeriesExtensions.AddPoint(pointSeries, indexOfMin, xValue, min);

                        min = double.MaxValue;
                        indexInRegion = 0;
                    }
                }
            }

            /// <summary>
            /// A simple, fast mid resampler, which pushes one output point per bucket
            /// Assumes sorted data
            /// </summary>
            private void ResampleMidFloat(IList<int> xValues, IList<float> yValues, IndexRange xyIndexRange, int plotWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int maxIndex = xyIndexRange.Max;
                int minIndex = xyIndexRange.Min;
                // Same bucket arithmetic as the other resamplers: 600 points at plotWidth 100 give
                // count 3 and capacity 200.
                int pointCount = maxIndex - minIndex + 1;

                int interval = 2 * plotWidth;
                int count = pointCount/interval;
                int capacity = pointCount/count;

                pointSeries.Capacity = capacity; // Preallocate

                var min = double.MaxValue;
                var max = double.MinValue;

                var yArray = yValues.ToUncheckedList();

                int indexInRegion = 0;
                for (int i = minIndex; i <= maxIndex; i++)
                {
                    double item = yArray[i];

                    // A NaN item becomes both extremes here, and the next item replaces it.
                    double localMin = (min < item) ? min : item;
                    double localMax = max > item ? max : item;

                    min = localMin;
                    max = localMax;

                    if (++indexInRegion >= count)
                    {
                        double xValue = isCategoryData ? i : ConvertXToDouble(xValues[i]);
                        // Emits the midpoint of the bucket's Y range at the bucket's last index
                        // and X; values -4, 6, 1 give (6 + -4) * 0.5 = 1.
                        PointSeriesExtensions.AddPoint(pointSeries, i, xValue, (max + min)*0.5);

                        min = double.MaxValue;
                        max = double.MinValue;
                        indexInRegion = 0;
                    }
                }
            }
        }

        #endregion
    }
}
