/*
 * Computes an auto-range Y extent that can ignore extreme values. When SciChart asks this viewport
 * manager for a new Y range, the visible Y values of the first DateTime/double series are copied.
 * Quickselect then finds the low and high values at OutliersPercent from each end. That inner
 * range replaces the full window range only when the full range is at least
 * MinRangeRatioWWOOutliersToEnable times taller. The chosen range is then widened by the axis
 * GrowBy, plus an extra margin when outliers were cut.
 */
using System;
using System.Linq;
using SciChart.Charting.ViewportManagers;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Services;

namespace ScichartV6Helpers
{
    public class YScaleWithoutOutliers : DefaultViewportManager
    {
        public double OutliersPercent
        {
            get => _OutliersPercent;
            set
            {
                // Values outside 0.001 to 50 are ignored and the previous percent is kept; the cap
                // of 50 keeps each selected index at or below half the count, so inside the array.
                if ((value < 0.001) || (value > 50))
                    return;
                _OutliersPercent = value;
            }
        }
        public double _OutliersPercent { get; set; } = 1.0;

        /// <summary>
        /// Added to each side of the GrowBy only when the outlier-free range is used.
        /// </summary>
        public double GrowByExtraWhenHasOutliers { get; set; } = 0.05;

        /// <summary>
        /// Minimum ratio of full window height to outlier-free height; below it the full range is
        /// shown.
        /// </summary>
        public double MinRangeRatioWWOOutliersToEnable { get; set; } = 2; 

        /// <summary>
        /// Returns null on missing or empty input or an empty index range, so the caller falls back
        /// to the axis's own calculation.
        /// </summary>
        public DoubleRange calculateVisibleRangeWithoutOutliers(XyDataSeries<DateTime, double> dataSeries, IndexRange visibleRange, IAxis yAxis)
        {
            if ((dataSeries == null) || (visibleRange == null) || (yAxis == null) || (dataSeries.YValues == null) || (dataSeries.YValues.Count == 0))
                return null;
            DoubleRange yRange;
            int visibleCount = (visibleRange.Max - visibleRange.Min);
            if (visibleCount <= 0)
                return null;
            // A copy is taken because quickselect reorders the array it searches.
            double[] arr = (new ArraySegment<double>(dataSeries.YValues.ToArray(), visibleRange.Min, visibleCount)).ToArray();
            // With 1% of 1000 values, the value at sorted index 10 becomes the lower bound.
            double lowerBound = OutliersFinder.ExtraQuickSelect(arr, (double)OutliersPercent / 100.0);
            // Negating makes the largest values the smallest, so the same selection yields the
            // value at the same rank from the top; the reordering left by the first selection does
            // not affect it.
            for (int i = 0; i < arr.Length; i++)
                arr[i] = arr[i] * (-1f);
            double upperBound = -1f * OutliersFinder.ExtraQuickSelect(arr, (double)OutliersPercent / 100.0);
            double range = upperBound - lowerBound;
            var windowRange = dataSeries.GetWindowedYRange(visibleRange);
            // An inner range of zero would make the ratio infinite or NaN, so the outlier range is
            // then not used.
            var useOutliers = (range > 0) && (((double)windowRange.Diff / range) >= MinRangeRatioWWOOutliersToEnable);
            // For example, a full window 100 high with an inner range of 40 gives a ratio of 2.5,
            // which meets the default of 2, so the inner range is used.
            if (useOutliers)
                yRange = new DoubleRange(lowerBound, upperBound);
            else
                yRange = new DoubleRange((double)windowRange.Min, (double)windowRange.Max);
            return growRange(yAxis, yRange, useOutliers);
        }

        /// <summary>
        /// With outliers cut, the extra fraction is added to both axis GrowBy sides, or used alone
        /// if the axis has none; otherwise the axis GrowBy applies if defined, and if not the range
        /// is returned unchanged.
        /// </summary>
        private DoubleRange growRange(IAxis yAxis, DoubleRange range, bool hasOutliers)
        {
            var growByDefined = yAxis.GrowBy.IsDefined;
            if (hasOutliers)
            {
                if (growByDefined)
                    range = (DoubleRange)range.GrowBy(yAxis.GrowBy.Min + GrowByExtraWhenHasOutliers, yAxis.GrowBy.Max + GrowByExtraWhenHasOutliers);
                else
                    range = (DoubleRange)range.GrowBy(GrowByExtraWhenHasOutliers, GrowByExtraWhenHasOutliers);
            }
            else if (growByDefined)
            {
                range = (DoubleRange)range.GrowBy(yAxis.GrowBy.Min, yAxis.GrowBy.Max);
            }
            return range;
        }

