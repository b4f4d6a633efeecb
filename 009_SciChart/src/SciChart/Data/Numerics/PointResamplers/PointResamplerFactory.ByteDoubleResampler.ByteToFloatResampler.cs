/*
 * Resamples byte X values paired with double or float Y values into a point series, so that a
 * large index range shrinks to about two points per pixel of viewport width. Execute on the float
 * variant clears the series and decides whether to resample at all. It turns Auto into a concrete
 * mode using the category, sorted and evenly-spaced flags, then dispatches to one reducer. The
 * Min, Max and Mid reducers cut the range into fixed-size groups and emit one point per complete
 * group, while the uneven-spacing path fixes X bounds with GetValueRange and hands the work to
 * ResampleUnevenSpacingCore. TryFindExtremes walks raw pointers over X and Y to gather the
 * extremes of a run bounded by an X limit.
 */
namespace SciChart.Data.Numerics.PointResamplers
{
    using System.Collections.Generic;

    using SciChart.Core.Extensions;
    using SciChart.Data.Extensions;
    using SciChart.Data.Model;

    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class ByteDoubleResampler : PointResamplerBase<byte, double>
        {
            /// <summary>
            /// Assign to resampled pointSeries Min values of yValues within pre-calculated range
            /// </summary>
            private void ResampleMin(IList<byte> xValues, IList<double> yValues, IndexRange pointRange, int pixelsPerPoint,
                bool isCategory, IPointSeries pointSeries)
            {
                double x;
                double yMin;

                int max = pointRange.Max;
                int min = pointRange.Min;
                // Groups are pointsCount / (2 * pixelsPerPoint) points wide, using integer
                // division, and capacity is the number of whole groups. Example: Min 0, Max 999
                // and pixelsPerPoint 100 give pointsCount 1000, width 200, groupSize 5 and
                // capacity 200.
                var pointsCount = max - min + 1;
                var width = 2 * pixelsPerPoint;
                var groupSize = pointsCount / width;
                var capacity = pointsCount / groupSize;
                pointSeries.Capacity = capacity;    // reserve enough space to make future resizing unnecessary    
                // The loop indexes this array with the same absolute indices min..max as yValues.
                double[] uncheckedYValues = yValues.ToUncheckedList();
                double yValue;
                var resultIndex = -1;
                yMin = double.MaxValue;
                var counter = 0;
                for (int index = min; index <= max; index++)
                {
                    yValue = uncheckedYValues[index];
                    // The negated test also accepts a value equal to the current minimum, so ties
                    // move resultIndex to the later point. A NaN also replaces the minimum,
                    // because every comparison with NaN is false.
                    if (!(yMin < yValue))
                    {
                        yMin = yValue;
                        resultIndex = index;
                    }

                    // A point is emitted only when counter reaches groupSize, so points after the
                    // last complete group are dropped. Example: 1003 points with groupSize 5 emit
                    // 200 points and skip the last 3.
                    if (++counter < groupSize)
                    {
                        continue;
                    }

                    // X comes from the group's last index, or is that index itself for category
                    // data, while the point's index is where the minimum was found. The two can
                    // differ within one group.
                    x = isCategory ? index : ByteToDouble(xValues[index]);
                    PointSeriesExtensions.AddPoint(pointSeries, resultIndex, x, yMin);
                    // Resetting yMin and counter starts the next group from scratch.
                    yMin = double.MaxValue;
                    counter = 0;
                }
            }

            /// <summary>
            /// Assign to resampled pointSeries midpoint values of yValues within pre-calculated range
            /// </summary>
            private void ResampleMid(IList<byte> xValues, IList<double> yValues, IndexRange pointRange, int pixelsPerPoint,
                bool isCategory, IPointSeries pointSeries)
            {
                double x;
                double yMin, yMax;
                double yMid;

                int max = pointRange.Max;
                int min = pointRange.Min;
                // Group size and capacity are computed exactly as in ResampleMin.
                var pointsCount = max - min + 1;
                var width = 2 * pixelsPerPoint;
                var groupSize = pointsCount / width;
                var capacity = pointsCount / groupSize;
                pointSeries.Capacity = capacity;    // reserve enough space to make future resizing unnecessary    
                double[] uncheckedYValues = yValues.ToUncheckedList();
                double yValue;
                yMin = double.MaxValue;
                yMax = double.MinValue;
                var counter = 0;
                for (int index = min; index <= max; index++)
                {
                    yValue = uncheckedYValues[index];
                    // A value equal to the current extreme leaves it unchanged.
                    yMin = yMin < yValue ? yMin : yValue;
                    yMax = yMax > yValue ? yMax : yValue;

                    if (++counter < groupSize)
                    {
                        continue;
                    }

                    x = isCategory ? index : ByteToDouble(xValues[index]);
                    // The emitted Y is the midpoint of the group's extremes, not the mean of its
                    // values. Example: values 2, 8, 5 give 0.5 * (8 + 2) = 5.
                    yMid = 0.5 * (yMax + yMin);
                    // Both the stored index and X refer to the last point of the group.
                    PointSeriesExtensions.AddPoint(pointSeries, index, x, yMid);
                    yMin = double.MaxValue;
                    yMax = double.MinValue;
                    counter = 0;
                }
            }

            private IPointSeries ResampleUnevenSpacing(IList<byte> xValues, IList<double> yValues, IndexRange pointRange,
                int viewportWidth, bool isCategory, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin;
                double xMax;
                // The X bounds are the first and last X of the point range, or the visible range
                // bounds.
                GetValueRange(xValues, pointRange, visibleRange, out xMin, out xMax);

                int min = pointRange.Min;
                int max = pointRange.Max;
                // Sized by pixels rather than by points. Example: viewportWidth 500 reserves 1001
                // slots.
                var capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;    // reserve enough space to make future resizing unnecessary    
                // ResampleUnevenSpacingCore fills the series from indices min..max using the X
                // bounds computed above.
                ResampleUnevenSpacingCore(xValues, yValues, pointSeries, min, max, xMin, xMax, viewportWidth, isCategory);

                // The same series instance that was passed in is returned.
                return pointSeries;
            }

            /// <summary>
            /// Gets the X range of the point range, or the visible range when one is given that is not an index range
            /// </summary>
            private void GetValueRange(IList<byte> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // Both ends of the point range are read even when the visible range overrides
                // them, so pointRange.Min and pointRange.Max must be valid indices into xValues.
                var firstX = ByteToDouble(xValues[pointRange.Min]);
                var lastX = ByteToDouble(xValues[pointRange.Max]);
                xMax = lastX;

                // Only a non-null visible range of a type other than IndexRange replaces the
                // bounds. Null or an IndexRange keeps the first and last X of the point range.
                if (visibleRange != null && visibleRange is IndexRange == false)
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                    return;
                }
                xMin = firstX;
            }

