/*
 * Reduces a chart series with sbyte X values and uint or long Y values to about two output points
 * per viewport pixel, writing the result into a caller-supplied point series. Each Execute clears
 * the output series and copies every point in the range unchanged when
 * PointResamplerBase.ShouldResample declines. Otherwise it resolves Auto mode from the category,
 * sorted and evenly-spaced flags, then dispatches to one resampling routine. The Max, Min and Mid
 * routines share one pattern: they walk the inclusive index range, fold each Y into a running
 * aggregate, and emit one point per full group of pointsPerBucket inputs.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
#pragma warning disable 1591

        /// <summary>
        /// A SciChart internal class. This type of point resampler is selected when SciChart supports 
        /// X = sbyte and Y = uint
        /// </summary>
        private partial class SByteUInt32Resampler : PointResamplerBase<sbyte, uint>
        {
            /// <summary>
            /// The inputs are read only between pointRange.Min and pointRange.Max inclusive, and
            /// output goes into pointSeries. Because the series is cleared first, anything it held
            /// before is discarded, even on the copy-only path.
            /// </summary>
            public sealed override void Execute([NotNull] IList<sbyte> xValues, [NotNull] IList<uint> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // clear existing values, so they can be resampled
                pointSeries.Clear(false);

                // if resampling not required, just copy the data and bail out
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Category data is always MinMax. Otherwise unsorted data is copied point by
                // point, sorted evenly spaced data gets MinMax, and sorted unevenly spaced data
                // gets MinMaxWithUnevenSpacing. For example, non-category data with IsSortedData
                // true and IsEvenlySpacedData false resolves to MinMaxWithUnevenSpacing.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (!resamplingParams.IsSortedData)
                            resamplingMode = ResamplingMode.None;
                        else if (resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                // Every branch of the Auto resolution above assigns a concrete mode, so the Auto
                // case is reached only through an explicit mode that skipped resolution. Like any
                // mode not listed here, it adds nothing and leaves the series empty.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        // The final argument is false for MinMax and true for MinOrMax, which is
                        // the only difference between those two calls.
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // Only this mode receives VisibleRange, because it splits by X distance
                        // rather than by point count.
                        ResampleUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                }
            }

            /// <summary>
            /// Optimized method to find maximums
            /// </summary>
            private void ResampleMax(IList<sbyte> xs, IList<uint> ys, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int firstIndex = pointRange.Min;
                int lastIndex = pointRange.Max;
                // Two buckets per pixel, so each pixel column can carry two resampled values.
                int bucketCount = 2 * viewportWidth;
                // For example, 10000 points (0..9999) and a viewport of 500 give bucketCount 1000,
                // pointsPerBucket 10 and resampledCount 1000.
                int pointsPerBucket = (lastIndex - firstIndex + 1)/bucketCount;
                // resampledCount is the number of full groups and is used only to presize the
                // output series.
                int resampledCount = (lastIndex - firstIndex + 1)/pointsPerBucket;
                pointSeries.Capacity = resampledCount;
                // Starting at double.MinValue lets the first uint in each group always win the
                // comparison. Using <= means ties keep the later index: for ys 5, 5 the max index
                // is the second 5.
                double max = double.MinValue;
                int maxIndex = -1;
                var yArray = ys.ToUncheckedList();
                int j = 0;
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    if (max <= yArray[i])
                    {
                        maxIndex = i;
                        max = yArray[i];
                    }
                    // A point is emitted only after a full group of pointsPerBucket inputs. Trailing
                    // inputs that do not complete a group produce no point.
                    if (++j < pointsPerBucket)
                        continue;

                    // The X of an emitted point is taken from the last input of its group, or is
                    // that index for category data. The Y is the group maximum, and maxIndex
                    // records where it occurred. With pointsPerBucket 3 and ys 4, 9, 2 at indexes
                    // 0 to 2, the point is (index 1, X of index 2, 9).
                    double x = isCategoryData ? i : ConvertSByteToDouble(xs[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, max);
                    // maxIndex needs no reset, because the first value of the next group always
                    // replaces double.MinValue and overwrites it.
                    max = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Optimized method to find minimums
            /// </summary>
            private void ResampleMin(IList<sbyte> xs, IList<uint> ys, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int firstIndex = pointRange.Min;
                int lastIndex = pointRange.Max;
                int bucketCount = 2*viewportWidth;
                int pointsPerBucket = (lastIndex - firstIndex + 1)/bucketCount;
                int resampledCount = (lastIndex - firstIndex + 1)/pointsPerBucket;
                pointSeries.Capacity = resampledCount;
                double min = double.MaxValue;
                int minIndex = -1;
                var yArray = ys.ToUncheckedList();
                int j = 0;
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    if (min >= yArray[i])
                    {
                        min = yArray[i];
                        minIndex = i;
                    }
                    if (++j < pointsPerBucket)
                        continue;

                    // As in ResampleMax, X comes from the group's last input while minIndex and
                    // min come from the smallest Y.
                    double x = isCategoryData ? i : ConvertSByteToDouble(xs[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, min);
                    min = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Optimized method to find mid values
            /// </summary>
            private void ResampleMid(IList<sbyte> xs, IList<uint> ys, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int firstIndex = pointRange.Min;
                int lastIndex = pointRange.Max;
                int bucketCount = 2*viewportWidth;
                int pointsPerBucket = (lastIndex - firstIndex + 1)/bucketCount;
                int resampledCount = (lastIndex - firstIndex + 1)/pointsPerBucket;
                pointSeries.Capacity = resampledCount;
                double min = double.MaxValue;
                double max = double.MinValue;
                var yArray = ys.ToUncheckedList();
                int j = 0;
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    min = min < yArray[i] ? min : yArray[i];
                    max = max > yArray[i] ? max : yArray[i];
                    if (++j < pointsPerBucket)
                        continue;

                    double x = isCategoryData ? i : ConvertSByteToDouble(xs[i]);
                    // The recorded index is the group's last index i, not the index of any
                    // particular Y.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, ((max + min)*0.5));
                    min = double.MaxValue;
                    max = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Returns the same series it was given. Execute ignores the return value because the
            /// points are already written into pointSeries.
            /// </summary>
            private IPointSeries ResampleUnevenSpacing(IList<sbyte> xs, IList<uint> ys, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                int firstIndex = pointRange.Min;
                int lastIndex = pointRange.Max;

                double visibleMin, visibleMax;
                GetXRange(xs, pointRange, visibleRange, out visibleMin, out visibleMax);

                // One slot per half pixel plus one. For example, a viewport of 500 gives 1001.
                int numberOfPointsToSplit = viewportWidth*2 + 1;

                // make sure pointseries capacity is big enough to store both minimum and maximum values in resampled series
                pointSeries.Capacity = numberOfPointsToSplit;

                MinMaxUnevenSpacing(xs, ys, pointSeries, firstIndex, lastIndex, visibleMin, visibleMax, viewportWidth,
                    isCategoryData);

                return pointSeries;
            }

            /// <summary>
            /// Defaults the X bounds to the X values at both ends of pointRange. These are replaced
            /// by visibleRange only when it is a non-IndexRange range, because an IndexRange holds
            /// indexes, which cannot be compared with X values.
            /// </summary>
            private void GetXRange(IList<sbyte> xs, IndexRange pointRange, IRange visibleRange, out double visibleMin, out double visibleMax)
            {
                visibleMin = ConvertSByteToDouble(xs[pointRange.Min]);
                visibleMax = ConvertSByteToDouble(xs[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    return;
                }
                visibleMin = visibleRange.Min.ToDouble();
                visibleMax = visibleRange.Max.ToDouble();
            }

            /// <summary>
            /// Scans consecutive X/Y pairs starting at array index i, tracking the smallest and
            /// largest Y and their indexes. It stops after sliceSize pairs, when X exceeds
            /// visibleSliceSize, or when NaN-ness changes, so each scanned run is either all NaN or
            /// all numbers. The first pair is read before any check, so the pointers must be valid
            /// for at least one element.
            /// </summary>
            private unsafe static bool ScanValuesForRange(sbyte* xPtr, uint* yPtr, int i, int sliceSize, double visibleSliceSize,
                out double sliceMin, out double sliceMax, out int indexMin, out int indexMax, out int actuallyRead)
            {
                actuallyRead = 0;
                indexMax = indexMin = i;

                double x = ConvertSByteToDouble(*xPtr);
                double sliceY = ConvertUInt32ToDouble(*yPtr);
                sliceMax = sliceY;
                sliceMin = sliceY;
                bool canReadMore = true;
                bool isNaN = false;
                // The non-short-circuit & evaluates both operands each pass. This has no side
                // effect here, since both are plain locals.
                while (x <= visibleSliceSize & canReadMore)
                {
                    bool sliceYisNaN = double.IsNaN(sliceY);
                    if (actuallyRead == 0)
                    {
                        isNaN = sliceYisNaN;
                    }
                    else if (isNaN != sliceYisNaN)
                    {
                        // On a change of NaN-ness, the differing value is neither counted nor
                        // folded in, so the caller can resume at i + actuallyRead.
                        break;
                    }

                    if (sliceY <= sliceMin)
                    {
                        indexMin = i;
                        sliceMin = sliceY;
                    }

                    if (sliceY >= sliceMax)
                    {
                        indexMax = i;
                        sliceMax = sliceY;
                    }

                    ++i;
                    actuallyRead += 1;
                    // The next pair is dereferenced only when another read is allowed, so at most
                    // sliceSize elements are touched from each pointer.
                    canReadMore = actuallyRead < sliceSize;
                    if (canReadMore)
                    {
                        x = ConvertSByteToDouble(*(++xPtr));
                        sliceY = ConvertUInt32ToDouble(*(++yPtr));
                    }
                }
                // Returns false when the run was NaN. A uint converted to double is never NaN, so
                // for this type it always returns true.
                return !isNaN;
            }

            /// <summary>
            /// An implicit, exact widening: every sbyte from -128 to 127 is representable as a
            /// double.
            /// </summary>
            private static double ConvertSByteToDouble(sbyte value)
            {
                return value;
            }

            /// <summary>
            /// Also exact: uint values up to 4294967295 fit within the 53-bit double mantissa.
            /// </summary>
            private static double ConvertUInt32ToDouble(uint value)
            {
                return value;
            }
        }

        /// <summary>
        /// A SciChart internal class. This type of point resampler is selected when SciChart supports 
        /// X = sbyte and Y = long
        /// </summary>
        private partial class SByteInt64Resampler : PointResamplerBase<sbyte, long>
        {
            /// <summary>
            /// Follows the same clear, copy-or-resolve, then dispatch sequence as the uint
            /// resampler. The Max, Min, Mid and uneven-spacing routines are the long-typed
            /// ResampleMaxInt64, ResampleMinLong, ResampleMidLong and ResampleWithRange.
            /// </summary>
            public sealed override void Execute([NotNull] IList<sbyte> xValues, [NotNull] IList<long> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // clear existing values, so they can be resampled
                pointSeries.Clear(false);

                // if resampling not required, just copy the data and bail out
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    CopyAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto resolves exactly as for uint Y values: category data gets MinMax, unsorted
                // data is copied, and sorted data gets MinMax or MinMaxWithUnevenSpacing depending
                // on spacing.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (!resamplingParams.IsCategoryData)
                    {
                        if (!resamplingParams.IsSortedData)
                            resamplingMode = ResamplingMode.None;
                        else if (resamplingParams.IsEvenlySpacedData)
                            resamplingMode = ResamplingMode.MinMax;
                        else
                            resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        // The visible range is passed here for the same reason as in the uint
                        // resampler: uneven spacing splits by X distance.
                        ResampleWithRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMaxInt64(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        ResampleMinAndMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMinLong(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMidLong(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        CopyAllPoints(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    case ResamplingMode.Auto:
                        break;
                }
            }

            /// <summary>
            /// Optimized method to find maximums
            /// </summary>
            private void ResampleMaxInt64(IList<sbyte> xs, IList<long> ys, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                int firstIndex = pointRange.Min;
                int lastIndex = pointRange.Max;
                int bucketCount = 2 * viewportWidth;
                int pointsPerBucket = (lastIndex - firstIndex + 1) / bucketCount;
                int resampledCount = (lastIndex - firstIndex + 1) / pointsPerBucket;
                pointSeries.Capacity = resampledCount;
                // long values are compared and stored as double, so magnitudes beyond 2^53 are
                // rounded in both the comparison and the emitted Y. Even long.MinValue exceeds
                // double.MinValue, so the first value in each group still always wins.
                double max = double.MinValue;
                int maxIndex = -1;
                var yArray = ys.ToUncheckedList();
                int j = 0;
                for (int i = firstIndex; i <= lastIndex; i++)
                {
                    // As with uint, <= makes equal maxima keep the later index.
                    if (max <= yArray[i])
                    {
                        maxIndex = i;
                        max = yArray[i];
                    }
                    // As with uint Y values, pointsPerBucket is the number of points per output point,
                    // and inputs left over after the last full group are not emitted.
                    if (++j < pointsPerBucket)
                        continue;

                    // The X of the emitted point comes from the group's last input, while maxIndex
                    // and max describe the group's largest Y.
                    double x = isCategoryData ? i : SByteToDouble(xs[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, max);
                    // Resetting max, but not maxIndex, is enough, because the next group's first
                    // value always overwrites both.
                    max = double.MinValue;
                    j = 0;
                }
            }
        }

#pragma warning restore 1591
    }
}
