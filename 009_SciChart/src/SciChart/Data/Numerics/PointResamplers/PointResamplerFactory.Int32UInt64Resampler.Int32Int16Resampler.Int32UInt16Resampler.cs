/*
 * Provides the int-x resamplers for ulong, short and ushort y values, as partial classes nested in
 * PointResamplerFactory. Execute clears the output series and falls back to ResamplingNone when
 * PointResamplerBase.ShouldResample declines. Otherwise it resolves Auto to a concrete mode from
 * the category, sorted and even-spacing flags and routes to one mode method, which appends points
 * to that same IPointSeries. The Max, Min and Mid methods walk the point range in fixed buckets of
 * pow / (2 * viewPortWidth) points and emit one point per full bucket. The uneven-spacing path
 * first picks an x window with GetDataRange. FindExtremeIndices is a pointer scan that finds the
 * min and max of a run of consecutive points bounded by an x limit and a count.
 */
using System.Collections.Generic;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class Int32UInt64Resampler : PointResamplerBase<int, ulong>
        {
            /// <summary>
            /// Scans forward from the given pointers while x stays at or below xMax and fewer than
            /// maxCount points have been read, tracking the lowest and highest y and their absolute
            /// indices; count reports how many points the run covered, and the return value is true
            /// when the run is made of non-NaN y values. The first x and y are dereferenced before
            /// any check, so the pointers must address at least one readable element.
            /// </summary>
            private static unsafe bool FindExtremeIndices(int* xValues, ulong* yValues, int startIndex, int maxCount, double xMax, out double min, out double max, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                // Seeding both indices with startIndex keeps them valid even when the loop exits
                // before its first pass, for example when the first x already exceeds xMax, in
                // which case count stays 0 and the method returns true.
                minIndex = maxIndex = startIndex;

                double x = IntToDouble(*xValues);
                double y = ULongToDouble(*yValues);
                // Seeding min and max with the first y means that on the first pass both
                // comparisons hold, so both indices are set from real data rather than from a
                // sentinel.
                min = max = y;

                bool isNaN = false;
                bool hasMore = true;
                while (x <= xMax && hasMore)
                {
                    bool yIsNaN = double.IsNaN(y);
                    // The first point fixes whether the run is NaN or not; a later point with the
                    // other NaN state ends the run without being counted, so NaN and non-NaN
                    // values are never mixed in one min/max result.
                    if (count == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

                    // The <= and >= comparisons let later points win ties: for y values 3, 1, 1 at
                    // indices 5, 6, 7, minIndex ends at 7 and maxIndex at 5.
                    if (y <= min)
                    {
                        minIndex = startIndex;
                        min = y;
                    }
                    if (y >= max)
                    {
                        maxIndex = startIndex;
                        max = y;
                    }

                    // startIndex moves with the loop, so minIndex and maxIndex are
                    // absolute indices into the source, not offsets within the run.
                    startIndex++;
                    count++;
                    // The next x and y are only read while more points are allowed, so the
                    // pointers never advance past maxCount elements; with maxCount 3 the loop
                    // reads exactly three pairs at most.
                    hasMore = count < maxCount;
                    if (hasMore)
                    {
                        x = IntToDouble(*(++xValues));
                        y = ULongToDouble(*(++yValues));
                    }
                }

                // A run that ends because of xMax or maxCount keeps the NaN state of its first
                // point, so the caller can tell a NaN run from a real one.
                return !isNaN;
            }

            private static double IntToDouble(int xVal)
            {
                return xVal;
            }

            /// <summary>
            /// The implicit ulong-to-double conversion rounds values above 2^53 to the nearest
            /// double, so for example 2^53 + 1 comes back as 2^53 and two nearby large y values can
            /// compare equal.
            /// </summary>
            private static double ULongToDouble(ulong yVal)
            {
                return yVal;
            }
        }

        private partial class Int32Int16Resampler : PointResamplerBase<int, short>
        {
            /// <summary>
            /// Clears the output series, then either copies points unchanged or dispatches to one
            /// resampling method; every path writes into pointSeries rather than returning a new
            /// series.
            /// </summary>
            public override sealed void Execute(IList<int> xValues, IList<short> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewPortWidth = resamplingParams.ViewportWidth;
                // Clearing first keeps points from an earlier call out of the new result, since
                // each mode method only appends.
                pointSeries.Clear(false);
                // When ShouldResample declines, the points are copied through ResamplingNone with
                // the caller's category flag, and the Auto mapping and switch below are skipped.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewPortWidth))
                {
                    ResamplingNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Auto becomes MinMax for category data, None for unsorted data, MinMax for sorted
                // evenly spaced data, and MinMaxWithUnevenSpacing for sorted unevenly spaced data;
                // the checks run in that order, so category data picks MinMax even when it is
                // unsorted.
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
                    // This branch passes false as the category flag, unlike the early fallback
                    // above, which forwards IsCategoryData.
                    case ResamplingMode.None:
                        ResamplingNone(xValues, yValues, pointRange, false, pointSeries);
                        break;

                    case ResamplingMode.MinMax:
                        ResamplingMinMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleMinMaxUnevenSpacing(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    // MinOrMax shares ResamplingMinMax with MinMax and differs only in the
                    // trailing true argument.
                    case ResamplingMode.MinOrMax:
                        ResamplingMinMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMin(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMid(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    // An unrecognised mode adds nothing, so the series is left empty after the
                    // Clear above.
                    default:
                        break;
                }
            }

            /// <summary>
            /// Implements the Resampling Mode Max
            /// </summary>
            private void ResampleMax(IList<int> xValues, IList<short> yValues, IndexRange pointRange, int viewPortWidth, bool isCategoryData, IPointSeries resampledPointSeries)
            {
                var startIndex = pointRange.Min;
                var endIndex = pointRange.Max;

                // pow is the inclusive point count and step the bucket size: for pointRange 0..999
                // and viewPortWidth 100, pow is 1000, whiwating 200, step 5 and count 200 output
                // points.
                var pow = (endIndex - startIndex + 1);
                var whiwating = 2 * viewPortWidth;
                var step = pow / whiwating;
                var count = pow / step;

                // Presizing the series to count avoids regrowth while the loop appends one point
                // per full bucket.
                resampledPointSeries.Capacity = count;

                // double.MinValue is the most negative finite double, so the first short value of
                // a bucket always satisfies max <= value and sets maxIndex.
                double max = double.MinValue;
                int maxIndex = -1;

                var ys = yValues.ToUncheckedList();

                int j = 0;
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    double value = ys[i];
                    // The <= lets a later equal value take the index: with step 3 and y values 4,
                    // 7, 7 at indices 10, 11, 12, the bucket emits max 7 with index 12.
                    if (max <= value)
                    {
                        maxIndex = i;
                        max = value;
                    }

                    // j counts points in the current bucket; a point is emitted only when it
                    // reaches step, so points after the last full bucket produce no output.
                    if (++j < step)
                    {
                        continue;
                    }

                    // The x comes from the bucket's last index i, not from maxIndex, so the
                    // emitted point sits at the bucket's right edge while carrying the index of
                    // the maximum; category data uses the index itself as x.
                    double xMed = isCategoryData ? i : IntToDouble(xValues[i]);

                    PointSeriesExtensions.AddPoint(resampledPointSeries, maxIndex, xMed, max);
                    // Resetting to double.MinValue means the first value of the next bucket always
                    // replaces it, so maxIndex never carries over from the previous bucket.
                    max = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Implements the Resampling Mode Min
            /// </summary>
            private void ResampleMin(IList<int> xValues, IList<short> yValues, IndexRange pointRange, int viewPortWidth, bool isCategoryData, IPointSeries resampledPointSeries)
            {
                var startIndex = pointRange.Min;
                var endIndex = pointRange.Max;

                var pow = (endIndex - startIndex + 1);
                var whiwating = 2 * viewPortWidth;
                var step = pow / whiwating;
                var count = pow / step;

                resampledPointSeries.Capacity = count;

                // double.MaxValue starts above every short, so the first value of a bucket always
                // satisfies min >= value and sets minIndex, as the Max variant does with MinValue.
                double min = double.MaxValue;
                int minIndex = -1;

                var ys = yValues.ToUncheckedList();

                int j = 0;
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    double value = ys[i];
                    // With >=, ties go to the later index: y values 2, 2, 5 at indices 0, 1, 2
                    // emit min 2 with index 1 when step is 3.
                    if (min >= value)
                    {
                        min = value;
                        minIndex = i;
                    }

                    if (++j < step)
                    {
                        continue;
                    }

                    double xMed = isCategoryData ? i : IntToDouble(xValues[i]);

                    // Resetting min to double.MaxValue after each emit means minIndex is
                    // overwritten by the first point of the next bucket and never carries over.
                    PointSeriesExtensions.AddPoint(resampledPointSeries, minIndex, xMed, min);
                    min = double.MaxValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Implements the Resampling Mode Mid
            /// </summary>
            private void ResampleMid(IList<int> xValues, IList<short> yValues, IndexRange pointRange, int viewPortWidth, bool isCategoryData, IPointSeries resampledPointSeries)
            {
                int startIndex = pointRange.Min;
                int endIndex = pointRange.Max;

                // Buckets are sized exactly as in ResampleMax and ResampleMin, so all three emit
                // the same number of points for the same range and width.
                var pow = (endIndex - startIndex + 1);
                var whiwating = 2 * viewPortWidth;
                var step = pow / whiwating;
                var count = pow / step;

                resampledPointSeries.Capacity = count;

                double min = double.MaxValue;
                double max = double.MinValue;

                var ys = yValues.ToUncheckedList();

                int j = 0;
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    double value = ys[i];
                    // min and max are tracked without indices because only their average is
                    // emitted.
                    min = min < value ? min : value;
                    max = max > value ? max : value;

                    if (++j < step)
                    {
                        continue;
                    }

                    double xMed = isCategoryData ? i : IntToDouble(xValues[i]);

                    // The emitted y is the midpoint of the bucket's range and the index is the
                    // bucket's last point: for y values 2, 8, 5 at indices 3, 4, 5 the point has
                    // index 5 and y 5.
                    PointSeriesExtensions.AddPoint(resampledPointSeries, i, xMed, 0.5 * (max + min));
                    min = double.MaxValue;

                    max = double.MinValue;
                    j = 0;
                }
            }

            /// <summary>
            /// Implements the Resampling Mode MinMaxWithUnevenSpacing
            /// </summary>
            /// <param name="xValues"> The X values </param>
            /// <param name="yValues"> The Y values </param>
            /// <param name="pointRange"> The starting and ending points for resampling </param>
            /// <param name="viewPortWidth"> Allows for accurate calculation of the buckets and reduction of excessive points </param>
            /// <param name="isCategoryData"> A Value specifying if the Data is a Category </param>
            /// <param name="visibleRange"> An <see cref="IRange"/> specifying the currently visible X-range </param>
            /// <param name="resampledPointSeries"> An <see cref="IPointSeries"/> containing the final values </param>
            /// <returns> An <see cref="IPointSeries"/> </returns>
            private IPointSeries ResampleMinMaxUnevenSpacing(IList<int> xValues, IList<short> yValues, IndexRange pointRange, int viewPortWidth, bool isCategoryData, IRange visibleRange, IPointSeries resampledPointSeries)
            {
                double xMin;
                double xMax;
                // The x window is resolved first so the bucket pass can work against visible x
                // bounds rather than only against the point range.
                GetDataRange(xValues, pointRange, visibleRange, out xMin, out xMax);

                var startIndex = pointRange.Min;
                var endIndex = pointRange.Max;

                // The capacity allows two points per unit of viewport width plus one, for example
                // 1601 when viewPortWidth is 800.
                resampledPointSeries.Capacity = viewPortWidth * 2 + 1;

                ResampleUnevenBuckets(xValues, yValues, resampledPointSeries, startIndex, endIndex, xMin, xMax, viewPortWidth, isCategoryData);

                // The returned series is the same instance that was passed in; Execute ignores
                // this return value and relies on the points already added.
                return resampledPointSeries;
            }

            /// <summary>
            /// Will Adjust the range in accordance with a passed in <see cref="IRange"/> if required.
            /// </summary>
            /// <param name="xValues"> The X values </param>
            /// <param name="pointRange"> The starting and ending points for resampling </param>
            /// <param name="visibleRange"> An <see cref="IRange"/> specifying the currently visible X-range </param>
            /// <param name="xMin"> The lower X bound </param>
            /// <param name="xMax"> The upper X bound </param>
            private void GetDataRange(IList<int> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // By default the window spans the x values at both ends of pointRange, for example
                // 10 and 90 when those indices hold 10 and 90.
                xMin = IntToDouble(xValues[pointRange.Min]);
                xMax = IntToDouble(xValues[pointRange.Max]);

                if (visibleRange != null)
                {
                    // An IndexRange visible range keeps the x values read from pointRange; any
                    // other non-null range replaces both bounds with its own Min and Max converted
                    // to double, and a null range keeps the defaults.
                    if (visibleRange is IndexRange)
                    {
                        return;
                    }

                    xMin = visibleRange.Min.ToDouble();
                    xMax = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Same run scan as the ulong variant but reading short y values; the loop advances the
            /// x and y pointers together, so both arrays must be aligned to the same start index.
            /// </summary>
            private static unsafe bool FindExtremeIndices(int* xValues, short* yValues, int startIndex, int maxCount, double xMax, out double min, out double max, out int minIndex, out int maxIndex, out int count)
            {
                count = 0;
                minIndex = maxIndex = startIndex;

                double x = IntToDouble(*xValues);
                double y = ShortToDouble(*yValues);
                min = max = y;

                bool isNaN = false;
                bool hasMore = true;
                while (x <= xMax && hasMore)
                {
                    bool yIsNaN = double.IsNaN(y);
                    if (count == 0)
                    {
                        isNaN = yIsNaN;
                    }
                    else if (isNaN != yIsNaN)
                    {
                        break;
                    }

                    if (y <= min)
                    {
                        minIndex = startIndex;
                        min = y;
                    }
                    if (y >= max)
                    {
                        maxIndex = startIndex;
                        max = y;
                    }

                    startIndex++;
                    count++;
                    hasMore = count < maxCount;
                    if (hasMore)
                    {
                        x = IntToDouble(*(++xValues));
                        y = ShortToDouble(*(++yValues));
                    }
                }

                return !isNaN;
            }

            /// <summary>
            /// Every int converts to double exactly, so x comparisons against xMax lose no
            /// precision.
            /// </summary>
            private static double IntToDouble(int xVal)
            {
                return xVal;
            }

            /// <summary>
            /// Every short converts to double exactly, so the min and max found here match the
            /// stored values.
            /// </summary>
            private static double ShortToDouble(short yVal)
            {
                return yVal;
            }
        }

        private partial class Int32UInt16Resampler : PointResamplerBase<int, ushort>
        {
            /// <summary>
            /// Resolves Auto and handles the fallback exactly as the short resampler does, but
            /// routes MinMaxWithUnevenSpacing, Max, Min and Mid to the ushort-specific methods
            /// ResampleOverRange, ResampleMaxOfUShort, ResampleMinOfUShort and
            /// ResampleMinMaxOfUShort.
            /// </summary>
            public override sealed void Execute(IList<int> xValues, IList<ushort> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewPortWidth = resamplingParams.ViewportWidth;
                // The series is cleared before any branch, so the fallback and every mode start
                // from an empty output.
                pointSeries.Clear(false);
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewPortWidth))
                {
                    ResamplingNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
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
                    case ResamplingMode.None:
                        ResamplingNone(xValues, yValues, pointRange, false, pointSeries);
                        break;

                    case ResamplingMode.MinMax:
                        ResamplingMinMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;

                    // Only this uneven-spacing branch receives the visible range; the other modes
                    // work from pointRange and viewPortWidth alone.
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        ResampleOverRange(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;

                    case ResamplingMode.Max:
                        ResampleMaxOfUShort(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.MinOrMax:
                        ResamplingMinMax(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;

                    case ResamplingMode.Min:
                        ResampleMinOfUShort(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    case ResamplingMode.Mid:
                        ResampleMinMaxOfUShort(xValues, yValues, pointRange, viewPortWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
