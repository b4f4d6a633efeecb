/*
 * Downsamples series with long X values and float or int Y values into an IPointSeries, so the
 * number of drawn points follows the viewport width rather than the data size. Execute clears the
 * output, checks whether resampling is needed, turns Auto into a concrete mode from the data
 * flags, then hands off to one reducer. The Min, Max and Mid reducers split the point range into
 * fixed-size buckets, about two per pixel, and add one point for each full bucket. The
 * uneven-spacing path first works out X bounds and then hands off to a range resampler. The
 * pointSeries argument is the output that the chosen path appends to.
 */
using System.Collections.Generic;
using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        #region Inner classes

        private partial class LongFloatResampler : PointResamplerBase<long, float>
        {
            /// <summary>
            /// Entry point for float Y values: picks a mode and fills pointSeries with the points
            /// within resamplingParams.PointRange.
            /// </summary>
            public sealed override void Execute(IList<long> xValues, IList<float> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                // Clearing first means every branch starts from an empty series, including the
                // default case, which adds nothing.
                pointSeries.Clear(false);
                // When ShouldResample declines, every point in the range is copied through
                // ResampleNone with the real category flag, and no mode is resolved.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // The order of the checks matters: category data is tested first, so it gets
                // MinMax whatever the sorted flag says. Only non-category data is checked for
                // sortedness, and only sorted data is checked for even spacing.
                if (resamplingMode == ResamplingMode.Auto)
                {
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        // Unsorted, non-category data is drawn without any point reduction.
                        resamplingMode = ResamplingMode.None;
                    }
                    else if (resamplingParams.IsEvenlySpacedData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else
                    {
                        // Sorted data that is not evenly spaced takes the path that works out X
                        // bounds from the visible range.
                        resamplingMode = ResamplingMode.MinMaxWithUnevenSpacing;
                    }
                }

                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                    {
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    }
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                    {
                        ResampleMinMaxWithUnevenSpacing(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    }
                    case ResamplingMode.Max:
                    {
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    }
                    case ResamplingMode.MinOrMax:
                    {
                        // MinOrMax shares the MinMax reducer and differs only in the final true
                        // argument.
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    }
                    case ResamplingMode.Min:
                    {
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    }
                    case ResamplingMode.Mid:
                    {
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    }
                    case ResamplingMode.None:
                    {
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    }
                    // Auto has been replaced above by the time the switch runs, so this case only
                    // catches values with no branch of their own, and these leave the series
                    // empty.
                    case ResamplingMode.Auto:
                    default:
                    {
                        break;
                    }
                }
            }

            /// <summary>
            /// Keeps the largest Y in each bucket. With 10005 points and a viewport 500 wide, there
            /// are 1000 buckets of 10005/1000 = 10 points each. That gives 1000 output points, and
            /// the last 5 points, which do not fill a bucket, add nothing.
            /// </summary>
            private void ResampleMax(IList<long> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var count = max - min + 1;
                var bucketCount = 2 * viewportWidth;
                var bucketSize = count / bucketCount;
                // The capacity is the number of full buckets: 10005/10 = 1000 in the example
                // above.
                pointSeries.Capacity = count / bucketSize;
                var maxY = double.MinValue;
                var maxIndex = -1;
                var array = yValues.ToUncheckedList();
                var itemsInBucket = 0;
                for (var i = min; i <= max; i++)
                {
                    double y = array[i];
                    // The negated test replaces the running max on ties, so the later index wins.
                    // It also replaces it when y is NaN, and a NaN max is in turn replaced by the
                    // next value, because comparisons with NaN are false.
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    if (++itemsInBucket < bucketSize)
                    {
                        continue;
                    }

                    // The X value is taken from the bucket's last point, while the index passed
                    // below is the one where the max was found. For category data, X is simply the
                    // position i.
                    var x = (isCategoryData ? i : ConvertXToDouble(xValues[i]));
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                    // After this reset, the first point of the next bucket always becomes the new
                    // max, since !(double.MinValue > y) holds for every float, NaN included. So
                    // maxIndex never carries over a stale index.
                    maxY = double.MinValue;
                    itemsInBucket = 0;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest Y in each bucket, with the same bucket
            /// sizes and the same rule that a trailing partial bucket adds no point.
            /// </summary>
            private void ResampleMin(IList<long> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var count = max - min + 1;
                var bucketCount = 2 * viewportWidth;
                var bucketSize = count / bucketCount;
                pointSeries.Capacity = count / bucketSize;
                var minY = double.MaxValue;
                var minIndex = -1;
                var array = yValues.ToUncheckedList();
                var itemsInBucket = 0;
                for (var i = min; i <= max; i++)
                {
                    double y = array[i];
                    // Ties go to the later index, and a NaN replaces the running min in the same
                    // way as in ResampleMax.
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = i;
                    }

                    if (++itemsInBucket < bucketSize)
                    {
                        continue;
                    }

                    var x = (isCategoryData ? i : ConvertXToDouble(xValues[i]));
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                    // Resetting to double.MaxValue makes the next bucket's first point always win
                    // the comparison.
                    minY = double.MaxValue;
                    itemsInBucket = 0;
                }
            }

            /// <summary>
            /// Emits one value per bucket: the midpoint of that bucket's min and max. For a bucket
            /// with values 2, 8 and 5, the output is 0.5 * (8 + 2) = 5.
            /// </summary>
            private void ResampleMid(IList<long> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var count = max - min + 1;
                var bucketCount = 2 * viewportWidth;
                var bucketSize = count / bucketCount;
                pointSeries.Capacity = count / bucketSize;
                var minY = double.MaxValue;
                var maxY = double.MinValue;
                var array = yValues.ToUncheckedList();
                var itemsInBucket = 0;
                for (var i = min; i <= max; i++)
                {
                    double y = array[i];
                    // Ternaries rather than Math.Min and Math.Max; a NaN y is taken here because
                    // the comparison is false, and the next value replaces it.
                    minY = ((minY < y) ? minY : y);
                    maxY = ((maxY > y) ? maxY : y);
                    if (++itemsInBucket < bucketSize)
                    {
                        continue;
                    }

                    var x = (isCategoryData ? i : ConvertXToDouble(xValues[i]));
                    // No single source point produces the midpoint, so both the index and the X
                    // value come from the bucket's last point.
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (maxY + minY));
                    minY = double.MaxValue;
                    maxY = double.MinValue;
                    itemsInBucket = 0;
                }
            }

            /// <summary>
            /// Sets the capacity from the viewport, not from the point count, then delegates to
            /// ResampleRange between the computed X bounds. It returns the same pointSeries
            /// instance that it was given.
            /// </summary>
            private IPointSeries ResampleMinMaxWithUnevenSpacing(IList<long> xValues, IList<float> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                GetViewportBounds(xValues, pointRange, visibleRange, out var visibleMin, out var visibleMax);
                var max = pointRange.Max;
                var min = pointRange.Min;
                // Two points per pixel plus one: a viewport 400 wide gives a capacity of 801.
                pointSeries.Capacity = viewportWidth * 2 + 1;
                ResampleRange(xValues, yValues, pointSeries, min, max, visibleMin, visibleMax, viewportWidth, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Works out the X interval that bounds resampling.
            /// </summary>
            private void GetViewportBounds(IList<long> xValues, IndexRange indexRange, IRange visibleRange, out double min, out double max)
            {
                var firstX = ConvertXToDouble(xValues[indexRange.Min]);
                var lastX = ConvertXToDouble(xValues[indexRange.Max]);
                // A null visible range, or one that is an IndexRange, falls back to the X values
                // at the first and last indices of the point range. Any other range is converted
                // to doubles directly.
                if (visibleRange == null || visibleRange as IndexRange != null)
                {
                    min = firstX;
                    max = lastX;
                }
                else
                {
                    min = visibleRange.Min.ToDouble();
                    max = visibleRange.Max.ToDouble();
                }
            }

            /// <summary>
            /// Walks raw pointers from index, keeping the min and max Y and their indices. It stops
            /// when X exceeds xLimit, when maxCount points have been read, or when Y switches
            /// between NaN and non-NaN. The first X and Y are read before any check, so both
            /// pointers must address at least one element.
            /// </summary>
            private static unsafe bool ScanValues(
                long* xPointer,
                float* yPointer,
                int index,
                int maxCount,
                double xLimit,
                out double minY,
                out double maxY,
                out int minIndex,
                out int maxIndex,
                out int scannedCount)
            {
                scannedCount = 0;
                minIndex = index;
                maxIndex = index;
                var x = ConvertXToDouble(*xPointer);
                var y = ConvertYToDouble(*yPointer);
                // Seeding min and max with the first Y means that a scan which stops at once
                // (first X above xLimit) reports scannedCount 0, with minY and maxY both equal to
                // that Y.
                minY = maxY = y;
                var isNaNRun = false;
                var hasMore = true;
                while (x <= xLimit && hasMore)
                {
                    var isNaN = double.IsNaN(y);
                    // The first scanned value fixes whether this run is NaN or not. Any later
                    // change of NaN-ness ends the scan before that value is counted. For Y values
                    // 3, 7, NaN, 1, the scan stops at NaN with scannedCount 2, minY 3 and maxY 7.
                    if (scannedCount == 0)
                    {
                        isNaNRun = isNaN;
                    }
                    else if (isNaNRun != isNaN)
                    {
                        break;
                    }

                    // The <= and >= tests let later equal values take the index. In a NaN run both
                    // tests are false, so min and max stay NaN at the first index.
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
                    scannedCount++;
                    hasMore = scannedCount < maxCount;
                    // The pointers move on only while more points are allowed, so the scan never
                    // reads past maxCount elements.
                    if (hasMore)
                    {
                        x = ConvertXToDouble(*(xPointer = xPointer + 1));
                        y = ConvertYToDouble(*(yPointer = yPointer + 1));
                    }
                }

                // Returns true when the scanned run held real values, and false when it was a run
                // of NaN.
                return !isNaNRun;
            }

            private static double ConvertXToDouble(long value)
            {
                // Converting long to double is implicit. Magnitudes above 2^53 can lose precision,
                // so nearby large X values may map to the same double.
                return value;
            }

            private static double ConvertYToDouble(float value)
            {
                // Every float is exactly representable as a double, so this widening loses
                // nothing.
                return value;
            }
        }

        private partial class LongIntResampler : PointResamplerBase<long, int>
        {
            /// <summary>
            /// Same mode choice and dispatch as the float resampler. The only difference is that
            /// the uneven-spacing mode calls ResampleUneven.
            /// </summary>
            public sealed override void Execute(IList<long> xValues, IList<int> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                var viewportWidth = resamplingParams.ViewportWidth;
                pointSeries.Clear(false);
                // As in the float version, a declined resample copies all points in the range and
                // skips the choice of mode.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    ResampleNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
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
                    case ResamplingMode.MinMax:
                    {
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    }
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                    {
                        ResampleUneven(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    }
                    case ResamplingMode.Max:
                    {
                        ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    }
                    case ResamplingMode.MinOrMax:
                    {
                        ResampleMinMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    }
                    case ResamplingMode.Min:
                    {
                        ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    }
                    case ResamplingMode.Mid:
                    {
                        ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    }
                    case ResamplingMode.None:
                    {
                        ResampleNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                    }
                    // Unreachable for Auto after the rewrite above; other unhandled values leave
                    // the cleared series empty.
                    case ResamplingMode.Auto:
                    default:
                    {
                        break;
                    }
                }
            }

            /// <summary>
            /// Integer counterpart of the float ResampleMin, with the same bucket sizes, tie rule
            /// and dropped partial bucket. With 2000 points and a viewport 100 wide, the bucket
            /// size is 10 and 200 points are produced.
            /// </summary>
            private void ResampleMin(IList<long> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var count = max - min + 1;
                var bucketCount = 2 * viewportWidth;
                var bucketSize = count / bucketCount;
                pointSeries.Capacity = count / bucketSize;
                var minY = double.MaxValue;
                var minIndex = -1;
                var array = yValues.ToUncheckedList();
                var itemsInBucket = 0;
                for (var i = min; i <= max; i++)
                {
                    // Each int converts to double exactly, so the min keeps the source value.
                    double y = array[i];
                    if (!(minY < y))
                    {
                        minY = y;
                        minIndex = i;
                    }

                    if (++itemsInBucket < bucketSize)
                    {
                        continue;
                    }

                    // As in the float version, X comes from the bucket's last point while the
                    // index is the one where the min was found.
                    var x = (isCategoryData ? i : ConvertLong(xValues[i]));
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, minY);
                    minY = double.MaxValue;
                    itemsInBucket = 0;
                }
            }

            /// <summary>
            /// Integer counterpart of the float ResampleMax; an int Y can never be NaN, so only the
            /// tie rule (the later index wins) affects which index is kept.
            /// </summary>
            private void ResampleMax(IList<long> xValues, IList<int> yValues, IndexRange pointRange, int viewportWidth, bool isCategoryData, IPointSeries pointSeries)
            {
                var max = pointRange.Max;
                var min = pointRange.Min;
                var count = max - min + 1;
                var bucketCount = 2 * viewportWidth;
                var bucketSize = count / bucketCount;
                pointSeries.Capacity = count / bucketSize;
                var maxY = double.MinValue;
                var maxIndex = -1;
                var array = yValues.ToUncheckedList();
                var itemsInBucket = 0;
                for (var i = min; i <= max; i++)
                {
                    double y = array[i];
                    if (!(maxY > y))
                    {
                        maxIndex = i;
                        maxY = y;
                    }

                    if (++itemsInBucket < bucketSize)
                    {
                        continue;
                    }

                    var x = (isCategoryData ? i : ConvertLong(xValues[i]));
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, maxY);
                    // Resetting to double.MinValue makes the next bucket's first int always become
                    // the new max, so maxIndex is always refreshed.
                    maxY = double.MinValue;
                    itemsInBucket = 0;
                }
            }
        }
        #endregion

    }
}
