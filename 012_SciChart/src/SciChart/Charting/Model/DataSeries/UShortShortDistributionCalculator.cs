using System;
using SciChart.Core.Extensions;
using SciChart.Data.Model;

// ReSharper disable ParameterHidesMember
// ReSharper disable InconsistentNaming
// ReSharper disable CompareOfFloatsByEqualityOperator

namespace SciChart.Charting.Model.DataSeries
{
    /// <summary>
    /// Defines an implementation of <see cref="IDataDistributionCalculator{TX,TY}"/> for ushort X-values and short Y-values
    /// </summary>
    internal sealed class UShortShortDistributionCalculator : BaseDataDistributionCalculator<ushort, short>
    {
        /// <summary>
        /// Relative tolerance: multiplied by the current spacing, so with spacing 1.0 two gaps may
        /// differ by up to 0.000125, and with spacing 40 by up to 0.005.
        /// </summary>
        private const double SpacingTolerance = 0.000125;

        private readonly bool _dataIsDefinitelyAscending;

        private double _averageSpacing = 1.0;

        /// <summary>
        /// Constructor for the <see cref="IDataDistributionCalculator{TX,TY}"/> for ushort X-values and short Y-values
        /// </summary>
        /// <param name="dataIsDefinitelyAscending">If true, allows this type to take shortcuts for 100% ascending arrays</param>
        public UShortShortDistributionCalculator(bool dataIsDefinitelyAscending)
        {
            DataIsSortedAscending = true;
            DataIsEvenlySpaced = true;
            // MaxValue means no spacing is known yet, so the first real gap always replaces it.
            MinXSpacing = double.MaxValue;
            _dataIsDefinitelyAscending = dataIsDefinitelyAscending;
        }

        /// <summary>
        /// Gets a value indicating whether the XValues array is sorted in ascending order
        /// </summary>
        public bool HasSortedAscendingData { get { return DataIsSortedAscending; } set { DataIsSortedAscending = value; } }

        /// <summary>
        /// Gets a value indicating whether the XValues are evenly spaced in value
        /// </summary>
        public bool HasEvenlySpacedData { get { return DataIsEvenlySpaced; } set { DataIsEvenlySpaced = value; } }

        /// <summary>
        /// Gets the current spacing between X values (xValues[n+1] - xValues[n])
        /// </summary>
        internal double CurrentXSpacing { get { return _averageSpacing; } }

        /// <summary>
        /// Implement this method to perform actions on Append to a DataSeries, such as update data distribution.
        /// </summary>
        /// <param name="xValues">The XValues</param>
        /// <param name="yValues">The YValues</param>
        /// <param name="appendedCount">The number of items appended</param>
        /// <param name="acceptsUnsortedData">If true, accepts unsorted X data, otherwise assumes the data is sorted and in-order on X</param>
        public override void OnAppend(ISciList<ushort> xValues, ISciList<short> yValues, int appendedCount, bool acceptsUnsortedData)
        {
            Update(xValues, yValues, appendedCount);

            // The check runs after Update, so the flags already reflect the new, unsorted data
            // when the exception is thrown.
            if (acceptsUnsortedData == false)
            {
                if (!(DataIsSortedAscending == true))
                    throw new InvalidOperationException(StringResources.GetString(174690));
            }
        }

