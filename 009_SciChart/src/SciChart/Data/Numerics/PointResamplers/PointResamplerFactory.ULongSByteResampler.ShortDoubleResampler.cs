/*
 * Downsamples X/Y series for drawing. Each nested resampler walks an inclusive index range of the
 * input lists, splits it into consecutive groups sized for about two points per pixel of viewport
 * width, and adds one representative point per group to a destination point series, keeping the
 * group's minimum, maximum or midpoint Y. ShortDoubleResampler.Execute clears the destination and
 * decides whether resampling is needed at all. It then turns Auto mode into a concrete mode using
 * the data's category, sorted and evenly spaced flags, and dispatches to one Resample method. The
 * uneven-spacing variants first choose X bounds, size the destination, then hand the work to
 * ResampleUnevenSpacing.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// A factory which creates the correct <see cref="PointResamplerBase{TX,TY}"/> for a given
    /// data series type
    /// </summary>
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ULongSByteResampler : PointResamplerBase<ulong, sbyte>
        {
            /// <summary>
            /// Resamples the point range by keeping the smallest Y-value of each group of points.
            /// </summary>
            private void ResampleMin(IList<ulong> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool resamplingParamsIsCategoryData, IPointSeries dest)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                // Both ends of pointRange are inclusive, so a range of 10..19 holds 10 points.
                var pointCount = maxIndex - minIndex + 1;
                int resampleFactor = 2 * viewportWidth; // 1 pixel = 2 points, so ResampleFactor is twice as big as viewportWidth
                // Integer division sets the group size. For example, 1099 points on a 100-pixel
                // viewport give a resampleFactor of 200 and 5 points per group.
                int howManyPointPerPixel = pointCount / resampleFactor;
                // This is the number of full groups, and so the number of output points. In the
                // example, 1099 / 5 = 219. The last 4 points form a partial group, and the loop
                // adds nothing for it because it emits only when j reaches the group size.
                var resampleCount = pointCount / howManyPointPerPixel;

                // Set the capacity of the series to avoid any reallocations. 
                dest.Capacity = resampleCount;

                // Starting from double.MaxValue lets the first point of every group replace the
                // running minimum.
                var minY = double.MaxValue;
                var minYIndex = -1;
                var yArray = yValues.ToUncheckedList();

                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    double ay = yArray[i];
                    // The negated less-than also lets equal values replace the minimum, so the
                    // latest index wins on ties. For example, Y values 4, 2, 2 keep the index of
                    // the second 2.
                    if (!(minY < ay))
                    {
                        minY = ay;
                        minYIndex = i;
                    }

                    // j counts points in the current group. Control reaches the emit step only on
                    // the group's last point.
                    if (++j < howManyPointPerPixel)
                        continue;

                    // X is taken from the group's last point i, while the stored index is
                    // minYIndex. For category data, the index i itself serves as X.
                    var xValue = resamplingParamsIsCategoryData ? i : ToDoubleFromULong(xValues[i]);
                    PointSeriesExtensions.AddPoint(dest, minYIndex, xValue, minY);

                    // minYIndex needs no reset here, because the MaxValue start makes the next
                    // group's first point overwrite it.
                    minY = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Resamples the point range by keeping the midpoint between the smallest and largest Y-value of each group of points.
            /// </summary>
            private void ResampleMid(IList<ulong> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool resamplingParamsIsCategoryData, IPointSeries dest)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                // See the comments for ResampleMin
                var pointCount = maxIndex - minIndex + 1;
                int resampleFactor = 2 * viewportWidth;
                int howManyPointPerPixel = pointCount / resampleFactor;
                var resampleCount = pointCount / howManyPointPerPixel;

                dest.Capacity = resampleCount;

                var minY = double.MaxValue;
                var maxY = double.MinValue;
                var yArray = yValues.ToUncheckedList();

                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    double ay = yArray[i];
                    // Running extremes of the group are kept, and only their midpoint is emitted.
                    // For example, the group 3, -5, 9 yields 0.5 * (9 + -5) = 2.
                    minY = minY < ay ? minY : ay;
                    maxY = maxY > ay ? maxY : ay;

                    if (++j < howManyPointPerPixel)
                        continue;

                    // Calculate the correct x value to add at.
                    var xValue = resamplingParamsIsCategoryData ? i : ToDoubleFromULong(xValues[i]);
                    // Unlike Min and Max, the index added is the group's last index i, which
                    // matches the point whose X is used.
                    PointSeriesExtensions.AddPoint(dest, i, xValue, 0.5 * (maxY + minY));

                    // Both extremes are reset so that no group's range leaks into the next one.
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Resamples the point range with the Min-Max algorithm, taking uneven spacing of the X-values into account.
            /// </summary>
            private IPointSeries ResampleMinMax(IList<ulong> xValues, IList<sbyte> yValues, IndexRange pointRange, int viewportWidth, bool resamplingParamsIsCategoryData, IRange visibleRange, IPointSeries dest)
            {
                double min;
                double max;
                // min and max bound the X span passed to the uneven-spacing pass.
                ResolveRangeBounds(xValues, pointRange, visibleRange, out min, out max);

                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;

                // This reserves up to two points per pixel plus one. An 800-pixel viewport, for
                // example, reserves 1601 slots.
                int resampleFactor = viewportWidth * 2 + 1;
                dest.Capacity = resampleFactor;

                ResampleUnevenSpacing(xValues, yValues, dest, minIndex, maxIndex, min, max, viewportWidth, resamplingParamsIsCategoryData);

                return dest;
            }

            /// <summary>
            /// An IndexRange holds indices rather than X values, so it is treated the same as a
            /// null visible range, and the first and last X inside pointRange become the bounds.
            /// Any other range supplies its own Min and Max, converted to double.
            /// </summary>
            private void ResolveRangeBounds(IList<ulong> xValues, IndexRange pointRange, IRange visibleRange, out double min, out double max)
            {
                // Both ends are read before the branch, so pointRange must lie within xValues even
                // when a visible range is used.
                var minValue = ToDoubleFromULong(xValues[pointRange.Min]);
                var maxValue = ToDoubleFromULong(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    min = minValue;
                    max = maxValue;
                }
                else
                {
                    min = visibleRange.Min.ToDouble();
                    max = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks forward from the given pointers while X stays at or below max and fewer than
            /// maxCount points have been taken. The run ends early at the first point whose
            /// NaN-ness differs from the first point's. It reports the run's Y extremes, their
            /// absolute indices (startIndex plus offset), and in count the number of points
            /// consumed. It returns true when the run holds non-NaN values.
            /// </summary>
            private static unsafe bool ScanPointRange(
                ulong* x,
                sbyte* y,
                int startIndex,
                int maxCount,

                double max,

                out double velMin,
                out double velMax,

                out int minValueIndexInRange,
                out int maxValueIndexInRange,

                out int count)
            {
                count = 0;

                maxValueIndexInRange = minValueIndexInRange = startIndex;

                // The first element is read before any check, so both pointers must address at
                // least one element. If that X already exceeds max, the loop is skipped, count
                // stays 0, and both extremes are that point's Y at startIndex.
                var xValue = ToDoubleFromULong(*x);
                var yValue = ToDoubleFromSByte(*y);
                velMax = velMin = yValue;

                bool isNanRun = false;
                bool canContinue = true;

                while (xValue <= max && canContinue)
                {
                    var nan = double.IsNaN(yValue);
                    // The first point decides whether the run is NaN or non-NaN. A later point of
                    // the other kind ends the run without being counted.
                    if (count == 0)
                    {
                        isNanRun = nan;
                    }
                    else if (isNanRun != nan)
                    {
                        break;
                    }

                    // The <= and >= comparisons let later equal values take the index, so ties
                    // resolve to the last occurrence. For example, Y values 5, 1, 1 report the
                    // minimum at startIndex + 2.
                    if (yValue <= velMin)
                    {
                        minValueIndexInRange = startIndex;
                        velMin = yValue;
                    }

                    if (yValue >= velMax)
                    {
                        maxValueIndexInRange = startIndex;
                        velMax = yValue;
                    }

                    // startIndex also serves as the absolute index of the point read next.
                    startIndex++;
                    count++;

                    // The next element is read only while count is below maxCount, so the walk
                    // reads at most maxCount elements.
                    canContinue = count < maxCount;
                    if (canContinue)
                    {
                        xValue = ToDoubleFromULong(*(++x));
                        yValue = ToDoubleFromSByte(*(++y));
                    }
                }

                return !isNanRun;
            }

            /// <summary>
            /// This is the implicit ulong-to-double conversion. Values above 2^53 round to the
            /// nearest representable double.
            /// </summary>
            private static double ToDoubleFromULong(ulong value)
            {
                return value;
            }

            /// <summary>
            /// Every sbyte value converts to a double exactly.
            /// </summary>
            private static double ToDoubleFromSByte(sbyte value)
            {
                return value;
            }
        }

        private partial class ShortDoubleResampler : PointResamplerBase<short, double>
        {
            /// <summary>
            /// The destination is cleared before anything else, so output from an earlier call
            /// never mixes with this one.
            /// </summary>
            public sealed override void Execute(IList<short> xValues, IList<double> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                pointSeries.Clear(false);

                // When no thinning is needed, points are copied through and the method returns
                // before any mode handling.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    // Just copy x and y values into to output. 
                    this.ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto is resolved in this order: category data gives MinMax, unsorted data gives
                // None, sorted and evenly spaced data gives MinMax, and anything else gives
                // MinMaxWithUnevenSpacing. The category check comes first, so category data never
                // reaches the sort test.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        // No need to do any uneven resampling on category series
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        resamplingMode = ResamplingMode.None;
                    }
                    else if ((resamplingParams.IsSortedData) && (resamplingParams.IsEvenlySpacedData))
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                // A mode value with no case below adds nothing, which leaves the series empty
                // after the Clear above.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax goes through the same path as MinMax, differing only in the
                        // final flag, which is true here.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // This case covers an explicit None and Auto on unsorted data, and both
                        // copy the points through.
                        this.ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            /// <summary>
            /// Resamples the point range by keeping the largest Y-value of each group of points.
            /// </summary>
            private void ResampleMax(IList<short> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool resamplingParamsIsCategoryData, IPointSeries dest)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                // See the comments for ResampleMin
                var pointCount = maxIndex - minIndex + 1;
                int resampleFactor = 2 * viewportWidth;
                int howManyPointPerPixel = pointCount / resampleFactor;
                var resampleCount = pointCount / howManyPointPerPixel;

                dest.Capacity = resampleCount;

                var maxY = double.MinValue;
                var maxYIndex = -1;
                var yArray = yValues.ToUncheckedList();

                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    var ay = yArray[i];
                    // The negated greater-than lets ties move maxYIndex to the later point.
                    // Because any comparison with NaN is false, a NaN Y also replaces the maximum,
                    // and the next point then replaces the NaN. A NaN therefore survives only as
                    // the last point of its group.
                    if (!(maxY > ay))
                    {
                        maxYIndex = i;
                        maxY = ay;
                    }

                    if (++j < howManyPointPerPixel)
                        continue;

                    // Calculate the correct x value to add at.
                    var xValue = resamplingParamsIsCategoryData ? i : ConvertXToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(dest, maxYIndex, xValue, maxY);

                    // maxYIndex needs no reset, because starting from double.MinValue makes the
                    // next group's first point overwrite it.
                    maxY = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Resamples the point range with the Min-Max algorithm, taking uneven spacing of the X-values into account.
            /// </summary>
            private IPointSeries ResampleMinMaxUneven(IList<short> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool resamplingParamsIsCategoryData, IRange visibleRange, IPointSeries dest)
            {
                double min;
                double max;
                // The bounds follow the same rule as in ULongSByteResampler: data ends for a null
                // or IndexRange visible range, otherwise the range's own Min and Max.
                GetRangeBounds(xValues, pointRange, visibleRange, out min, out max);

                int maxIndex = pointRange.Max;
                int minIndex = pointRange.Min;

                int resampleFactor = viewportWidth * 2 + 1;
                // The capacity is two slots per pixel plus one, matching the sbyte variant.
                dest.Capacity = resampleFactor;

                ResampleUnevenSpacing(xValues, yValues, dest, minIndex, maxIndex, min, max, viewportWidth, resamplingParamsIsCategoryData);

                return dest;
            }

            /// <summary>
            /// The rule is the same as ResolveRangeBounds, but the X values are short; these
            /// convert to double exactly.
            /// </summary>
            private void GetRangeBounds(IList<short> xValues, IndexRange pointRange, IRange visibleRange, out double min, out double max)
            {
                var minValue = ConvertXToDouble(xValues[pointRange.Min]);
                var maxValue = ConvertXToDouble(xValues[pointRange.Max]);

                if (visibleRange == null || visibleRange is IndexRange)
                {
                    min = minValue;
                    max = maxValue;
                }
                else
                {
                    min = visibleRange.Min.ToDouble();
                    max = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Resamples the point range by keeping the smallest Y-value of each group of points.
            /// </summary>
            private void ResampleMin(IList<short> xValues, IList<double> yValues, IndexRange pointRange, int viewportWidth, bool resamplingParamsIsCategoryData, IPointSeries dest)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                var pointCount = maxIndex - minIndex + 1;
                int resampleFactor = 2 * viewportWidth; // 1 pixel = 2 points, so ResampleFactor is twice as big as viewportWidth
                int howManyPointPerPixel = pointCount / resampleFactor;
                var resampleCount = pointCount / howManyPointPerPixel;

                // Set the capacity of the series to avoid any reallocations. 
                dest.Capacity = resampleCount;

                var minY = double.MaxValue;
                var minYIndex = -1;
                var yArray = yValues.ToUncheckedList();

                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    var ay = yArray[i];
                    // With double Y, NaN makes the negated test true, so a NaN takes the minimum
                    // until the next point replaces it.
                    if (!(minY < ay))
                    {
                        minY = ay;
                        minYIndex = i;
                    }

                    // As in the other group methods, a trailing partial group emits nothing.
                    if (++j < howManyPointPerPixel)
                        continue;

                    var xValue = resamplingParamsIsCategoryData ? i : ConvertXToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(dest, minYIndex, xValue, minY);

                    minY = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Resamples the point range by keeping the midpoint between the smallest and largest Y-value of each group of points.
            /// </summary>
            private void ResampleMid(IList<short> xValues, IList<double> yValues, IndexRange pointRange,  int viewportWidth, bool resamplingParamsIsCategoryData, IPointSeries dest)
            {
                var maxIndex = pointRange.Max;
                var minIndex = pointRange.Min;

                // See the comments for ResampleMin
                var pointCount = maxIndex - minIndex + 1;
                int resampleFactor = 2 * viewportWidth;
                int howManyPointPerPixel = pointCount / resampleFactor;
                var resampleCount = pointCount / howManyPointPerPixel;

                dest.Capacity = resampleCount;

                double minY = double.MaxValue;
                double maxY = double.MinValue;
                var yArray = yValues.ToUncheckedList();

                var j = 0;
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    var ay = yArray[i];
                    // A NaN ay is chosen by both ternaries, and the next point then displaces it.
                    // A group ending in NaN therefore emits a NaN midpoint.
                    minY = minY < ay ? minY : ay;
                    maxY = maxY > ay ? maxY : ay;

                    if (++j < howManyPointPerPixel)
                        continue;

                    // Calculate the correct x value to add at.
                    var xValue = resamplingParamsIsCategoryData ? i : ConvertXToDouble(xValues[i]);
                    // The index and X both come from the group's last point i, as in the sbyte
                    // version.
                    PointSeriesExtensions.AddPoint(dest, i, xValue, 0.5 * (maxY + minY));

                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    j = 0;
                }
            }
        }
    }
}
