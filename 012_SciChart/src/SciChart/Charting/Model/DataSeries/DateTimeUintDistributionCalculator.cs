/*
 * Keeps a running record of how a series with DateTime x values and uint y values is laid out. It
 * tracks whether x is ascending and whether x is evenly spaced (in ticks) and at what step, along
 * with the smallest x gap and whether y holds NaN or boundary values. Each append, insert, update
 * or remove hook refreshes these flags. Append and insert scan only the touched range and its
 * joins with neighbouring points. On append and insert the ascending and even-spacing flags only
 * move from true to false, while removal recomputes them over the whole series. The private
 * currentSpacing is both the reference step that new gaps are compared with and the base of the
 * relative tolerance.
 */
using System;
using System.Collections.Generic;
using SciChart.Core;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    internal sealed class DateTimeUintDistributionCalculator : BaseDataDistributionCalculator<DateTime, uint>
    {
        /// <summary>
        /// When true, append and insert recompute y flags with the update rules, which can clear a
        /// flag already set, instead of the add-only rules, which only ever set flags.
        /// </summary>
        private bool useUpdateCheck = false;

        /// <summary>
        /// Step in ticks that the series is taken to have; it stays 1.0 until two or more points
        /// set it. It also scales the tolerance, so while it is 1.0 the tolerance is a fraction of
        /// one tick.
        /// </summary>
        private double currentSpacing = 1.0;

        /// <summary>
        /// Relative tolerance: two gaps match when they differ by at most currentSpacing times this
        /// factor. For a one-second step (10,000,000 ticks) that allows 1250 ticks.
        /// </summary>
        private const double SpacingTolerance = 0.000125;

        /// <summary>
        /// Starts with an empty series counted as ascending and evenly spaced, and MinXSpacing at
        /// double.MaxValue so that the first real gap replaces it.
        /// </summary>
        public DateTimeUintDistributionCalculator(bool useUpdateCheck)
        {
            this.IsAscending = true;
            this.IsEvenlySpacedData = true;
            this.MinXSpacing = double.MaxValue;
            this.useUpdateCheck = useUpdateCheck;
        }

        public bool IsAscending
        {
            get
            {
                return base.DataIsSortedAscending;
            }
            set
            {
                base.DataIsSortedAscending = value;
            }
        }

        public bool IsEvenlySpacedData
        {
            get
            {
                return base.DataIsEvenlySpaced;
            }
            set
            {
                base.DataIsEvenlySpaced = value;
            }
        }

        internal double CurrentSpacing
        {
            get
            {
                return this.currentSpacing;
            }
        }

        /// <summary>
        /// The flags are refreshed before the check, so even when this throws, the appended points
        /// are already in the lists and the flags describe them.
        /// </summary>
        public override void OnAppend(ISciList<DateTime> xValues, ISciList<uint> yValues, int appendedCount, bool acceptsUnsortedData)
        {
            this.UpdateAppended(xValues, yValues, appendedCount);
            if (!acceptsUnsortedData && !this.DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(202670));
            }
        }

        /// <summary>
        /// Reads the lists after the append, so count includes the new points and startIndex is the
        /// first new index.
        /// </summary>
        private void UpdateAppended(ISciList<DateTime> xValues, ISciList<uint> yValues, int appendedCount)
        {
            IList<DateTime> xList = xValues;
            int count = xList.Count;
            int startIndex = count - appendedCount;

            // Skipped once false, since appending cannot restore order. A block of one is
            // trivially sorted. The second step also requires the first new point not to be below
            // the old last point, with equal values allowed.
            if (this.IsAscending)
            {
                this.IsAscending = appendedCount == 1 || xValues.IsSortedAscending(startIndex, appendedCount);
                this.IsAscending = this.IsAscending && (count <= 1 || startIndex <= 0 || xList[startIndex] >= xList[startIndex - 1]);
            }

            // Stays 1.0 for a single point, because IsEvenlySpaced is not called then.
            double appendedSpacing = 1.0;
            double tolerance = this.currentSpacing * SpacingTolerance;
            bool evenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(startIndex, appendedCount, tolerance, out appendedSpacing);
            // A single point has no inner gap, so only blocks of two or more feed MinXSpacing
            // here; the gap to the old data is handled below.
            if (appendedCount > 1)
            {
                this.MinXSpacing = ((appendedSpacing < this.MinXSpacing) ? appendedSpacing : this.MinXSpacing);
            }

            if (!evenlySpaced)
            {
                this.IsEvenlySpacedData = false;
            }

            // A single earlier point gives no spacing yet, so an even block sets it.
            if (startIndex == 1 && appendedCount >= 2 && evenlySpaced)
            {
                this.currentSpacing = appendedSpacing;
            }

            // Applies only when older points exist, and compares the block's own step with the
            // series step. Example: with a series step of 10 ticks the tolerance is 0.00125, so a
            // block stepping 20 turns the flag off.
            if (count > appendedCount && appendedCount >= 2 && Math.Abs(this.currentSpacing - appendedSpacing) > tolerance)
            {
                this.IsEvenlySpacedData = false;
            }

            if (startIndex > 0)
            {
                double previous = ToTicks(xList[startIndex - 1]);
                double joinSpacing = ToTicks(xList[startIndex]) - previous;
                // With two points in all there is no earlier step to compare against, since
                // currentSpacing may still hold the 1.0 default. Only a zero gap counts as uneven
                // here.
                if (xList.Count <= 2)
                {
                    if (joinSpacing == 0.0)
                    {
                        this.IsEvenlySpacedData = false;
                    }
                }
                else if (Math.Abs(joinSpacing - this.currentSpacing) > tolerance)
                {
                    this.IsEvenlySpacedData = false;
                }

                // While the data is still even, the join gap becomes the reference step; once the
                // flag is false, currentSpacing stays frozen. Zero gaps never lower MinXSpacing.
                this.currentSpacing = (this.IsEvenlySpacedData ? joinSpacing : this.currentSpacing);
                this.MinXSpacing = ((joinSpacing < this.MinXSpacing && joinSpacing != 0.0) ? joinSpacing : this.MinXSpacing);
            }

            // Example: a first append of [0, 10, 20] ticks gives startIndex 0 and appendedSpacing
            // 10, so currentSpacing becomes 10. A later single append of 30 then has a join gap of
            // 10, within the tolerance of 0.00125.
            if (startIndex == 0)
            {
                this.currentSpacing = (this.IsEvenlySpacedData ? appendedSpacing : this.currentSpacing);
            }

            this.UpdateYFlags(yValues, startIndex, appendedCount);
        }

        public override void OnInsert(ISciList<DateTime> xValues, ISciList<uint> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
        {
            this.UpdateInserted(xValues, yValues, indexWhereInserted, insertedCount);
            if (!acceptsUnsortedData && !this.IsAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(202128));
            }
        }

        /// <summary>
        /// Follows the same scheme as UpdateAppended, but the inserted block can have neighbours on
        /// both sides. Order and spacing are checked at the leading join (insertIndex-1 to
        /// insertIndex) and at the trailing join (endIndex to endIndex+1).
        /// </summary>
        private void UpdateInserted(ISciList<DateTime> xValues, ISciList<uint> yValues, int insertIndex, int insertedCount)
        {
            IList<DateTime> xList = xValues;
            // For example, inserting 3 points at index 5 gives endIndex 7.
            int endIndex = insertIndex + insertedCount - 1;

            if (this.IsAscending)
            {
                this.IsAscending = (insertedCount == 1 || xValues.IsSortedAscending(insertIndex, insertedCount));
                // Short-circuiting keeps indexes in range: there is no left check at index 0, and
                // no right check when the block ends at the last element.
                this.IsAscending = (this.IsAscending && (insertIndex == 0 || xList[insertIndex] >= xList[insertIndex - 1]) && (endIndex >= xList.Count - 1 || xList[endIndex] <= xList[endIndex + 1]));
            }

            double insertedSpacing = 1.0;
            double tolerance = this.currentSpacing * SpacingTolerance;
            bool evenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(insertIndex, insertedCount, tolerance, out insertedSpacing);
            if (insertedCount > 1)
            {
                this.MinXSpacing = ((insertedSpacing < this.MinXSpacing) ? insertedSpacing : this.MinXSpacing);
            }

            if (!evenlySpaced)
            {
                this.IsEvenlySpacedData = false;
            }

            // xList.Count > insertedCount means other points existed before the insert.
            if (xList.Count > insertedCount && insertedCount >= 2 && Math.Abs(this.currentSpacing - insertedSpacing) > tolerance)
            {
                this.IsEvenlySpacedData = false;
            }

            if (insertIndex > 0)
            {
                double previous = ToTicks(xList[insertIndex - 1]);
                double leadingSpacing = ToTicks(xList[insertIndex]) - previous;
                if (xList.Count <= 2)
                {
                    if (leadingSpacing == 0.0)
                    {
                        this.IsEvenlySpacedData = false;
                    }
                }
                else if (Math.Abs(leadingSpacing - this.currentSpacing) > tolerance)
                {
                    this.IsEvenlySpacedData = false;
                }

                // Because currentSpacing may be replaced by the leading gap here, the trailing gap
                // below is compared with that leading gap rather than with the earlier step.
                this.currentSpacing = (this.IsEvenlySpacedData ? leadingSpacing : this.currentSpacing);
                this.MinXSpacing = ((leadingSpacing < this.MinXSpacing && leadingSpacing != 0.0) ? leadingSpacing : this.MinXSpacing);
            }

            if (endIndex < xList.Count - 1)
            {
                double last = ToTicks(xList[endIndex]);
                double trailingSpacing = ToTicks(xList[endIndex + 1]) - last;
                if (xList.Count <= 2)
                {
                    if (trailingSpacing == 0.0)
                    {
                        this.IsEvenlySpacedData = false;
                    }
                }
                else if (Math.Abs(trailingSpacing - this.currentSpacing) > tolerance)
                {
                    this.IsEvenlySpacedData = false;
                }

                this.currentSpacing = (this.IsEvenlySpacedData ? trailingSpacing : this.currentSpacing);
                this.MinXSpacing = ((trailingSpacing < this.MinXSpacing && trailingSpacing != 0.0) ? trailingSpacing : this.MinXSpacing);
            }

            // The insert covered the whole series, so the block's own step becomes the reference,
            // as for a first append.
            if (insertIndex == 0 && endIndex >= xList.Count - 1)
            {
                this.currentSpacing = (this.IsEvenlySpacedData ? insertedSpacing : this.currentSpacing);
            }

            this.UpdateYFlags(yValues, insertIndex, insertedCount);
        }

        /// <summary>
        /// Add-only rules: new values can set a flag but never clear one. A flag already true is
        /// left alone, and only flags still false are looked for in the new range. When neither
        /// flag is set, a single ScanFlags pass gets both.
        /// </summary>
        private void UpdateYFlags(ISciList<uint> yValues, int startIndex, int count)
        {
            if (this.useUpdateCheck)
            {
                this.UpdateYFlagsOnUpdate(yValues, startIndex, count);
                return;
            }

            if (!this.DataContainsNaN && !this.DataContainsBoundaryValues)
            {
                RangeFlags flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, startIndex, count);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }

            if (!DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(startIndex, count);
            }

            if (!DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
            }
        }

        /// <summary>
        /// Only y values change, so the x flags are untouched and acceptsUnsortedData is not used.
        /// </summary>
        public override void OnUpdate(ISciList<uint> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
        {
            this.UpdateYFlagsOnUpdate(yValues, indexWhereUpdated, updatedCount);
        }

        /// <summary>
        /// Overwritten values may have held the only NaN or boundary value, so a flag already true
        /// is rechecked over the whole series. A flag that is false can only be turned on by the
        /// updated range. When both are true, one full ScanFlags pass runs; when both are false,
        /// one pass over the range runs.
        /// </summary>
        private void UpdateYFlagsOnUpdate(ISciList<uint> yValues, int startIndex, int count)
        {
            if (DataContainsNaN && DataContainsBoundaryValues)
            {
                RangeFlags allFlags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, ((ICollection<uint>)yValues).Count);
                DataContainsNaN = allFlags.ContainsNaN;
                DataContainsBoundaryValues = allFlags.ContainsBoundaryValues;
                return;
            }

            if (!DataContainsNaN && !DataContainsBoundaryValues)
            {
                RangeFlags flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, startIndex, count);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }

            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, ((ICollection<uint>)yValues).Count);
            }
            else
            {
                DataContainsNaN = yValues.ContainsNaN(startIndex, count);
            }

            if (DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, ((ICollection<uint>)yValues).Count);
            }
            else
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, count);
            }
        }

        public override void OnRemove(ISciList<DateTime> xValues, ISciList<uint> yValues, bool acceptsUnsortedData)
        {
            this.UpdateRemoved(xValues, yValues);
            if (!acceptsUnsortedData && !IsAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(203386));
            }
        }

        /// <summary>
        /// Removal can make the series sorted or evenly spaced again, so x state is recomputed over
        /// all remaining points. The tolerance still comes from the old currentSpacing.
        /// </summary>
        private void UpdateRemoved(ISciList<DateTime> xValues, ISciList<uint> yValues)
        {
            double spacing;
            double tolerance = this.currentSpacing * SpacingTolerance;
            DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, ((ICollection<DateTime>)xValues).Count, tolerance, out spacing);
            this.currentSpacing = DataIsEvenlySpaced ? spacing : this.currentSpacing;
            RecomputeSortedAscending(xValues);
            // MinXSpacing takes whatever step IsEvenlySpaced reports for the full series, whether
            // or not the series was found even.
            MinXSpacing = spacing;

            // Removing values can only clear y flags, so a flag that is false needs no scan; when
            // neither flag is set, nothing runs.
            int yCount = ((ICollection<uint>)yValues).Count;
            if (DataContainsNaN && DataContainsBoundaryValues)
            {
                RangeFlags flags = ValueScanner.ScanFlags<uint>(yValues.ItemsArray, 0, yCount);
                DataContainsNaN = flags.ContainsNaN;
                DataContainsBoundaryValues = flags.ContainsBoundaryValues;
                return;
            }

            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, yCount);
                return;
            }

            if (DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yCount);
            }
        }

        /// <summary>
        /// After the base reset, restores both spacing fields to their constructor values.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            this.currentSpacing = 1.0;
            this.MinXSpacing = double.MaxValue;
        }

        /// <summary>
        /// Ticks are 100-nanosecond units, so every spacing and tolerance in this class is measured
        /// in ticks.
        /// </summary>
        private static double ToTicks(DateTime value)
        {
            return value.Ticks;
        }
    }
}