        protected override IRange OnCalculateNewYRange(IAxis yAxis, RenderPassInfo renderPassInfo)
        {
            var visibleRange = yAxis.VisibleRange;
            // With AutoRange set to Never, the current visible range is kept as it is.
            if ((yAxis.AutoRange != AutoRange.Never) && (renderPassInfo.PointSeries != null) && (renderPassInfo.RenderableSeries != null))
            {
                // Only the first data series and its index range are considered, and it is used
                // only when it holds DateTime X and double Y values.
                DoubleRange yRange = calculateVisibleRangeWithoutOutliers(renderPassInfo.DataSeries?.FirstOrDefault() as XyDataSeries<DateTime, double>, renderPassInfo.IndicesRanges?.FirstOrDefault(), yAxis);
                // Falls back to the axis's standard range when the first series is not of the
                // expected type or its input is empty.
                if (yRange == null)
                return yAxis.CalculateYRange(renderPassInfo);
                return yRange;
            }
            return visibleRange;
        }

    }

    /// <summary>
    /// Finds the value at sorted index floor(k × length) for a fraction k.
    /// </summary>
    static class OutliersFinder
    {
        public static double QuickSelect(double[] list, double k)
        {
            return QuickSelect(list, (int)(k * list.Length), 0, list.Length);
        }

        public static double ExtraQuickSelect(double[] list, double k)
        {
            double maxArrLength = 4000;
            // Arrays of up to 4000 values are searched whole and reordered in place.
            if (list.Length < maxArrLength + 1)
                return QuickSelect(list, (int)(k * list.Length), 0, list.Length);
            // Larger arrays are sampled at every step-th value, which gives an approximate result
            // and leaves the input unchanged; for example, 10000 values give step 2 and 5000
            // samples in a 5001-slot array.
            double skipStepSize = Math.Floor(list.Length / maxArrLength);
            // The extra slot covers the rounding in the division; only the sampledCount filled slots
            // are searched.
            double[] sampled = new double[(int)Math.Floor(list.Length / skipStepSize) + 1];
            int sampledCount = 0;
            for (int i = 0; i < list.Length; i += (int)skipStepSize) 
            { 
                sampled[sampledCount] = list[i];
                sampledCount++;
            }
            return QuickSelect(sampled, (int)(k * sampledCount), 0, sampledCount);
        }

        /// <summary>
        /// Iterative quickselect over the half-open slice from startI to endI: each pass partitions
        /// around the middle element and keeps only the side holding k. It stops once the pivot
        /// lands on k, and list[k] then holds its sorted value.
        /// </summary>
        public static double QuickSelect(double[] list, int k, int startI, int endI)
        {
            while (true)
            {
                // Assume startI < k < endI
                int splitI = Partition(list, startI, endI, (startI + endI) / 2);
                if (k < splitI)
                    endI = splitI; // Select from left partition
                else if (k > splitI)
                    startI = splitI + 1; // Select from right partition
                else // k == splitI
                    break; // Select pivot
            }
            return list[k];
        }

        /// <summary>
        /// Moves the pivot to startI, gathers every value ≤ pivot right after it, then swaps the
        /// pivot to the end of that group and returns its index; for example, [5,1,9,3,7] with
        /// pivot 9 becomes [7,1,5,3,9] and returns 4.
        /// </summary>
        private static int Partition(double[] list, int startI, int endI, int pivotI)
        {
            double pivotValue = list[pivotI];
            list[pivotI] = list[startI];
            list[startI] = pivotValue;
            // storeI marks the first slot past the ≤-pivot group; the leading scan skips values
            // already in place, so the later loop starts just past a value greater than the pivot.
            int storeI = startI + 1;
            // Iterate from start
            while (storeI < endI && list[storeI] <= pivotValue)
                ++storeI;
            // Iterate from end
            for (int i = storeI + 1; i < endI; ++i)
                if (list[i] <= pivotValue)
                    Swap_elems(list, i, storeI++);
            int newPivotIndex = storeI - 1;
            list[startI] = list[newPivotIndex];
            list[newPivotIndex] = pivotValue;
            return newPivotIndex;
        }

        /// <summary>
        /// Exchanges two entries in place.
        /// </summary>
        private static void Swap_elems(double[] list, int i, int j)
        {
            var temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }

    }

}