            /// <summary>
            /// xBase and yBase must address the element at pointIndex. The scan consumes at most
            /// pointCount points while X stays at or below constraint, and reports the min and max
            /// Y, their indices, and how many points it consumed. Example: X 1, 2, 3, 5 and Y 4, 7,
            /// NaN, 1 with constraint 3 stop at the NaN after 2 points: min 4 at the start index,
            /// max 7 at the next index, and the result is true.
            /// </summary>
            private static unsafe bool TryFindExtremes(byte* xBase, double* yBase, int pointIndex, int pointCount, double constraint, out double minValue, out double maxValue,
                out int minIndex, out int maxIndex, out int pointsCounter)
            {
                pointsCounter = 0;
                minIndex = maxIndex = pointIndex;

                // The first X and Y are read before any check, so at least one element must be
                // readable. If that X already exceeds constraint, the loop never runs,
                // pointsCounter stays 0 and the method returns true with both extremes equal to
                // the first Y.
                var xValue = ByteToDouble(*xBase);
                var yValue = DoubleIdentity(*yBase);
                maxValue = minValue = yValue;

                bool isNaNGroup = false;
                bool hasMorePoints = true;

                while (xValue <= constraint && hasMorePoints)
                {
                    // The first point decides whether the run is NaN or real. The loop stops
                    // before the first point whose NaN state differs, without counting it, so
                    // pointsCounter tells the caller where the next run begins.
                    var isNaN = double.IsNaN(yValue);
                    if (pointsCounter == 0)
                    {
                        isNaNGroup = isNaN;
                    }
                    else if (isNaNGroup != isNaN)
                    {
                        break;
                    }

                    // Using <= and >= moves the indices to the later point on ties. In a NaN run
                    // both tests are false, so both extremes stay the first NaN at the starting
                    // index.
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
                    pointIndex++;
                    pointsCounter++;

                    // The pointers advance only when another point remains, so no more than
                    // pointCount elements are ever read.
                    hasMorePoints = pointsCounter < pointCount;
                    if (hasMorePoints)
                    {
                        xBase = xBase + 1;
                        yBase = yBase + 1;
                        xValue = ByteToDouble(*xBase);
                        yValue = DoubleIdentity(*yBase);
                    }
                }

                // False means the run consisted of NaNs, so its extremes carry no usable values.
                return !isNaNGroup;
            }

