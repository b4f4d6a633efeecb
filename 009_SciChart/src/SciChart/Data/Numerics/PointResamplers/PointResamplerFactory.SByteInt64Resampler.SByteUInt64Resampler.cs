/*
 * Downsamples series that have sbyte x values and long or ulong y values for drawing, using two
 * nested resamplers of PointResamplerFactory. Execute in the ulong resampler clears the output
 * series. It then copies the points unchanged when resampling is not needed, or resolves the mode
 * and calls one reducer. The Min, Max and Mid reducers split the index range into fixed-size
 * groups of consecutive points and emit one point per group. The range-based path computes x
 * bounds and hands the bucketing to SampleEvenlyAcrossXPixels. Both classes convert x and y to
 * double through small helpers before comparing or emitting values.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class SByteInt64Resampler : PointResamplerBase<sbyte, long>
        {
            #region Indexible Data resampling methods

            /// <summary>
            /// Emits the smallest y of each run of groupSize consecutive points, together with the
            /// index of the point that held it. The point is placed at the x of the run's last
            /// point, or at its index for category data. For example, 1000 points with a target of
            /// 100 give groupSize 1000 / 200 = 5 and 200 output points.
            /// </summary>
            private void ResampleMinLong(IList<sbyte> xValues, IList<long> yValues, IndexRange indexRange, int targetNumberOfPoints, bool isCategoryData, IPointSeries resampleSeries)
            {
                // Dividing the point count by twice the target yields about two output points per
                // target slot.
                var viewportWidth = targetNumberOfPoints * 2;
                int startIndex = indexRange.Min, endIndex = indexRange.Max;

                int pointCount = (endIndex - startIndex + 1);
                // Integer division: any leftover points after the last full group produce no
                // output.
                int groupSize = pointCount / viewportWidth;

                // Use the exact number required because chart speed is affected by the size of the collection (when viewport changes due to resizing or zooming)
                int numberOfPoints = pointCount / groupSize;
                // The loop makes exactly pointCount / groupSize AddPoint calls, so the capacity
                // matches the output size.
                resampleSeries.Capacity = numberOfPoints;

                int currentGroupIndex = -1;
                int i = startIndex;
                // The array indices are absolute, so the loop runs from startIndex rather than
                // from zero.
                long[] uncheckedYVals = yValues.ToUncheckedList();
                double currentMin = double.MaxValue;
                for (int curIndex = 0; i <= endIndex; ++i)
                {
                    // Widening long to double rounds values beyond 2^53 in magnitude, so distinct
                    // large values can compare equal.
                    double y = uncheckedYVals[i];

                    // The <= test lets a later equal value replace an earlier one, so ties report
                    // the last index in the group.
                    if (y <= currentMin)
                    {
                        currentMin = y;
                        currentGroupIndex = i;
                    }

                    // curIndex counts points in the current group. The point that brings it to
                    // groupSize closes the group and is emitted below.
                    if (++curIndex < groupSize)
                    {
                        continue;
                    }

                    // The emitted x belongs to the closing point, not to the point that holds the
                    // minimum.
                    double index = isCategoryData ? i : SByteToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(resampleSeries, currentGroupIndex, index, currentMin);

                    // Resetting to double.MaxValue makes the first y of the next group always
                    // become its new minimum.
                    currentMin = double.MaxValue;
                    curIndex = 0;
                }
            }

            /// <summary>
            /// Uses the same grouping as ResampleMinLong, but each group yields its mid-range: half
            /// the sum of its min and max, placed at the group's last point. For example, y values
            /// 2, 9, 4 emit 0.5 * (9 + 2) = 5.5 at the third point.
            /// </summary>
            private void ResampleMidLong(IList<sbyte> xValues, IList<long> yValues, IndexRange indexRange, int targetNumberOfPoints, bool isCategoryData, IPointSeries resampleSeries)
            {
                var viewportWidth = targetNumberOfPoints * 2;
                int startIndex = indexRange.Min, endIndex = indexRange.Max;

                int pointCount = (endIndex - startIndex + 1);
                int groupSize = pointCount / viewportWidth;

                // Use the exact number required because chart speed is affected by the size of the collection (when viewport changes due to resizing or zooming)
                int numberOfPoints = pointCount / groupSize;
                resampleSeries.Capacity = numberOfPoints;

                int i = startIndex;
                long[] uncheckedYVals = yValues.ToUncheckedList();
                double currentMin = double.MaxValue;
                double currentMax = double.MinValue;
                for (int curIndex = 0; i <= endIndex; ++i)
                {
                    double y = uncheckedYVals[i];

                    // Both extremes are updated from the same sample, so a one-point group has min
                    // equal to max and emits that y unchanged.
                    currentMin = currentMin < y ? currentMin : y;
                    currentMax = currentMax > y ? currentMax : y;

                    if (++curIndex < groupSize)
                    {
                        continue;
                    }

                    double index = isCategoryData ? i : SByteToDouble(xValues[i]);

                    // Passing i rather than an extreme's index ties the emitted point to the
                    // group's closing point.
                    PointSeriesExtensions.AddPoint(resampleSeries, i, index, 0.5 * (currentMax + currentMin));

                    currentMin = double.MaxValue;
                    currentMax = double.MinValue;
                    curIndex = 0;
                }
            }

            #endregion

            #region Non-indexible data resampling methods

            /// <summary>
            /// Return a resampled version of the pointSeries with values set [startIndex, endIndex]
            /// </summary>
            /// <returns>an IPointSeries representing resampled data</returns>
            private IPointSeries ResampleWithRange(IList<sbyte> xValues, IList<long> yValues, IndexRange indexRange, int targetNumberOfPoints, bool isCategoryData, IRange xVisibleRange, IPointSeries resampleSeries)
            {
                // The x bounds come from ComputeRangeBounds and are passed, with the target point
                // count, to SampleEvenlyAcrossXPixels, which fills resampleSeries.
                double xMin;
                double xMax;
                ComputeRangeBounds(xValues, indexRange, xVisibleRange, out xMin, out xMax);

                // Get the first index of the viewport range
                int startIndex = indexRange.Min;
                int endIndex = indexRange.Max;

                // Reserves 2 * target + 1 entries, for example 201 for a target of 100.
                int reducedDataCapacity = targetNumberOfPoints * 2 + 1;
                resampleSeries.Capacity = reducedDataCapacity;

                //resample evenly along x-pixels
                SampleEvenlyAcrossXPixels(xValues, yValues, resampleSeries, startIndex,
                                          endIndex, xMin, xMax, targetNumberOfPoints, isCategoryData);

                // Returns the same series instance that was passed in, now filled.
                return resampleSeries;
            }

            #endregion

            #region Helpers

            /// <summary>
            /// Defaults to the first and last x inside the index range. A non-null visible range
            /// that is not an IndexRange replaces both bounds with its own. For example, in-range x
            /// values -5 to 20 with a visible range of 0 to 10 give xMin 0 and xMax 10.
            /// </summary>
            private void ComputeRangeBounds(IList<sbyte> xValues, IndexRange indexRange, IRange xVisibleRange, out double xMin, out double xMax)
            {
                xMin = SByteToDouble(xValues[indexRange.Min]);
                xMax = SByteToDouble(xValues[indexRange.Max]);

                // An IndexRange is excluded because its bounds are positions, not x values.
                if (xVisibleRange != null && !(xVisibleRange is IndexRange))
                {
                    xMin = xVisibleRange.Min.ToDouble();
                    xMax = xVisibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Scans forward from the given pair for at most count points while x stays at or below
            /// xMax. It tracks the min and max y and their absolute indices, offset from
            /// startIndex. The scan also stops at the first point whose NaN state differs from the
            /// first point's, so one call covers a run that is either all numbers or all NaN. It
            /// returns true for a numeric run, and processedCount reports how many points were
            /// consumed. Both pointers are read before the loop, so at least one point must be
            /// readable.
            /// </summary>
            private static unsafe bool FindExtremesUnsafe(sbyte* xValuesPtr, long* yValuesPtr, int startIndex, int count,
                double xMax, out double minY, out double maxY, out int minIndex, out int maxIndex, out int processedCount)
            {
                processedCount = 0;
                minIndex = maxIndex = startIndex;

                // If this first x already exceeds xMax, the loop never runs: processedCount stays
                // 0, min and max both equal the first y, and the result is true.
                double xVal = SByteToDouble(*xValuesPtr);
                double yVal = Int64ToDouble(*yValuesPtr);

                minY = maxY = yVal;

                bool isNan = false;
                bool hasMore = true;

                // The non-short-circuit & evaluates both operands, which gives the same result as
                // && here.
                while (xVal <= xMax & hasMore)
                {
                    bool yNan = double.IsNaN(yVal);

                    if (processedCount == 0)
                    {
                        isNan = yNan;
                    }
                    else if (isNan != yNan)
                    {
                        break;
                    }

                    // The <= and >= tests let later equal values replace earlier ones, so ties
                    // report the last index.
                    if (yVal <= minY)
                    {
                        minIndex = startIndex;
                        minY = yVal;
                    }

                    if (yVal >= maxY)
                    {
                        maxIndex = startIndex;
                        maxY = yVal;
                    }

                    // startIndex also serves as the running absolute index recorded in minIndex
                    // and maxIndex.
                    ++startIndex;
                    ++processedCount;
                    hasMore = processedCount < count;

                    // The pointers advance only when another point is allowed, so no more than
                    // count elements are read.
                    if (hasMore)
                    {
                        xVal = SByteToDouble(*++xValuesPtr);
                        yVal = Int64ToDouble(*++yValuesPtr);
                    }
                }

                return !isNan;
            }

            /// <summary>
            /// Implicit widening: every sbyte converts to a double exactly.
            /// </summary>
            private static double SByteToDouble(sbyte x)
            {
                return x;
            }

            /// <summary>
            /// Implicit conversion: longs beyond 2^53 in magnitude round to the nearest double.
            /// </summary>
            private static double Int64ToDouble(long x)
            {
                return x;
            }

            #endregion
        }


        private partial class SByteUInt64Resampler : PointResamplerBase<sbyte, ulong>
        {
            /// <summary>
            /// In Auto mode, category data resolves to MinMax and unsorted data to None. Sorted
            /// data resolves to MinMax when evenly spaced, otherwise to MinMaxWithUnevenSpacing. A
            /// mode not listed in the switch adds no points.
            /// </summary>
            public sealed override void Execute(IList<sbyte> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // Cleared first so that both the copy path and every reducer append to an empty
                // series.
                pointSeries.Clear(false);

                // When ShouldResample declines, the points in the range are copied and the mode
                // resolution and switch are skipped.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyPointsWithoutResampling(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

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
                    else
                    {
                        resamplingMode = resamplingParams.IsEvenlySpacedData
                            ? ResamplingMode.MinMax
                            : ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.None:
                        // Auto reaches None only for non-category data, so the false category flag
                        // matches that route.
                        CopyPointsWithoutResampling(xValues, yValues, pointRange, false, pointSeries);
                        break;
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
                        // MinOrMax shares ResampleMinMax with MinMax and differs only by the true
                        // flag.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                }
            }

            #region Indexible Data resampling methods

            /// <summary>
            /// The ulong counterpart of the per-group minimum: each group of pointCount / (2 *
            /// targetNumberOfPoints) points emits its largest y and that point's index, at the
            /// closing point's x. The &gt;= test keeps the last index among equal maxima.
            /// </summary>
            private void ResampleMax(IList<sbyte> xValues, IList<ulong> yValues, IndexRange indexRange, int targetNumberOfPoints, bool isCategoryData, IPointSeries resampleSeries)
            {
                var viewportWidth = targetNumberOfPoints * 2;
                int startIndex = indexRange.Min, endIndex = indexRange.Max;

                int pointCount = (endIndex - startIndex + 1);
                int groupSize = pointCount / viewportWidth;

                // Use the exact number required because chart speed is affected by the size of the collection (when viewport changes due to resizing or zooming)
                int numberOfPoints = pointCount / groupSize;
                resampleSeries.Capacity = numberOfPoints;

                int currentGroupIndex = -1;
                int i = startIndex;
                // ulong values above 2^53 lose precision when converted to double, and values that
                // round to the same double count as ties.
                ulong[] uncheckedYVals = yValues.ToUncheckedList();
                // double.MinValue lies below every converted ulong, so the first y of each group
                // always sets the max.
                double currentMax = double.MinValue;
                for (int curIndex = 0; i <= endIndex; ++i)
                {
                    double y = uncheckedYVals[i];

                    if (y >= currentMax)
                    {
                        currentGroupIndex = i;
                        currentMax = y;
                    }

                    if (++curIndex < groupSize)
                    {
                        continue;
                    }

                    double index = isCategoryData ? i : SByteToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(resampleSeries, currentGroupIndex, index, currentMax);

                    currentMax = double.MinValue;
                    curIndex = 0;
                }
            }

            /// <summary>
            /// Emits the per-group minimum with the same grouping and x placement as ResampleMax.
            /// For example, 10 points with a target of 1 give groupSize 10 / 2 = 5 and two output
            /// points.
            /// </summary>
            private void ResampleMin(IList<sbyte> xValues, IList<ulong> yValues, IndexRange indexRange, int targetNumberOfPoints, bool isCategoryData, IPointSeries resampleSeries)
            {
                var viewportWidth = targetNumberOfPoints * 2;
                int startIndex = indexRange.Min, endIndex = indexRange.Max;

                int pointCount = (endIndex - startIndex + 1);
                int groupSize = pointCount / viewportWidth;

                // Use the exact number required because chart speed is affected by the size of the collection (when viewport changes due to resizing or zooming)
                int numberOfPoints = pointCount / groupSize;
                resampleSeries.Capacity = numberOfPoints;

                int currentGroupIndex = -1;
                int i = startIndex;
                ulong[] uncheckedYVals = yValues.ToUncheckedList();
                double currentMin = double.MaxValue;
                for (int curIndex = 0; i <= endIndex; ++i)
                {
                    double y = uncheckedYVals[i];

                    // The <= test means equal minima report the later index.
                    if (y <= currentMin)
                    {
                        currentMin = y;
                        currentGroupIndex = i;
                    }

                    if (++curIndex < groupSize)
                    {
                        continue;
                    }

                    double index = isCategoryData ? i : SByteToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(resampleSeries, currentGroupIndex, index, currentMin);

                    currentMin = double.MaxValue;
                    curIndex = 0;
                }
            }

            /// <summary>
            /// Emits each group's mid-range y at its closing point, as ResampleMidLong does, with y
            /// read from ulong values.
            /// </summary>
            private void ResampleMid(IList<sbyte> xValues, IList<ulong> yValues, IndexRange indexRange, int targetNumberOfPoints, bool isCategoryData, IPointSeries resampleSeries)
            {
                var viewportWidth = targetNumberOfPoints * 2;
                int startIndex = indexRange.Min, endIndex = indexRange.Max;

                int pointCount = (endIndex - startIndex + 1);
                int groupSize = pointCount / viewportWidth;

                // Use the exact number required because chart speed is affected by the size of the collection (when viewport changes due to resizing or zooming)
                int numberOfPoints = pointCount / groupSize;
                resampleSeries.Capacity = numberOfPoints;

                int i = startIndex;
                ulong[] uncheckedYVals = yValues.ToUncheckedList();
                double currentMin = double.MaxValue;
                double currentMax = double.MinValue;
                for (int curIndex = 0; i <= endIndex; ++i)
                {
                    double y = uncheckedYVals[i];

                    currentMin = currentMin < y ? currentMin : y;
                    currentMax = currentMax > y ? currentMax : y;

                    if (++curIndex < groupSize)
                    {
                        continue;
                    }

                    double index = isCategoryData ? i : SByteToDouble(xValues[i]);

                    // The mid-range sum is taken in double, so two large ulong extremes cannot
                    // overflow an integer type here.
                    PointSeriesExtensions.AddPoint(resampleSeries, i, index, 0.5 * (currentMax + currentMin));

                    currentMin = double.MaxValue;
                    currentMax = double.MinValue;
                    curIndex = 0;
                }
            }

            #endregion

            #region Non-indexible data resampling methods

            /// <summary>
            /// Return a resampled version of the pointSeries with values set [startIndex, endIndex]
            /// </summary>
            /// <returns>an IPointSeries representing resampled data</returns>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<sbyte> xValues, IList<ulong> yValues, IndexRange indexRange, int targetNumberOfPoints, bool isCategoryData, IRange xVisibleRange, IPointSeries resampleSeries)
            {
                // Follows the same steps as ResampleWithRange in the long resampler, but the
                // bounds come from ComputeRangeBoundsForUInt64.
                double xMin;
                double xMax;
                ComputeRangeBoundsForUInt64(xValues, indexRange, xVisibleRange, out xMin, out xMax);

                // Get the first index of the viewport range
                int startIndex = indexRange.Min;
                int endIndex = indexRange.Max;

                // Reserves 2 * target + 1 entries, so a target of 50 gives 101.
                int reducedDataCapacity = targetNumberOfPoints * 2 + 1;
                resampleSeries.Capacity = reducedDataCapacity;

                //resample evenly along x-pixels
                SampleEvenlyAcrossXPixels(xValues, yValues, resampleSeries, startIndex,
                                          endIndex, xMin, xMax, targetNumberOfPoints, isCategoryData);

                return resampleSeries;
            }

            #endregion

            #region Helpers

            /// <summary>
            /// Reads only x values, so the ulong y type has no effect on the bounds it produces.
            /// </summary>
            private void ComputeRangeBoundsForUInt64(IList<sbyte> xValues, IndexRange indexRange, IRange xVisibleRange, out double xMin, out double xMax)
            {
                xMin = SByteToDouble(xValues[indexRange.Min]);
                xMax = SByteToDouble(xValues[indexRange.Max]);

                // The visible range replaces the bounds only when it carries x values; IndexRange
                // bounds are positions.
                if (xVisibleRange != null && !(xVisibleRange is IndexRange))
                {
                    xMin = xVisibleRange.Min.ToDouble();
                    xMax = xVisibleRange.Max.ToDouble();
                }
            }

            #endregion
        }
    }
}
