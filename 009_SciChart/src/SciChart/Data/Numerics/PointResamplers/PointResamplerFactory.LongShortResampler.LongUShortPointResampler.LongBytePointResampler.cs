/*
 * Downsamples series with long X values and short, ushort or byte Y values, for nested resamplers
 * inside PointResamplerFactory, into an IPointSeries sized for the viewport. Execute clears the
 * output series, returns every point through ResampleNone when ShouldResample declines, and
 * otherwise resolves Auto to a concrete mode and dispatches to one helper. The Max, Min and Mid
 * helpers cut the index range into fixed-size clusters and append one point per full cluster. The
 * uneven-spacing path first fixes an X window with ComputeRange, then passes it on with a capacity
 * derived from the viewport width. ScanExtremes walks raw pointers through matching X and Y
 * buffers to collect a run's extremes.
 */
using System.Collections.Generic;

using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class LongShortResampler : PointResamplerBase<long, short>
        {
            /// <summary>
            /// Chooses the X window for uneven-spacing resampling: by default the X values at the
            /// first and last index of the point range, replaced by the visible range's bounds when
            /// that range is given in data units. For example, X values 10..90 with a visible range
            /// of 0..100 give minX 0 and maxX 100.
            /// </summary>
            private void ComputeRange(IList<long> xValues, IndexRange pointRange, IRange visibleRange, out double minX, out double maxX)
            {
                minX = ConvertX(xValues[pointRange.Min]);
                maxX = ConvertX(xValues[pointRange.Max]);
                // An IndexRange holds indices rather than X values, so only a non-null, non-index
                // range may override the data-derived bounds.
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Reads forward from the two pointers, which must address matching elements at
            /// position index, and collects Y extremes while X stays at or below xLimit and fewer
            /// than maxCount points have been taken. The first point is read before any check, so
            /// the pointers must be valid even when nothing is counted.
            /// </summary>
            private static unsafe bool ScanExtremes(
              long* xPtr,
              short* yPtr,
              int index,
              int maxCount,
              double xLimit,
              out double minY,
              out double maxY,
              out int minIndex,
              out int maxIndex,
              out int pointCount)
            {
                pointCount = 0;
                // When the first X already exceeds xLimit, the loop never runs and the caller gets
                // pointCount 0, both indices equal to the start, and both extremes equal to the
                // first Y.
                minIndex = maxIndex = index;
                double x = ConvertX(*xPtr);
                double y = ConvertY(*yPtr);
                minY = maxY = y;
                // Records whether the run started on a NaN. Each later point must match it, so a
                // run never mixes NaN and real values.
                bool isNaNRun = false;
                bool hasMore = true;
                while (x <= xLimit && hasMore)
                {
                    bool isNaN = double.IsNaN(y);
                    // The first point sets the run's kind. Any later point of the other kind ends
                    // the scan before it is counted, leaving it as the start of the next run.
                    if (pointCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }
                    // The comparisons use <= and >=, so ties move minIndex and maxIndex to the
                    // later point. For Y values 3, 1, 1, the minimum index lands on the third
                    // point.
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
                    pointCount++;
                    // Stops advancing once maxCount points are counted, so the pointers never step
                    // past the last allowed element. With maxCount 4, the fourth point is counted
                    // and no fifth element is read.
                    hasMore = pointCount < maxCount;
                    if (hasMore)
                    {
                        x = ConvertX(*(++xPtr));
                        y = ConvertY(*(++yPtr));
                    }
                }
                // True for a run of real values and false for a run of NaNs. Since Y here comes
                // from short, y is never NaN and the run is always real.
                return !isNaNRun;
            }

            /// <summary>
            /// Widens the long X to double, so values beyond 2^53 in magnitude lose precision
            /// before any comparison with xLimit.
            /// </summary>
            private static double ConvertX(long value) => value;

            private static double ConvertY(short value) => value;
        }

        private partial class LongUShortPointResampler : PointResamplerBase<long, ushort>
        {
            /// <summary>
            /// Resolves the mode and fills pointSeries with the resampled points. ViewportWidth is
            /// passed to every helper in the viewportWidth slot.
            /// </summary>
            public sealed override void Execute(
              IList<long> xValues,
              IList<ushort> yValues,
              ResamplingParams resamplingParams,
              ResamplingMode resamplingMode,
              IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                int clusterSize = resamplingParams.ViewportWidth;
                // The series is cleared before either branch, so results never accumulate across
                // calls.
                pointSeries.Clear(false);
                // When ShouldResample declines for this mode, range and width, all points in the
                // range go out unchanged and the mode is not examined further.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, clusterSize))
                {
                    ResampleNone(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                // Auto becomes MinMax for category data or sorted, evenly spaced data,
                // MinMaxWithUnevenSpacing for sorted, unevenly spaced data, and None for unsorted
                // data.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                        resamplingMode = ResamplingMode.MinMax;
                    else if (resamplingParams.IsSortedData)
                    {
                        if (resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                        resamplingMode = ResamplingMode.None;
                }
                // MinMax and MinOrMax share one helper and differ only in the final flag. Any mode
                // without a case, including an unresolved value, leaves the cleared series empty.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Emits one point per full cluster, holding that cluster's largest Y at the index
            /// where it occurs and the X of the cluster's last index. Leftover points after the
            /// last full cluster add nothing.
            /// </summary>
            private void ResampleMax(
              IList<long> xValues,
              IList<ushort> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                int lastIndex = pointRange.Max;
                int index = pointRange.Min;
                int pointCount = lastIndex - index + 1;
                // Clusters are sized for two output points per viewport pixel. For 1000 points and
                // viewportWidth 100, clusterSize is 200, pointsPerCluster is 5 and capacity is
                // 200.
                int clusterSize = 2 * viewportWidth;
                // Integer division: with 1003 points the clusters still hold 5 points each, and
                // the last 3 points are never emitted.
                int pointsPerCluster = pointCount / clusterSize;
                int capacity = pointCount / pointsPerCluster;
                pointSeries.Capacity = capacity;
                double maxY = double.MinValue;
                int maxYIndex = -1;
                // The Y values are read as a ushort array inside the loop, and each value is
                // widened to double before comparison.
                ushort[] source = yValues.ToUncheckedList<ushort>();
                int clusterCount = 0;
                for (; index <= lastIndex; ++index)
                {
                    double y = source[index];
                    // True when y is at least maxY, so equal values move the chosen index to the
                    // later point. The first point of each cluster always wins because maxY starts
                    // at double.MinValue.
                    if (!(maxY > y))
                    {
                        maxYIndex = index;
                        maxY = y;
                    }
                    if (++clusterCount >= pointsPerCluster)
                    {
                        // Category data uses the index itself as X. Otherwise X comes from the
                        // cluster's last point, not from the point holding the maximum.
                        double x = isCategoryData ? index : ConvertX(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, maxYIndex, x, maxY);
                        // maxYIndex is not reset. The next point always replaces it, since every
                        // ushort value is at least double.MinValue.
                        maxY = double.MinValue;
                        clusterCount = 0;
                    }
                }
            }

            /// <summary>
            /// Same clustering as ResampleMax, keeping each cluster's smallest Y and its index. The
            /// X still comes from the cluster's last index.
            /// </summary>
            private void ResampleMin(
              IList<long> xValues,
              IList<ushort> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                int lastIndex = pointRange.Max;
                int index = pointRange.Min;
                int pointCount = lastIndex - index + 1;
                int clusterSize = 2 * viewportWidth;
                int pointsPerCluster = pointCount / clusterSize;
                int capacity = pointCount / pointsPerCluster;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                int minYIndex = -1;
                ushort[] source = yValues.ToUncheckedList<ushort>();
                int clusterCount = 0;
                for (; index <= lastIndex; ++index)
                {
                    double y = source[index];
                    // True when y is at most minY, so the latest of equal minima is kept. For Y
                    // values 4, 2, 2, the third point's index is emitted.
                    if (!(minY < y))
                    {
                        minY = y;
                        minYIndex = index;
                    }
                    if (++clusterCount >= pointsPerCluster)
                    {
                        double x = isCategoryData ? index : ConvertX(xValues[index]);
                        PointSeriesExtensions.AddPoint(pointSeries, minYIndex, x, minY);
                        minY = double.MaxValue;
                        clusterCount = 0;
                    }
                }
            }

            /// <summary>
            /// Emits, for each full cluster, the midpoint between its smallest and largest Y,
            /// tagged with the cluster's last index and that index's X.
            /// </summary>
            private void ResampleMid(
              IList<long> xValues,
              IList<ushort> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IPointSeries pointSeries)
            {
                int lastIndex = pointRange.Max;
                int index = pointRange.Min;
                int pointCount = lastIndex - index + 1;
                int clusterSize = 2 * viewportWidth;
                int pointsPerCluster = pointCount / clusterSize;
                int capacity = pointCount / pointsPerCluster;
                pointSeries.Capacity = capacity;
                double minY = double.MaxValue;
                double maxY = double.MinValue;
                ushort[] source = yValues.ToUncheckedList<ushort>();
                int clusterCount = 0;
                for (; index <= lastIndex; ++index)
                {
                    double value = source[index];
                    // Running minimum and maximum over the cluster. They reset after each emitted
                    // point, so clusters never share extremes.
                    minY = minY < value ? minY : value;
                    maxY = maxY > value ? maxY : value;
                    if (++clusterCount >= pointsPerCluster)
                    {
                        double x = isCategoryData ? index : ConvertX(xValues[index]);
                        // For a cluster with Y values 2, 8, 4, 6, 5, the minimum is 2 and the
                        // maximum is 8, so the emitted Y is 5.
                        double y = 0.5 * (maxY + minY);
                        PointSeriesExtensions.AddPoint(pointSeries, index, x, y);
                        minY = double.MaxValue;
                        maxY = double.MinValue;
                        clusterCount = 0;
                    }
                }
            }

            /// <summary>
            /// Sets the X window and capacity, then hands the point range to
            /// ResampleMinMaxUnevenCore. It returns the same series it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxUnevenSpacing(
              IList<long> xValues,
              IList<ushort> yValues,
              IndexRange pointRange,
              int viewportWidth,
              bool isCategoryData,
              IRange visibleRange,
              IPointSeries pointSeries)
            {
                double minX;
                double maxX;
                ComputeRange(xValues, pointRange, visibleRange, out minX, out maxX);
                int max = pointRange.Max;
                int min = pointRange.Min;
                // Leaves room for two points per pixel plus one. A viewportWidth of 800 gives a
                // capacity of 1601.
                int capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;
                // Receives both the index bounds and the X bounds, so the X window from
                // ComputeRange can differ from the X span of the indexed points.
                ResampleMinMaxUnevenCore(xValues, yValues, pointSeries, min, max, minX, maxX, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Same rule as the short-typed resampler: the bounds come from the range's end points
            /// unless a data-unit visible range is supplied.
            /// </summary>
            private void ComputeRange(
              IList<long> xValues,
              IndexRange pointRange,
              IRange visibleRange,
              out double minX,
              out double maxX)
            {
                minX = ConvertX(xValues[pointRange.Min]);
                maxX = ConvertX(xValues[pointRange.Max]);
                if (visibleRange != null && !(visibleRange is IndexRange))
                {
                    minX = visibleRange.Min.ToDouble();
                    maxX = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same scan as the short-typed version, over ushort Y values. Because Y comes from
            /// ushort, NaN never occurs, and the method returns true for any run.
            /// </summary>
            private static unsafe bool ScanExtremes(
              long* xPtr,
              ushort* yPtr,
              int index,
              int maxCount,
              double xLimit,
              out double minY,
              out double maxY,
              out int minIndex,
              out int maxIndex,
              out int pointCount)
            {
                pointCount = 0;
                minIndex = maxIndex = index;
                double x = ConvertX(*xPtr);
                double y = ConvertY(*yPtr);
                minY = maxY = y;
                bool isNaNRun = false;
                bool hasMore = true;
                // Both conditions are checked before each point is counted. The pointer advance
                // below only happens while more points are allowed.
                while (x <= xLimit && hasMore)
                {
                    bool isNaN = double.IsNaN(y);
                    if (pointCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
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
                    pointCount++;
                    hasMore = pointCount < maxCount;
                    if (hasMore)
                    {
                        x = ConvertX(*(++xPtr));
                        y = ConvertY(*(++yPtr));
                    }
                }
                // The return value tells the caller whether the collected extremes are real values
                // rather than a NaN run.
                return !isNaNRun;
            }

            private static double ConvertX(long value) => (double)value;

            /// <summary>
            /// Every ushort value, 0 to 65535, converts to double exactly.
            /// </summary>
            private static double ConvertY(ushort value) => (double)value;
        }

        private partial class LongBytePointResampler : PointResamplerBase<long, byte>
        {
            /// <summary>
            /// Mirrors the ushort resampler's Execute for byte Y values, with the same early
            /// return, Auto resolution and mode dispatch.
            /// </summary>
            public sealed override void Execute(
              IList<long> xValues,
              IList<byte> yValues,
              ResamplingParams resamplingParams,
              ResamplingMode resamplingMode,
              IPointSeries pointSeries)
            {
                IndexRange indexRange = resamplingParams.PointRange;
                int clusterSize = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                // When resampling is declined, the category flag from the parameters is passed
                // through with every point of the range.
                if (!PointResamplerBase.ShouldResample(resamplingMode, indexRange, clusterSize))
                {
                    ResampleNone(xValues, yValues, indexRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                        resamplingMode = ResamplingMode.MinMax;
                    else if (resamplingParams.IsSortedData)
                    {
                        if (resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                        resamplingMode = ResamplingMode.None;
                }
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Here the uneven-spacing mode goes to ResampleWithRange, which receives
                        // the visible range directly instead of X bounds.
                        ResampleWithRange(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinMax(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, indexRange, clusterSize, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        ResampleNone(xValues, yValues, indexRange, false, pointSeries);
                        break;
                }
            }
        }
    }
}
