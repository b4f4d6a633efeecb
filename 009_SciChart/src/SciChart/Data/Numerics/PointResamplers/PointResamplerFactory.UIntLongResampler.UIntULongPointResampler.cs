/*
 * Downsamples a range of uint x-values with long or ulong y-values into an IPointSeries, so a
 * large index range yields a bounded number of points for a given viewport width. The bucket
 * methods split the index range into 2 × viewport equal buckets and emit one point per full
 * bucket, carrying that bucket's max, min or mid y at the x of the bucket's last index. The range
 * path resolves an x window from the visible range and hands the work to
 * ApplyMinMaxWithUnevenSpacing. ScanExtremes walks raw x/y pointers to collect the extremes of one
 * run of points. Execute on the ulong resampler clears the target series, picks a concrete mode
 * when Auto is requested, and dispatches to one of the algorithms.
 */
using System.Collections.Generic;
using System.Windows;

using SciChart.Core;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    public partial class PointResamplerFactory : IPointResamplerFactory
    {
        private partial class UIntLongResampler : PointResamplerBase<uint, long>
        {
            /// <summary>
            /// Emits one point per full bucket with that bucket's largest y; the point keeps the
            /// index of the maximum but takes the x of the bucket's last index. Example: indices
            /// 0..999 with viewport 100 give 200 buckets of 5, capacity 200, and a point after
            /// indices 4, 9, 14 and so on. Indices after the last full bucket add no point.
            /// </summary>
            private void ResampleMax(IList<uint> xValues, IList<long> yValues, IndexRange pointRange, int viewport, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewport;
                // Integer division truncates, so bucketSize is zero when the range holds fewer
                // than 2 × viewport points, and the division on the next line then throws; this
                // method needs at least that many points.
                int bucketSize = count / bucketCount;
                // One point is added per full bucket, so this is exactly the number of points the
                // loop writes.
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double yMax = double.MinValue;
                int maxIndex = -1;
                // The array is read with the same absolute indices i that xValues uses, starting
                // at pointRange.Min rather than zero.
                long[] values = yValues.ToUncheckedList();
                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = values[i];
                    // The negated test also accepts a y equal to the current maximum, so ties
                    // resolve to the latest index in the bucket; seeding with double.MinValue
                    // ensures the bucket's first value is always taken.
                    if (!(yMax > y))
                    {
                        maxIndex = i;
                        yMax = y;
                    }
                    // Counts points in the current bucket; only when the count reaches bucketSize
                    // does control fall through to emit a point.
                    if (++inBucket < bucketSize)
                    {
                        continue;
                    }
                    // For category data x is the index itself; otherwise it is the uint x-value at
                    // the bucket's last index.
                    double x = isCategoryData ? i : UintToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, yMax);
                    // Resetting yMax and the counter starts the next bucket fresh; maxIndex is not
                    // reset but is overwritten by the next bucket's first value.
                    yMax = double.MinValue;
                    inBucket = 0;
                }
            }

            /// <summary>
            /// Mirror of ResampleMax that keeps the smallest y per bucket; because the test is
            /// negated, ties again go to the latest index.
            /// </summary>
            private void ResampleMin(IList<uint> xValues, IList<long> yValues, IndexRange pointRange, int viewport, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewport;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double yMin = double.MaxValue;
                int minIndex = -1;
                long[] values = yValues.ToUncheckedList();
                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = values[i];
                    if (!(yMin < y))
                    {
                        yMin = y;
                        minIndex = i;
                    }
                    if (++inBucket < bucketSize)
                    {
                        continue;
                    }
                    double x = isCategoryData ? i : UintToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, yMin);
                    yMin = double.MaxValue;
                    inBucket = 0;
                }
            }

            /// <summary>
            /// Emits per full bucket the midpoint of its smallest and largest y, at the bucket's
            /// last index, which also becomes the point's index. Example: bucket values 2, 8, 4
            /// give 0.5 × (8 + 2) = 5.
            /// </summary>
            private void ResampleMidpoint(IList<uint> xValues, IList<long> yValues, IndexRange pointRange, int viewport, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewport;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double yMin = double.MaxValue;
                double yMax = double.MinValue;
                long[] values = yValues.ToUncheckedList();
                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = values[i];
                    yMin = yMin < y ? yMin : y;
                    yMax = yMax > y ? yMax : y;
                    if (++inBucket < bucketSize)
                    {
                        continue;
                    }
                    double x = isCategoryData ? i : UintToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, i, x, 0.5 * (yMax + yMin));
                    // Both extremes reset together so each bucket's midpoint uses only its own
                    // values.
                    yMin = double.MaxValue;
                    yMax = double.MinValue;
                    inBucket = 0;
                }
            }

            /// <summary>
            /// Sizes the series for up to 2 × viewport + 1 points, then delegates to
            /// ApplyMinMaxWithUnevenSpacing with the x window from GetRangeValues, and returns the
            /// same series instance it was given.
            /// </summary>
            private IPointSeries ResampleToRange(IList<uint> xValues, IList<long> yValues, IndexRange pointRange, int viewport, bool isCategoryData, IRange visibleRange, IPointSeries pointSeries)
            {
                double xMin;
                double xMax;
                this.GetRangeValues(xValues, pointRange, visibleRange, out xMin, out xMax);
                int max = pointRange.Max;
                int min = pointRange.Min;
                int capacity = viewport * 2 + 1;
                pointSeries.Capacity = capacity;
                this.ApplyMinMaxWithUnevenSpacing(xValues, yValues, pointSeries, min, max, xMin, xMax, viewport, isCategoryData);
                return pointSeries;
            }

            /// <summary>
            /// Resolves the x window as doubles: with no visible range, or an IndexRange one, it is
            /// the first and last x inside pointRange; otherwise it is the visible range's own Min
            /// and Max converted to double.
            /// </summary>
            private void GetRangeValues(IList<uint> xValues, IndexRange pointRange, IRange visibleRange, out double xMin, out double xMax)
            {
                // Both reads index xValues directly, so pointRange must lie within the list even
                // when the visible range is used instead.
                double first = UintToDouble(xValues[pointRange.Min]);
                double last = UintToDouble(xValues[pointRange.Max]);
                // An IndexRange carries indices rather than x-values, so it falls back to the
                // data's own x extent.
                if (visibleRange == null || visibleRange is IndexRange)
                {
                    xMin = first;
                    xMax = last;
                }
                else
                {
                    xMin = SciChart.Core.Extensions.IComparableExtensions.ToDouble(visibleRange.Min);
                    xMax = SciChart.Core.Extensions.IComparableExtensions.ToDouble(visibleRange.Max);
                }
            }

            /// <summary>
            /// Starting at index, walks at most viewport points while x stays at or below xMax,
            /// tracking the min and max y and their indices, and reports in added how many points
            /// it consumed. The first point decides whether the run is a NaN gap, and the scan
            /// stops at the first point whose NaN state differs, so a run is either all NaN or all
            /// numbers. Returns true for a run of numbers, false for a NaN run.
            /// </summary>
            private static unsafe bool ScanExtremes(uint* xp, long* yp, int index, int viewport, double xMax, out double yMin, out double yMax, out int yMinIndex, out int yMaxIndex, out int added)
            {
                added = 0;
                // Seeding from the first point means a scan that consumes nothing, because the
                // first x already exceeds xMax, still reports that point's y and index with added
                // 0.
                yMaxIndex = (yMinIndex = index);
                double x = UintToDouble(*xp);
                double y = LongToDouble(*yp);
                yMax = (yMin = y);
                bool isNaNGap = false;
                bool canContinue = true;
                while (x <= xMax && canContinue)
                {
                    bool isNaN = double.IsNaN(y);
                    if (added == 0)
                    {
                        isNaNGap = isNaN;
                    }
                    else if (isNaNGap != isNaN)
                    {
                        break;
                    }
                    // The <= and >= tests let later equal values replace earlier ones, so the
                    // indices point at the last occurrence of each extreme; with NaN y both tests
                    // fail, so a NaN run keeps the seed values.
                    if (y <= yMin)
                    {
                        yMinIndex = index;
                        yMin = y;
                    }
                    if (y >= yMax)
                    {
                        yMaxIndex = index;
                        yMax = y;
                    }
                    index++;
                    added++;
                    // Pointers advance only while another point may be taken, so after the
                    // viewport-th point nothing further is read; when the loop ends on x > xMax,
                    // the point that failed the test is not counted.
                    canContinue = added < viewport;
                    if (canContinue)
                    {
                        xp++;
                        yp++;
                        x = UintToDouble(*xp);
                        y = LongToDouble(*yp);
                    }
                }
                return !isNaNGap;
            }

            /// <summary>
            /// Every uint converts to double exactly.
            /// </summary>
            private static double UintToDouble(uint x)
            {
                return (double)x;
            }

            /// <summary>
            /// Longs beyond 2^53 in magnitude are rounded to the nearest representable double.
            /// </summary>
            private static double LongToDouble(long x)
            {
                return (double)x;
            }
        }

        private partial class UIntULongPointResampler : PointResamplerBase<uint, ulong>
        {
            #region Public Methods

            /// <summary>
            /// Applies customized point resampling algorithms to the input list of double xValues/yValues
            /// </summary>
            /// <param name="xValues">The original x-values before resampling</param>
            /// <param name="yValues">The original y-values before resampling</param>
            /// <param name="resamplingParams">A container class with details on the resampling i.e. <see cref="ResamplingParams.PointRange"/> 
            /// and <see cref="ResamplingParams.ViewportWidth"/></param>
            /// <param name="resamplingMode">The resampling algorithm to apply</param>
            /// <param name="pointSeries">The <see cref="IPointSeries"/> to write new points into</param>
            public sealed override void Execute(IList<uint> xValues, IList<ulong> yValues, ResamplingParams resamplingParams, ResamplingMode resamplingMode, IPointSeries pointSeries)
            {
                var pointRange = resamplingParams.PointRange;
                int viewportWidth = resamplingParams.ViewportWidth;

                // Clearing first means every path, including a mode value the switch does not
                // list, leaves only the points that path writes.
                pointSeries.Clear(false);

                // When ShouldResample declines, every point in pointRange goes through ApplyNone,
                // keeping the caller's category flag.
                if (!PointResamplerBase.ShouldResample(resamplingMode, pointRange, viewportWidth))
                {
                    this.ApplyNone(xValues, yValues, pointRange, resamplingParams.IsCategoryData, pointSeries);
                    return;
                }

                // Set the mode if in Auto, based on whether the data is Sorted and Evenly-spaced
                if (resamplingMode == ResamplingMode.Auto)
                {
                    // Category data always takes MinMax, ahead of the sorted and spacing checks.
                    if (resamplingParams.IsCategoryData)
                    {
                        resamplingMode = ResamplingMode.MinMax;
                    }
                    else if (!resamplingParams.IsSortedData)
                    {
                        // Unsorted data is not resampled and ends in the None case below.
                        resamplingMode = ResamplingMode.None;
                    }
                    else
                    {
                        resamplingMode = (resamplingParams.IsEvenlySpacedData ? ResamplingMode.MinMax : ResamplingMode.MinMaxWithUnevenSpacing);
                    }
                }

                // MinOrMax shares ApplyMinMaxHighPerformance with MinMax and differs only in the
                // final true argument.
                switch (resamplingMode)
                {
                    case ResamplingMode.MinMax:
                        this.ApplyMinMaxHighPerformance(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, false);
                        break;
                    case ResamplingMode.MinMaxWithUnevenSpacing:
                        this.ResampleRange(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, resamplingParams.VisibleRange, pointSeries);
                        break;
                    case ResamplingMode.Max:
                        this.ResampleMax(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.MinOrMax:
                        this.ApplyMinMaxHighPerformance(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries, true);
                        break;
                    case ResamplingMode.Min:
                        this.ResampleMin(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.Mid:
                        this.ResampleMid(xValues, yValues, pointRange, viewportWidth, resamplingParams.IsCategoryData, pointSeries);
                        break;
                    case ResamplingMode.None:
                        this.ApplyNone(xValues, yValues, pointRange, false, pointSeries);
                        break;
                }
            }

            #endregion

            #region Private Implementations

            /// <summary>
            /// Same bucket scheme as UIntLongResampler.ResampleMax over ulong y-values, including
            /// the need for at least 2 × viewport points and the dropping of a trailing partial
            /// bucket.
            /// </summary>
            private void ResampleMax(IList<uint> xValues, IList<ulong> yValues, IndexRange pointRange, int viewport, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewport;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double yMax = double.MinValue;
                int maxIndex = -1;
                ulong[] values = yValues.ToUncheckedList();
                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    // ulong converts implicitly to double; values above 2^53 are rounded, so
                    // distinct large y-values can compare equal and the tie rule then picks the
                    // later index.
                    double y = values[i];
                    if (!(yMax > y))
                    {
                        maxIndex = i;
                        yMax = y;
                    }
                    if (++inBucket < bucketSize)
                    {
                        continue;
                    }
                    // x comes from the bucket's last index, or is that index itself for category
                    // data.
                    double x = isCategoryData ? i : UIntToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, maxIndex, x, yMax);
                    yMax = double.MinValue;
                    inBucket = 0;
                }
            }

            /// <summary>
            /// Per full bucket, keeps the smallest y and the index where it last occurs, placed at
            /// the x of the bucket's last index; sizing and preconditions match ResampleMax.
            /// </summary>
            private void ResampleMin(IList<uint> xValues, IList<ulong> yValues, IndexRange pointRange, int viewport, bool isCategoryData, IPointSeries pointSeries)
            {
                int max = pointRange.Max;
                int min = pointRange.Min;
                int count = max - min + 1;
                int bucketCount = 2 * viewport;
                int bucketSize = count / bucketCount;
                int capacity = count / bucketSize;
                pointSeries.Capacity = capacity;
                double yMin = double.MaxValue;
                int minIndex = -1;
                ulong[] values = yValues.ToUncheckedList();
                int inBucket = 0;
                for (int i = min; i <= max; i++)
                {
                    double y = values[i];
                    if (!(yMin < y))
                    {
                        yMin = y;
                        minIndex = i;
                    }
                    if (++inBucket < bucketSize)
                    {
                        continue;
                    }
                    double x = isCategoryData ? i : UIntToDouble(xValues[i]);
                    PointSeriesExtensions.AddPoint(pointSeries, minIndex, x, yMin);
                    // Only yMin and the counter reset; minIndex is replaced by the next bucket's
                    // first value.
                    yMin = double.MaxValue;
                    inBucket = 0;
                }
            }

            #endregion
        }
    }
}