            /// <summary>
            /// Widens a byte X to double for comparison with the X limit and for emitted points.
            /// </summary>
            private static double ByteToDouble(byte value)
            {
                return value;
            }

            private static double DoubleIdentity(double value)
            {
                return value;
            }
        }

        private partial class ByteToFloatResampler : PointResamplerBase<byte, float>
        {
            public sealed override void Execute(IList<byte> xValues, IList<float> yValues, ResamplingParams resamplingParams,
                ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                IndexRange pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;
                // The series is cleared first, so an unknown mode that adds nothing still leaves
                // no stale points behind.
                pointSeries.Clear(false);

                // When ShouldResample declines, every point in the range is copied and the
                // requested mode is ignored.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    AddAllPoints(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto is resolved before the switch. Category data maps to MinMax. Otherwise
                // unsorted data maps to None, evenly spaced data to MinMax, and anything else to
                // MinMaxWithUnevenSpacing.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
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

                // viewportWidth is passed as the pixelsPerPoint argument of the grouping reducers,
                // so groups are sized by total pixel width.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        MinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        // MinOrMax shares MinMaxResample with MinMax and differs only by the final
                        // true argument.
                        MinMaxResample(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        // This call always passes false as the category flag, unlike the earlier
                        // AddAllPoints call, which passes IsCategoryData.
                        AddAllPoints(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    // Auto cannot remain after the resolution above. Auto and any unlisted mode
                    // add nothing, so the cleared series stays empty.
                    case ResamplingMode.Auto:
                    default:
                        break;
                }
            }

            /// <summary>
            /// Assign to resampled pointSeries Max values of yValues within pre-calculated range
            /// </summary>
            private void ResampleMax(IList<byte> xValues, IList<float> yValues, IndexRange pointRange, int pixelsPerPoint,
                bool isCategory, IPointSeries pointSeries)
            {
                double x;
                double yMax;

                int max = pointRange.Max;
                int min = pointRange.Min;
                var pointsCount = max - min + 1;
                var width = 2 * pixelsPerPoint;
                var groupSize = pointsCount / width;
                // Group size and capacity follow the same integer division as the double-Y
                // reducers.
                var capacity = (pointsCount) / groupSize;
                pointSeries.Capacity = capacity;    // reserve enough space to make future resizing unnecessary    
                float[] uncheckedYValues = yValues.ToUncheckedList();
                var resultIndex = -1;
                yMax = double.MinValue;
                var counter = 0;
                for (int index = min; index <= max; index++)
                {
                    // Each float Y is widened to double before comparison, so yMax and the emitted
                    // Y are doubles.
                    double yValue = uncheckedYValues[index];

                    // The negated test accepts values at or above the current maximum, so ties
                    // move resultIndex to the later point, and a NaN replaces the maximum.
                    if (!(yMax > yValue))
                    {
                        yMax = yValue;
                        resultIndex = index;
                    }

                    if (++counter < groupSize)
                    {
                        continue;
                    }

                    // X is taken from the group's last index, through ConvertByte unless the data
                    // is category data, while the emitted index is where the maximum was found.
                    x = isCategory ? index : ConvertByte(xValues[index]);
                    PointSeriesExtensions.AddPoint(pointSeries, resultIndex, x, yMax);
                    // Resetting yMax and counter starts the next group from scratch; any
                    // incomplete final group is never emitted.
                    yMax = double.MinValue;
                    counter = 0;
                }
            }

            /// <summary>
            /// Assign to resampled pointSeries Min values of yValues within pre-calculated range
            /// </summary>
            private void ResampleMin(IList<byte> xValues, IList<float> yValues, IndexRange pointRange, int pixelsPerPoint,
                bool isCategory, IPointSeries pointSeries)
            {
                double x;
                double yMin;

                int max = pointRange.Max;
                int min = pointRange.Min;
                var pointsCount = max - min + 1;
                var width = 2 * pixelsPerPoint;
                var groupSize = pointsCount / width;
                // Same grouping rule as ResampleMax: integer division, with one point per complete
                // group.
                var capacity = (pointsCount) / groupSize;
                pointSeries.Capacity = capacity;    // reserve enough space to make future resizing unnecessary    
                float[] uncheckedYValues = yValues.ToUncheckedList();
                var resultIndex = -1;
                yMin = double.MaxValue;
                var counter = 0;
                for (int index = min; index <= max; index++)
                {
                    double yDataSpecific = uncheckedYValues[index];
                    // Accepts values at or below the minimum, so ties move resultIndex to the
                    // later point, and a NaN replaces the minimum.
                    if (!(yMin < yDataSpecific))
                    {
                        yMin = yDataSpecific;
                        resultIndex = index;
                    }

                    if (++counter < groupSize)
                    {
                        continue;
                    }

                    // X belongs to the group's last point, not to resultIndex.
                    x = isCategory ? index : ConvertByte(xValues[index]);
                    PointSeriesExtensions.AddPoint(pointSeries, resultIndex, x, yMin);
                    yMin = double.MaxValue;
                    counter = 0;
                }
            }

            /// <summary>
            /// Assign to resampled pointSeries midpoint values of yValues within pre-calculated range
            /// </summary>
            private void ResampleMid(IList<byte> xValues, IList<float> yValues, IndexRange pointRange, int pixelsPerPoint,
                bool isCategory, IPointSeries pointSeries)
            {
                double x;
                double yMin, yMax;
                double yMid;

                int max = pointRange.Max;
                int min = pointRange.Min;
                var pointsCount = max - min + 1;
                var width = 2 * pixelsPerPoint;
                var groupSize = pointsCount / width;
                // Same grouping rule as the other float reducers.
                var capacity = (pointsCount) / groupSize;
                pointSeries.Capacity = capacity;    // reserve enough space to make future resizing unnecessary    
                float[] uncheckedYValues = yValues.ToUncheckedList();
                yMin = double.MaxValue;
                yMax = double.MinValue;
                var counter = 0;
                for (int index = min; index <= max; index++)
                {
                    double yDataSpecific = uncheckedYValues[index];
                    yMin = yMin < yDataSpecific ? yMin : yDataSpecific;
                    yMax = yMax > yDataSpecific ? yMax : yDataSpecific;

                    if (++counter < groupSize)
                    {
                        continue;
                    }

                    x = isCategory ? index : ConvertByte(xValues[index]);
                    // Midpoint of the group's float extremes computed in double. Example: 1.5 and
                    // 4.5 give 3.
                    yMid = 0.5 * (yMax + yMin);
                    // The emitted point uses the group's last index for both the index and X.
                    PointSeriesExtensions.AddPoint(pointSeries, index, x, yMid);
                    yMin = double.MaxValue;
                    yMax = double.MinValue;
                    counter = 0;
                }
            }

            private IPointSeries ResampleUnevenSpacing(IList<byte> xValues, IList<float> yValues, IndexRange pointRange,
                int viewportWidth, bool isCategory, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin;
                double xMax;
                // The X bounds are the first and last X of the point range, unless a
                // non-IndexRange visible range supplies them.
                GetValueRange(xValues, pointRange, visibleRange, out xMin, out xMax);

                int min = pointRange.Min;
                int max = pointRange.Max;
                // One reserved slot more than twice the pixel count. Example: viewportWidth 300
                // gives 601.
                var capacity = viewportWidth * 2 + 1;
                pointSeries.Capacity = capacity;    // reserve enough space to make future resizing unnecessary    
                // The core routine receives the float Y list together with the reserved series and
                // the bounds.
                ResampleUnevenSpacingCore(xValues, yValues, pointSeries, min, max, xMin, xMax, viewportWidth, isCategory);

                return pointSeries;
            }

            /// <summary>
            /// Gets the X range of the point range, or the visible range when one is given that is not an index range
            /// </summary>
            private void GetValueRange(IList<byte> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // Converted with ConvertByte, this follows the same rule as the double-Y
                // GetValueRange: both range ends must be valid indices into xValues.
                var firstX = ConvertByte(xValues[pointRange.Min]);
                var lastX = ConvertByte(xValues[pointRange.Max]);
                xMax = lastX;

                // Only a non-null visible range that is not an IndexRange overrides the bounds
                // taken from the data.
                if (visibleRange != null && visibleRange is IndexRange == false)
                {
                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                    return;
                }
                xMin = firstX;
            }
        }
    }
}