        /// <summary>
        /// Updates the distribution facts for the last totalCount points of xValues, assuming they
        /// were just appended. If totalCount is 1, the sort and spacing checks rely only on the
        /// join with the previous point.
        /// </summary>
        private void Update(ISciList<ushort> xValues, ISciList<short> yValues, int totalCount)
        {
            // The tolerance is taken from the spacing before this append, so the new points are
            // judged against the existing data.
            var tolerance = _averageSpacing*SpacingTolerance;

            int count = xValues.Count;
            int startIndex = count - totalCount;

            // Once sort order is lost it is never restored here, so the check is skipped and
            // DataIsSortedAscending stays false.
            if (HasSortedAscendingData)
            {
                // Determine if the appended data is sorted
                bool isSortedAscending = (totalCount == 1 || xValues.IsSortedAscending(startIndex, totalCount));

                // Account for the join between the appended data and the data which was already present
                bool isSortedAscendingBetweenStartPointAndRestOfData = (count <= 1 || startIndex <= 0 ||
                                                                        xValues[startIndex] >= xValues[startIndex - 1]);

                DataIsSortedAscending = isSortedAscending & isSortedAscendingBetweenStartPointAndRestOfData;
            }

            double newMinXSpacing = 1.0;
            bool isEvenlySpaced = (totalCount == 1) || xValues.IsEvenlySpaced(startIndex, totalCount, tolerance, out newMinXSpacing);

            // A single point yields no spacing of its own, so MinXSpacing is only lowered from
            // batches of two or more.
            if (totalCount > 1)
                MinXSpacing = newMinXSpacing < MinXSpacing ? newMinXSpacing : MinXSpacing;
            if (isEvenlySpaced == false)
                DataIsEvenlySpaced = false;

            // A single earlier point gives no spacing yet, so an even block sets it.
            if (startIndex == 1 && totalCount >= 2 && isEvenlySpaced)
                _averageSpacing = newMinXSpacing;

            // The spacing of the appended data must match the spacing of the existing data
            if (count > totalCount && totalCount >= 2 && Math.Abs(_averageSpacing - newMinXSpacing) > tolerance)
                DataIsEvenlySpaced = false;

            // Compares the gap across the join with the running spacing. For example, existing
            // 1,2,3 with 10 appended gives a gap of 7, which differs from the spacing of 1 and
            // clears DataIsEvenlySpaced.
            if (startIndex > 0)
            {
                double xPrev = ToDouble(xValues[startIndex - 1]);
                double xPoint = ToDouble(xValues[startIndex]) - xPrev;

                // If X-Values are not evenly spaced, we catch it here
                // E.g. 1,2,3..........49,50,51.......100, the spacing 50->51 will be really big
                if (xValues.Count <= 2)
                {
                    if (xPoint == 0.0)
                        DataIsEvenlySpaced = false;
                }
                else if (Math.Abs(xPoint - _averageSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }

                // The running spacing follows the latest gap only while the data is still evenly
                // spaced. A zero gap is never taken as MinXSpacing.
                _averageSpacing = DataIsEvenlySpaced ? xPoint : _averageSpacing;
                MinXSpacing = (xPoint < MinXSpacing && xPoint != 0.0) ? xPoint : MinXSpacing;
            }
            else if (startIndex == 0)
            {
                // For the first batch, the spacing found inside the batch becomes the running
                // spacing. It stays 1.0 when that batch holds a single point.
                _averageSpacing = DataIsEvenlySpaced ? newMinXSpacing : _averageSpacing;
            }

            UpdateYValues(yValues, startIndex, totalCount);
        }

        /// <summary>
        /// Called to perform an action after Inserting to the DataSeries, such as update data distribution.
        /// </summary>
        /// <param name="xValues">The XValues</param>
        /// <param name="yValues">The YValues</param>
        /// <param name="indexWhereInserted">The index at which items were inserted</param>
        /// <param name="insertedCount">The number of inserted items</param>
        /// <param name="acceptsUnsortedData">If true, accepts unsorted X data, otherwise assumes the data is sorted and in-order on X</param>
        public override void OnInsert(ISciList<ushort> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount, bool acceptsUnsortedData)
        {
            UpdateAfterInsert(xValues, yValues, indexWhereInserted, insertedCount);

            if (acceptsUnsortedData == false)
            {
                if (!(HasSortedAscendingData == true))
                    throw new InvalidOperationException(StringResources.GetString(174164));
            }
        }

        /// <summary>
        /// Checks the inserted block, then both of its joins: the gap before the first inserted
        /// point and the gap after the last one. Each join must match the current spacing within
        /// tolerance to keep the data evenly spaced.
        /// </summary>
        private void UpdateAfterInsert(ISciList<ushort> xValues, ISciList<short> yValues, int indexWhereInserted, int insertedCount)
        {
            int bottomIndex = indexWhereInserted + insertedCount - 1;

            // Determine if data is globally sorted
            if (HasSortedAscendingData)
            {
                bool isSortedAscending = insertedCount == 1 || xValues.IsSortedAscending(indexWhereInserted, insertedCount);

                DataIsSortedAscending = isSortedAscending &&
                                        (indexWhereInserted == 0 || xValues[indexWhereInserted] >= xValues[indexWhereInserted - 1]) &&
                                        (bottomIndex >= xValues.Count - 1 || xValues[bottomIndex] <= xValues[bottomIndex + 1]);
            }

            double spacing = 1.0;
            var tolerance = _averageSpacing*SpacingTolerance;

            bool isEvenlySpaced = (insertedCount == 1) || xValues.IsEvenlySpaced(indexWhereInserted, insertedCount, tolerance, out spacing);

            if (insertedCount > 1)
                MinXSpacing = spacing < MinXSpacing ? spacing : MinXSpacing;
            if (isEvenlySpaced == false)
                DataIsEvenlySpaced = false;

            // The spacing of the inserted data must match the spacing of the existing data
            if (xValues.Count > insertedCount && insertedCount >= 2 && Math.Abs(_averageSpacing - spacing) > tolerance)
                DataIsEvenlySpaced = false;

            if (indexWhereInserted > 0)
            {            
                double xPrev = ToDouble(xValues[indexWhereInserted - 1]);
                double xPoint = ToDouble(xValues[indexWhereInserted]) - xPrev;

                // If X-Values are not evenly spaced, we catch it here
                // E.g. 1,2,3..........49,50,51.......100, the spacing 50->51 will be really big
                if (xValues.Count <= 2)
                {
                    if (xPoint == 0.0)
                        DataIsEvenlySpaced = false;
                }
                else if (Math.Abs(xPoint - _averageSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }

                _averageSpacing = DataIsEvenlySpaced ? xPoint : _averageSpacing;
                MinXSpacing = (xPoint < MinXSpacing && xPoint != 0.0) ? xPoint : MinXSpacing;   
            }

            // Only for insertion before existing points. The gap between the last inserted point
            // and its successor must also match the running spacing.
            if (bottomIndex < xValues.Count - 1)
            {              
                double xNext = ToDouble(xValues[bottomIndex]);
                double newSpacing = ToDouble(xValues[bottomIndex + 1]) - xNext;

                // If X-Values are not evenly spaced, we catch it here
                // E.g. 1,2,3..........49,50,51.......100, the spacing 50->51 will be really big
                if (xValues.Count <= 2)
                {
                    if (newSpacing == 0.0)
                        DataIsEvenlySpaced = false;
                }
                else if (Math.Abs(newSpacing - _averageSpacing) > tolerance)
                {
                    DataIsEvenlySpaced = false;
                }

                _averageSpacing = DataIsEvenlySpaced ? newSpacing : _averageSpacing;
                MinXSpacing = (newSpacing < MinXSpacing && newSpacing != 0.0) ? newSpacing : MinXSpacing;   
            }
            else if (indexWhereInserted == 0)
            {
                _averageSpacing = DataIsEvenlySpaced ? spacing : _averageSpacing;
            }

            UpdateYValues(yValues, indexWhereInserted, insertedCount);
        }

        /// <summary>
        /// When the data is flagged as definitely ascending, this falls through to the update path,
        /// which may rescan the whole series when a flag is already set.
        /// </summary>
        private void UpdateYValues(ISciList<short> yValues, int startIndex, int totalCount)
        {
            if (_dataIsDefinitelyAscending)
            {
                UpdateYValuesAfterUpdate(yValues, startIndex, totalCount);
                return;
            }

            // Fast path: with neither flag set, a single pass finds both flags for the new range.
            // The flags only ever go from false to true here, because existing values are
            // unchanged.
            if (DataContainsNaN == false && DataContainsBoundaryValues == false)
            {
                var range = ValueScanner.ScanFlags<short>(yValues.ItemsArray, startIndex, totalCount);
                DataContainsNaN = range.ContainsNaN;
                DataContainsBoundaryValues = range.ContainsBoundaryValues;
                return;
            }
            
            if (DataContainsNaN == false)
                DataContainsNaN = yValues.ContainsNaN(startIndex, totalCount);
           
            if (DataContainsBoundaryValues == false)
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(startIndex, totalCount);
        }

        /// <summary>
        /// Implement this method to perform actions on Update to a DataSeries, such as update data distribution.
        /// </summary>
        /// <param name="yValues">The YValues</param>
        /// <param name="indexWhereUpdated">The index at which items were updated</param>
        /// <param name="updatedCount">The number of updated items</param>
        /// <param name="acceptsUnsortedData">If true, accepts unsorted X data, otherwise assumes the data is sorted and in-order on X</param>
        public override void OnUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount, bool acceptsUnsortedData)
        {
            UpdateYValuesAfterUpdate(yValues, indexWhereUpdated, updatedCount);
        }

        /// <summary>
        /// Flags already set may no longer hold once values are overwritten, so any flag that is
        /// set is rescanned over the whole series. A flag that is clear only needs the updated
        /// range, since untouched values were already known to be free of it.
        /// </summary>
        private void UpdateYValuesAfterUpdate(ISciList<short> yValues, int indexWhereUpdated, int updatedCount)
        {
            // Values which were present may have been overwritten, so rescan all data
            if (DataContainsNaN && DataContainsBoundaryValues)
            {
                var range = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
                DataContainsNaN = range.ContainsNaN;
                DataContainsBoundaryValues = range.ContainsBoundaryValues;
                return;
            }

            // Nothing was present before, so only the updated values need scanning
            if (DataContainsNaN == false && DataContainsBoundaryValues == false)
            {
                var range = ValueScanner.ScanFlags<short>(yValues.ItemsArray, indexWhereUpdated, updatedCount);
                DataContainsNaN = range.ContainsNaN;
                DataContainsBoundaryValues = range.ContainsBoundaryValues;
                return;
            }

            if (DataContainsNaN)
                DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
            else
                DataContainsNaN = yValues.ContainsNaN(indexWhereUpdated, updatedCount);

            if (DataContainsBoundaryValues)
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
            else
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(indexWhereUpdated, updatedCount);
        }

        /// <summary>
        /// Implement this method to perform actions on Remove to a DataSeries, such as update data distribution.
        /// </summary>
        /// <param name="yValues">The YValues</param>
        /// <param name="xValues">The XValues</param>
        /// <param name="acceptsUnsortedData">If true, accepts unsorted X data, otherwise assumes the data is sorted and in-order on X</param>
        public override void OnRemove(ISciList<ushort> xValues, ISciList<short> yValues, bool acceptsUnsortedData)
        {
            UpdateAfterRemove(xValues, yValues);

            if (acceptsUnsortedData == false)
            {
                if (!(HasSortedAscendingData == true))
                    throw new InvalidOperationException(StringResources.GetString(175678));
            }
        }

        /// <summary>
        /// A removal can close a gap anywhere, so spacing is rescanned over the whole series rather
        /// than near the removed point, and so is sort order.
        /// </summary>
        private void UpdateAfterRemove(ISciList<ushort> xValues, ISciList<short> yValues)
        {
            // Because we removed a datapoint somewhere, we need to rerun the scan
            // and recheck MinXSpacing and IsEvenlySpaced
            double spacing;            
            var tolerance = _averageSpacing * SpacingTolerance;

            // Uses the same out-parameter result for MinXSpacing, replacing the old minimum
            // outright.
            DataIsEvenlySpaced = xValues.IsEvenlySpaced(0, xValues.Count, tolerance, out spacing);
            _averageSpacing = DataIsEvenlySpaced ? spacing : _averageSpacing;
            RecomputeSortedAscending(xValues);
            MinXSpacing = spacing;

            // Recheck for NaN or Boundary Values
            if (DataContainsNaN && DataContainsBoundaryValues)
            {
                var range = ValueScanner.ScanFlags<short>(yValues.ItemsArray, 0, yValues.Count);
                DataContainsNaN = range.ContainsNaN;
                DataContainsBoundaryValues = range.ContainsBoundaryValues;
                return;
            }

            // The early return means that when only NaN was set, the boundary-value flag (known
            // false) is not rechecked.
            if (DataContainsNaN)
            {
                DataContainsNaN = yValues.ContainsNaN(0, yValues.Count);
                return;
            }

            if (DataContainsBoundaryValues)
                DataContainsBoundaryValues = yValues.ContainsBoundaryValues(0, yValues.Count);
        }

        /// <summary>
        /// Called to clear the data distribution calculator object
        /// </summary>
        public override void Clear()
        {
            // The base resets the remaining flags. Spacing state is restored to the same values
            // the constructor gives, so the next append starts from an empty series.
            base.Clear();
            MinXSpacing = double.MaxValue;
            _averageSpacing = 1.0;
        }

        private static double ToDouble(ushort val)
        {
            return val;
        }
    }
}
