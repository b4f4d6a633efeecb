using System;
using SciChart.Core.Helpers;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    internal sealed class UlongFloatDataDistributionCalculator : BaseDataDistributionCalculator<ulong, float>
    {
        /// <summary>
        /// Tolerance factor for spacing comparisons, scaled by the current reference spacing so it
        /// is relative; with a reference spacing of 1000 the allowed difference is 1000 * 0.000125
        /// = 0.125.
        /// </summary>
        private const double ThresholdForTestingEvenSpacing = 0.000125;

        private readonly bool _isSeriesStacked;
        /// <summary>
        /// Reference spacing that later gaps are checked against. It is 1.0 until the first evenly
        /// spaced data sets it, and Clear resets it to 1.0.
        /// </summary>
        private double _fifoMinXDelta = 1.0;

        /// <summary>
        /// The calculator starts out assuming sorted, evenly spaced data and lets incoming values
        /// clear those flags. MinXSpacing starts at double.MaxValue so that the first real gap
        /// replaces it.
        /// </summary>
        public UlongFloatDataDistributionCalculator(bool isSeriesStacked)
        {
            SortedAscending = true;
            EvenlySpaced = true;
            MinXSpacing = double.MaxValue;
            _isSeriesStacked = isSeriesStacked;
        }

        public bool SortedAscending
        {
            get { return DataIsSortedAscending; }
            set { DataIsSortedAscending = value; }
        }

        public bool EvenlySpaced
        {
            get { return DataIsEvenlySpaced; }
            set { DataIsEvenlySpaced = value; }
        }

        /// <summary>
        /// Read-only view of the reference spacing used by the even-spacing tests.
        /// </summary>
        internal double SpacingEstimate
        {
            get { return _fifoMinXDelta; }
        }

        public override void OnAppend(ISciList<ulong> xValues, ISciList<float> yValues, int appendedCount, bool acceptsUnsortedData)
        {
            // Flags are updated before the sort check, so SortedAscending already reflects the
            // appended block when the exception is raised.
            CheckPropertiesUpdatingForIncomingValues(xValues, yValues, appendedCount);
            if (!acceptsUnsortedData && !DataIsSortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(151384));
            }
        }

        public override void OnInsert(ISciList<ulong> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
        {
            CheckPropertiesUpdatingForInsertedValues(xValues, yValues, indexWhereInserted, insertedCount);
            if (!acceptsUnsortedData && !SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(150850));
            }
        }

        /// <summary>
        /// Only Y values change on update, so sort order and X spacing are left as they are and
        /// only the NaN and boundary flags are rechecked.
        /// </summary>
        public override void OnUpdate(ISciList<float> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
        {
            CheckPropertiesUpdatingForUpdatedValues(yValues, indexWhereUpdated, updatedCount);
        }

        public override void OnRemove(ISciList<ulong> xValues, ISciList<float> yValues, bool acceptsUnsortedData)
        {
            // Removal recomputes X spacing and sort order over the whole remaining list instead of
            // incrementally.
            CheckPropertiesWithRemovedValues(xValues, yValues);
            if (!acceptsUnsortedData && !SortedAscending)
            {
                throw new InvalidOperationException(StringResources.GetString(152372));
            }
        }

        public override void Clear()
        {
            // Also resets the spacing state this class keeps outside the base, so the next append
            // starts from the constructor's defaults.
            base.Clear();
            _fifoMinXDelta = 1.0;
            MinXSpacing = double.MaxValue;
        }

        private void CheckPropertiesUpdatingForIncomingValues(ISciList<ulong> xValues, ISciList<float> yValues, int appendedCount)
        {
            var prevMinXSpacing = default(double);
            var count = xValues.Count;
            // The appended block occupies the tail of the list, starting at count - appendedCount.
            var indexWhereAppended = count - appendedCount;
            if (SortedAscending)
            {
                // Once unsorted, the series stays unsorted until a removal recomputes it. While
                // sorted, both the new block and its join to the previous last point are checked;
                // for [0,10] plus [20,30], 20 >= 10 keeps it sorted.
                bool appendedValuesAreSorted = appendedCount == 1 || xValues.IsSortedAscending(indexWhereAppended, appendedCount);
                bool joinIsSorted = count <= 1 || indexWhereAppended <= 0 || !(xValues[indexWhereAppended] < xValues[indexWhereAppended - 1]);
                SortedAscending = appendedValuesAreSorted & joinIsSorted;
            }
            double fifoMXSpacing = 1.0;
            var thresholdForXSpacingFifo = _fifoMinXDelta*ThresholdForTestingEvenSpacing;
            // A single appended point has no internal spacing, so it counts as even and
            // fifoMXSpacing stays at 1.0 without taking part in MinXSpacing.
            bool areXvalEvenlySpaced = appendedCount == 1 || xValues.IsEvenlySpaced(indexWhereAppended, appendedCount, thresholdForXSpacingFifo, out fifoMXSpacing);
            if (appendedCount > 1)
            {
                MinXSpacing = fifoMXSpacing < MinXSpacing ? fifoMXSpacing : MinXSpacing;
            }
            if (areXvalEvenlySpaced == false) // if one of the series is not evenly spaced, it's never evenly spaced!
            {
                EvenlySpaced = false;
            }
            // A single earlier point gives no spacing yet, so an even block sets it.
            if (indexWhereAppended == 1 && appendedCount >= 2 && areXvalEvenlySpaced)
            {
                _fifoMinXDelta = fifoMXSpacing;
            }

            // When earlier data exists, a multi-point block whose own spacing differs from the
            // reference spacing by more than the tolerance clears EvenlySpaced, even if the block
            // is internally even.
            if (count > appendedCount && appendedCount >= 2 && Math.Abs(_fifoMinXDelta - fifoMXSpacing) > thresholdForXSpacingFifo)
            {
                EvenlySpaced = false;
            }
            if (indexWhereAppended > 0)
            {
                // X values are converted to double before subtracting, so an out-of-order pair
                // gives a negative gap instead of wrapping around as ulong subtraction would.
                var prevX = ToDouble(xValues[indexWhereAppended - 1]);
                prevMinXSpacing = ToDouble(xValues[indexWhereAppended]) - prevX;
                // With only two points there is no earlier gap to compare with, so only a zero
                // gap, a duplicate X, clears EvenlySpaced.
                if (xValues.Count <= 2)
                {
                    if (prevMinXSpacing == 0.0)
                    {
                        EvenlySpaced = false;
                    }
                }
                else if (Math.Abs(prevMinXSpacing - _fifoMinXDelta) > thresholdForXSpacingFifo)
                {
                    EvenlySpaced = false;
                }
                if (EvenlySpaced)
                {
                    _fifoMinXDelta = prevMinXSpacing;
                }
                // Zero gaps are skipped so that duplicate X values never drive MinXSpacing to 0.
                MinXSpacing = prevMinXSpacing < MinXSpacing && prevMinXSpacing != 0 ? prevMinXSpacing : MinXSpacing;
            }
            // Index 0 means the block is the whole series, so its own spacing seeds the reference
            // when it is even.
            if (indexWhereAppended == 0)
            {
                if (EvenlySpaced)
                {
                    _fifoMinXDelta = fifoMXSpacing;
                }
            }
            CheckPropertiesWithIncomingValuesY(yValues, indexWhereAppended, appendedCount);
        }

        private void CheckPropertiesUpdatingForInsertedValues(ISciList<ulong> xValues, ISciList<float> yValues, int indexWhereInserted, int insertedCount)
        {
            var prevMinXSpacing = default(double);
            var nextMinXSpacing = default(double);
            // Index of the last inserted item; the neighbours at indexWhereInserted - 1 and
            // lastIndex + 1 are the only ones whose gaps change.
            var lastIndex = indexWhereInserted + insertedCount - 1;
            if (SortedAscending)
            {
                // Sorted only if the block is ascending and fits between its left neighbour and
                // its right neighbour; missing neighbours at either end pass automatically.
                bool insertedValuesAreSorted = (insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount))
                                               && (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1])
                                               && (lastIndex >= xValues.Count - 1 || xValues[lastIndex] <= xValues[lastIndex + 1]);
                SortedAscending = insertedValuesAreSorted;
            }

            var currentMinSpacingFifo = 1.0;
            var thresholdForXSpacingFifo = _fifoMinXDelta*ThresholdForTestingEvenSpacing;
            var insValsEvenlySpaced = insertedCount == 1 || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, thresholdForXSpacingFifo, out currentMinSpacingFifo);
            if (insertedCount > 1)
            {
                MinXSpacing = currentMinSpacingFifo < MinXSpacing ? currentMinSpacingFifo : MinXSpacing;
            }
            if (insValsEvenlySpaced == false) // if one of the series is not evenly spaced, it's never evenly spaced!
            {
                EvenlySpaced = false;
            }
            if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_fifoMinXDelta - currentMinSpacingFifo) > thresholdForXSpacingFifo)
            {
                EvenlySpaced = false;
            }
            // Each boundary gap goes through the same two-point and tolerance rules as an append's
            // join, and when the data is still even it becomes the new reference spacing.
            if (indexWhereInserted > 0) // check for resultant spacing from the preceding value
            {
                var xBefore = ToDouble(xValues[indexWhereInserted - 1]);
                prevMinXSpacing = ToDouble(xValues[indexWhereInserted]) - xBefore;
                if (xValues.Count <= 2)
                {
                    if (prevMinXSpacing == 0.0)
                    {
                        EvenlySpaced = false;
                    }
                }
                else if (Math.Abs(prevMinXSpacing - _fifoMinXDelta) > thresholdForXSpacingFifo)
                {
                    EvenlySpaced = false;
                }
                if (EvenlySpaced)
                {
                    _fifoMinXDelta = prevMinXSpacing;
                }
                MinXSpacing = prevMinXSpacing < MinXSpacing && prevMinXSpacing != 0 ? prevMinXSpacing : MinXSpacing;
            }
            // Checks the gap between the end of the inserted block and the value that was pushed
            // to the right.
            if (lastIndex < xValues.Count - 1) // check for resultant spacing to the following value
            {
                var xAfter = ToDouble(xValues[lastIndex]);
                nextMinXSpacing = ToDouble(xValues[lastIndex + 1]) - xAfter;
                if (xValues.Count <= 2)
                {
                    if (nextMinXSpacing == 0.0)
                    {
                        EvenlySpaced = false;
                    }
                }
                else if (Math.Abs(nextMinXSpacing - _fifoMinXDelta) > thresholdForXSpacingFifo)
                {
                    EvenlySpaced = false;
                }
                if (EvenlySpaced)
                {
                    _fifoMinXDelta = nextMinXSpacing;
                }
                MinXSpacing = nextMinXSpacing < MinXSpacing && nextMinXSpacing != 0 ? nextMinXSpacing : MinXSpacing;
            }
            // The insertion covers the whole list, so the block's own spacing becomes the
            // reference when it is even.
            if (indexWhereInserted == 0 && lastIndex >= xValues.Count - 1)
            {
                if (EvenlySpaced)
                {
                    _fifoMinXDelta = currentMinSpacingFifo;
                }
            }

            CheckPropertiesWithIncomingValuesY(yValues, indexWhereInserted, insertedCount);
        }

        private void CheckPropertiesWithIncomingValuesY(ISciList<float> yValues, int startingIndex, int count)
        {
            // Stacked series go through the update logic instead, which rescans the whole list for
            // any flag that is already set.
            if (_isSeriesStacked)
            {
                CheckPropertiesUpdatingForUpdatedValues(yValues, startingIndex, count);
                return;
            }
            // When neither flag is set, one ScanFlags pass over the new range sets both.
            if (!DataContainsNaN && !DataContainsBoundaryValues)
            {
                var yValuesProps = ValueScanner.ScanFlags<float>(yValues.ItemsArray, startingIndex, count);
                DataContainsNaN = yValuesProps.ContainsNaN;
                DataContainsBoundaryValues = yValuesProps.ContainsBoundaryValues;
                return;
            }
            // Adding values cannot remove a NaN or boundary value already present, so a flag that
            // is already true is kept and only a flag that is still false is checked against the
            // new range.
            if (!DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(startingIndex, count);
            }
            if (!DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startingIndex, count);
            }
        }

        private void CheckPropertiesUpdatingForUpdatedValues(ISciList<float> yValues, int indexWhereUpdated, int updatedCount)
        {
            // The overwritten values may have been the only ones carrying a flag, so a set flag
            // can only be cleared by scanning the whole list. With both set, one full ScanFlags
            // pass handles both.
            if (DataContainsNaN && DataContainsBoundaryValues)
            {
                var allProps = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
                DataContainsNaN = allProps.ContainsNaN;
                DataContainsBoundaryValues = allProps.ContainsBoundaryValues;
                return;
            }
            // With neither flag set, only the updated range can introduce NaN or boundary values.
            if (!DataContainsNaN && !DataContainsBoundaryValues)
            {
                var updatedProps = ValueScanner.ScanFlags<float>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
                DataContainsNaN = updatedProps.ContainsNaN;
                DataContainsBoundaryValues = updatedProps.ContainsBoundaryValues;
                return;
            }
            // Example: 1000 points with a NaN only at index 5, updated to 2.0: DataContainsNaN is
            // true, so all 1000 are rescanned and the flag becomes false, while the boundary flag
            // checks only the updated range.
            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            }
            else
            {
                DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);
            }
            if (DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
                return;
            }
            DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }

        private void CheckPropertiesWithRemovedValues(ISciList<ulong> xValues, ISciList<float> yValues)
        {
            var prevMinSpacing = default(double);
            var thresholdFifo = _fifoMinXDelta*ThresholdForTestingEvenSpacing;
            // Evenness is recomputed from scratch over the whole list. The reference spacing
            // changes only when the result is even, and otherwise keeps its previous value.
            DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, thresholdFifo, out prevMinSpacing);
            _fifoMinXDelta = DataIsEvenlySpaced ? prevMinSpacing : _fifoMinXDelta;
            RecomputeSortedAscending(xValues);
            // MinXSpacing is replaced, not merged, with the spacing reported for the remaining
            // data.
            MinXSpacing = prevMinSpacing;
            // Removal can only clear flags, so only flags that are already set are rescanned over
            // the remaining values. A false flag stays false.
            if (DataContainsNaN && DataContainsBoundaryValues)
            {
                var yProps = ValueScanner.ScanFlags<float>(yValues.ItemsArray, 0, yValues.Count);
                DataContainsNaN = yProps.ContainsNaN;
                DataContainsBoundaryValues = yProps.ContainsBoundaryValues;
                return;
            }
            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
                return;
            }
            if (DataContainsBoundaryValues)
            {
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            }
        }

        /// <summary>
        /// Implicit ulong-to-double conversion; values above 2^53 lose precision, so very large X
        /// values can give inexact gaps.
        /// </summary>
        private static double ToDouble(ulong value)
        {
            return value;
        }
    }
}
